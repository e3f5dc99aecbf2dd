/*
 * Keeps its label and size in view state and reads the uploaded file back from the request: the
 * element is named by UniqueID, the same key PostedFile looks up in Request.Files.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls ;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.IO;
namespace Sellafen.Web.UI.WebControls 
{
	/// <summary>
	/// Renders a custom SELLAFEN:INPUTFILE tag whose client behaviour is served by the handler for
	/// InputFile.ashx.
	/// </summary>
	[ToolboxData("<{0}:InputFile runat=server></{0}:InputFile>"), 
	Designer(typeof(InputFileDesigner))]
	public class InputFile : WebControl, INamingContainer
	{
		public string Label
		{
			get 
			{ 
				// The default text is written into view state on first read, so later reads and
				// rendering use the stored value.
				if(this.ViewState["inputfile_label"] == null) 
					this.ViewState["inputfile_label"]="选择文件"; 
				return (string)this.ViewState["inputfile_label"];
			}
			set 
			{ 
				this.ViewState["inputfile_label"] =value;
			}
		}
		[DefaultValue("")]
		public int Size
		{
			// -1 means no size was set; AddAttributesToRender then leaves the size attribute out.
			get
			{
				if(this.ViewState["InputFile_size"] == null) 
					return -1; 
				else 
					return Convert.ToInt16(this.ViewState["InputFile_size"]); 
			}
			set 
			{ 
				// Zero and negative sizes are rejected, so a size that has been set is at least 1.
				if (value < 1) 
					throw new ArgumentOutOfRangeException("value"); 
				this.ViewState["InputFile_size"] = value; 
			}
		}
		[DefaultValue("")]
		[Browsable(false)] 
		public HttpPostedFile PostedFile
		{
			get 
			{ 
				return Context.Request.Files[UniqueID]; 
			}		
		}
		public InputFile():base("SELLAFEN:INPUTFILE")
		{
		}
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{			
			writer.AddAttribute(HtmlTextWriterAttribute.Name,this.UniqueID );
			if (Size > 0)
				writer.AddAttribute (HtmlTextWriterAttribute.Size, Size.ToString());
			writer.AddAttribute("label",Label); 
			base.AddAttributesToRender(writer);
		}
		protected override void Render(HtmlTextWriter writer)
		{
			// Both declarations are written ahead of the element itself, so the SELLAFEN prefix is
			// declared before the tag that uses it.
			writer.Write("<?XML:NAMESPACE PREFIX=SELLAFEN />" + Environment.NewLine);
			writer.Write("<?IMPORT NAMESPACE=SELLAFEN IMPLEMENTATION=\"Sellafen/InputFile.ashx\" />" + Environment.NewLine);
			base.Render(writer);
		}
		protected override void OnInit(EventArgs e)
		{
			base.OnInit (e);
			// Only direct children of the page are checked, and a form whose Enctype is already
			// set keeps it.
			foreach(Control con in Page.Controls) 
			{
				if(con is HtmlForm)
				{
					HtmlForm frm = (HtmlForm)con;
					if(frm.Enctype==string.Empty)
						frm.Enctype = "multipart/form-data"; //此语句用于使form 可以提交文件，否则FileStream= Request.File["InputFile1"]将总是Null
				}
			}
		}

	}
}
