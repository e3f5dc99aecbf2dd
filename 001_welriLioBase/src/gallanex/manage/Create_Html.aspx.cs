/*
 * Fetches a page over HTTP and saves its text as a static .html or .htm file under the
 * application's physical folder. The source URL is resolved against the current request URL. The
 * dropdown fills the source and target boxes from its selected item's text and value. Content is
 * read and written as UTF-8. A target outside the application folder, or with another extension,
 * is refused before anything is written.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using LTP.Common;
using _welriLio;

namespace gallanex.manage
{
	/// <summary>
	/// Creat_HTML 的摘要说明。
	/// </summary>
	public class Create_Html : _welriLio.MyBasePage
	{
		
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.TextBox FromFile;
		protected System.Web.UI.WebControls.TextBox NewFileName;
		protected System.Web.UI.WebControls.Button Button1;

	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			

		}

		protected void Button1_Click(object sender, System.EventArgs e)
		{
		
			// The same UTF-8 encoding is used for reading and writing, so the text keeps its
			// characters when saved.
			Encoding encoding = System.Text.Encoding.GetEncoding("utf-8");


			//创建一个以编码为参数读取指定文件的 StreamReader 类的新实例。
			StreamReader sr = null;  
			StreamWriter sw = null;
			string content = null;
			//用指定的编码来创建访问的地址 
			System.Net.WebRequest req = System.Net.WebRequest.Create(new Uri(Request.Url, this.FromFile.Text.Trim ()));
			//创建一个响应（可以理解为访问地址给你的反馈，就比如你在网上下载东西，它会告诉你下载的安全性等） 
			WebResponse rep = req.GetResponse();
			//这整个操作就是读取访问地址后服务器给你的响应去读取信息

			sr = new StreamReader(rep.GetResponseStream(),encoding); 

			// ReadToEnd buffers the whole response body in memory; finally closes the reader
			// whether or not reading threw.
			try
			{
				sr = new StreamReader(rep.GetResponseStream(), encoding);
				//读取远程文件；
				content = sr.ReadToEnd();
			}
			//如果文件不存在或其他情况允许时正常的异常状态显示信息；
			catch (Exception exc)
			{
				throw exc;
			}
			finally 
			{
				sr.Close(); 
			}
			string filename=NewFileName.Text;
			// 只生成本站目录下的静态页（.html/.htm）
			string fullpath=Path.GetFullPath(Server.MapPath(filename));
			string ext=Path.GetExtension(fullpath).ToLower();
			if (!fullpath.StartsWith(Request.PhysicalApplicationPath) || (ext!=".html" && ext!=".htm"))
			{
				Response.Write("只能生成本站的 .html 静态页！");
				return;
			}

			try
			{
				//用编码创建StreamWriter类的新实例来写入生成的文件 


				if (NewFileName.Text.Trim()=="../Examlist_Default.html")
				{
					content = "<style> body {font-size:9pt; SCROLLBAR-FACE-COLOR: #FFFFFF; }</style>" +content;
				}

				// false overwrites an existing file instead of appending.
				sw=new StreamWriter( Server.MapPath(filename), false, encoding);
				sw.Write(content);
				sw.Flush();
			}
			//如果文件不存在或其他情况允许时正常的异常状态显示信息；
			catch (Exception exc)
			{
				throw exc;
			}
			finally 
			{
				if (sw != null) sw.Close(); 
				Response.Write("恭喜<a href="+filename+" target=_blank>"+filename+"</a>已经生成！");
			}
		}

		protected void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The item text holds the source address and the value holds the output file name.
			FromFile.Text=DropDownList1.SelectedItem.Text.ToString() ;
			NewFileName.Text=DropDownList1.SelectedValue.ToString() ;
			
		}

	}
}
