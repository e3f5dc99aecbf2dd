/*
 * Edits one T_zjlb record. The first request with a non-blank "id" query value parses it as an
 * int, loads the record through BLL.T_zjlb.GetModel and copies it into the text boxes. On postback
 * the loading is skipped, so the values the user typed stay in the boxes. btnAdd_Click validates
 * them (Id and T9N1–T9N3 numeric, the rest non-empty), builds a Model.T_zjlb from the boxes and
 * calls BLL.T_zjlb.Update.
 */
using System;
using _welriLio_Base.Model;
using _welriLio_Base.BLL;
namespace _welriLio_Base.Web.T_zjlb
{
    public class Modify : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtId;
        protected System.Web.UI.WebControls.TextBox txtBh;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.TextBox txtT9C1;
        protected System.Web.UI.WebControls.TextBox txtT9C2;
        protected System.Web.UI.WebControls.TextBox txtT9C3;
        protected System.Web.UI.WebControls.TextBox txtT9N1;
        protected System.Web.UI.WebControls.TextBox txtT9N2;
        protected System.Web.UI.WebControls.TextBox txtT9N3;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnCancel;

        protected void Page_Load(object sender, System.EventArgs e)
        {

            // Loading only on the first request keeps the save handler from reading back the
            // stored values instead of the edits.
            if (!Page.IsPostBack)
            {
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    string BLLid=Request.Params["id"];              
                    // The query id must be an integer; int.Parse throws otherwise.
                    ShowInfo(int.Parse(BLLid));
                }
            }
        }
        
        #region 赋值操作
        /// <summary>
        /// Copies the record into the editable boxes, turning the numeric properties into text.
        /// </summary>
        private void ShowInfo(int Id)
        {
            _welriLio_Base.BLL.T_zjlb bll=new _welriLio_Base.BLL.T_zjlb();
            _welriLio_Base.Model.T_zjlb model=bll.GetModel(Id);
            this.txtId.Text=model.Id.ToString();
            this.txtBh.Text=model.Bh;
            this.txtName.Text=model.Name;
            this.txtT9C1.Text=model.T9C1;
            this.txtT9C2.Text=model.T9C2;
            this.txtT9C3.Text=model.T9C3;
            this.txtT9N1.Text=model.T9N1.ToString();
            this.txtT9N2.Text=model.T9N2.ToString();
            this.txtT9N3.Text=model.T9N3.ToString();
        }
        #endregion
        /// <summary>
        /// Saves the edited values back through BLL.T_zjlb.Update.
        /// </summary>
        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            // Every failing field is collected first, then reported in a single message.
            string strErr="";
            if(!LTP.Common.PageValidate.IsNumber(this.txtId.Text))
            {
                strErr+="Id不是数字！\\n";	
            }
            if(this.txtBh.Text == "")
            {
                strErr+="Bh不能为空！\\n";	
            }
            if(this.txtName.Text == "")
            {
                strErr+="Name不能为空！\\n";	
            }
            if(this.txtT9C1.Text == "")
            {
                strErr+="T9C1不能为空！\\n";	
            }
            if(this.txtT9C2.Text == "")
            {
                strErr+="T9C2不能为空！\\n";	
            }
            if(this.txtT9C3.Text == "")
            {
                strErr+="T9C3不能为空！\\n";	
            }
            if(!LTP.Common.PageValidate.IsNumber(this.txtT9N1.Text))
            {
                strErr+="T9N1不是数字！\\n";	
            }
            if(!LTP.Common.PageValidate.IsNumber(this.txtT9N2.Text))
            {
                strErr+="T9N2不是数字！\\n";	
            }
            if(!LTP.Common.PageValidate.IsNumber(this.txtT9N3.Text))
            {
                strErr+="T9N3不是数字！\\n";	
            }
            
            // Any error stops the update before any parsing.
            if(strErr!="")
            {
                LTP.Common.MessageBox.Show(this,strErr);
                return;
            }

            // Id is taken from txtId, not from the query string, so the number in that box decides
            // which record Update receives.
            int Id=int.Parse(this.txtId.Text);
            string Bh=this.txtBh.Text;
            string Name=this.txtName.Text;
            string T9C1=this.txtT9C1.Text;
            string T9C2=this.txtT9C2.Text;
            string T9C3=this.txtT9C3.Text;
            // The T9N1–T9N3 parses rely on the IsNumber checks above.
            int T9N1=int.Parse(this.txtT9N1.Text);
            int T9N2=int.Parse(this.txtT9N2.Text);
            int T9N3=int.Parse(this.txtT9N3.Text);

            _welriLio_Base.Model.T_zjlb model=new _welriLio_Base.Model.T_zjlb();
            model.Id=Id;
            model.Bh=Bh;
            model.Name=Name;
            model.T9C1=T9C1;
            model.T9C2=T9C2;
            model.T9C3=T9C3;
            model.T9N1=T9N1;
            model.T9N2=T9N2;
            model.T9N3=T9N3;

            _welriLio_Base.BLL.T_zjlb bll=new _welriLio_Base.BLL.T_zjlb();
            // Nothing follows the update, so the page redisplays with the submitted values.
            bll.Update(model);
          

        }

    }
}
