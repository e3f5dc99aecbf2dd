/*
 * Serves embedded client behaviour files: the last segment of the request path, trimmed and
 * lowercased, picks a resource, so "/app/Sellafen/InputFile.ashx" returns InputFile.htc.
 */
using System;
using System.Web;
using System.IO;
using System.Reflection;
namespace Sellafen.Web.UI.WebControls
{
	public class PageHandler : IHttpHandler
	{
		public PageHandler () 
		{
		}

		public void ProcessRequest (HttpContext context) {
			context.Response.Expires = 1;
			context.Response.ContentType = "text/x-component";
			context.Response.ContentEncoding = System.Text.Encoding.UTF8;
			Assembly ass = typeof(ComboBox).Assembly;
			string filepath = context.Request.FilePath;
			filepath = filepath.Substring(filepath.LastIndexOf("/")+1).Trim().ToLower();
			StreamReader sr = null;
			switch (filepath) {
				case "combobox.ashx":
					// The resource name is resolved within ComboBox's namespace in this assembly.
					sr= new StreamReader(ass.GetManifestResourceStream(typeof(ComboBox),"combobox.htc"));
					break; 
				case "inputfile.ashx":
					sr = new StreamReader(ass.GetManifestResourceStream(typeof(InputFile),"InputFile.htc"));
					break;
			}
			// Any other file name leaves the response body empty, though the headers above are
			// already set.
			if (sr != null) {
				context.Response.Write(sr.ReadToEnd());
				sr.Close();
			}
		}

		public bool IsReusable {
			get {
				return false;
			}
		}
	}
}
