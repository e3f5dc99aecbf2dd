/*
 * Read-only view of one T_message record: ShowInfo loads the model through the BLL and writes each
 * field into a label.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using _welriLio_Base.BLL;
using _welriLio_Base.Model;
using LTP.Common;
namespace _welriLio_Base.Web.T_message{
public class Show : System.Web.UI.Page
{
  protected System.Web.UI.WebControls.Label lblid;
  protected System.Web.UI.WebControls.Label lblbh;
  protected System.Web.UI.WebControls.Label lblmsg;
  protected System.Web.UI.WebControls.Label lblmark;
  protected System.Web.UI.WebControls.Label lbltype;
  protected System.Web.UI.WebControls.Label lbladdtime;
  protected System.Web.UI.WebControls.Label lbladdren;
  protected System.Web.UI.WebControls.Label lblip;
  protected System.Web.UI.WebControls.Label lblReason;

  protected void Page_Load(object sender, EventArgs e)
  {
    if (!Page.IsPostBack)
    {
      // Labels are set only on the first GET with a non-blank id.
      if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
      {
        string id = Request.Params["id"];        
        // int.Parse throws for a non-numeric id, so such a request fails instead of showing empty
        // labels.
        ShowInfo(int.Parse(id));
      }
    }
  }
    
  private void ShowInfo(int id)
  {
    _welriLio_Base.BLL.T_message bll=new _welriLio_Base.BLL.T_message();
    // The string fields are HTML-encoded because a Label renders its Text as markup; id and
    // addtime go through ToString only.
    _welriLio_Base.Model.T_message model=bll.GetModel(id);
    //id
    

    lblid.Text=model.id.ToString();
    //bh
    

    lblbh.Text=HttpUtility.HtmlEncode(model.bh);
    //msg
    

    lblmsg.Text=HttpUtility.HtmlEncode(model.msg);
    //mark
    

    lblmark.Text=HttpUtility.HtmlEncode(model.mark);
    //type
    

    lbltype.Text=HttpUtility.HtmlEncode(model.type);
    //addtime
    

    lbladdtime.Text=model.addtime.ToString();
    //addren
    

    lbladdren.Text=HttpUtility.HtmlEncode(model.addren);
    //ip
    

    lblip.Text=HttpUtility.HtmlEncode(model.ip);
    //Reason
    

    lblReason.Text=HttpUtility.HtmlEncode(model.Reason);
    

  }
}
}
