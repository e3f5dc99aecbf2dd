/*
 * A user control whose only behavior is the designer hook: OnInit calls the empty
 * InitializeComponent before base.OnInit raises Init, and Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace _welriLio_Base.Web.Controls
{
public class CopyRight1 : System.Web.UI.UserControl
{
	protected void Page_Load(object sender, EventArgs e)
	{
		
	}
	override protected void OnInit(EventArgs e)
	{
		//
		// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
		//
		InitializeComponent();
		base.OnInit(e);
	}
	
	/// <summary>
	/// 设计器支持所需的方法 - 不要使用代码编辑器修改
	/// 此方法的内容。
	/// </summary>
	private void InitializeComponent()
	{    

	}
}
}
