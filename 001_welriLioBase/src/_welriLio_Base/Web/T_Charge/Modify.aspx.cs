/*
 * Edits one charge record. Page_Load loads the record named by the id query parameter into
 * thirteen text boxes, but only on the first request. btnAdd_Click validates the posted boxes,
 * reports every problem in one message, and otherwise converts the text to ints, floats and dates
 * and passes a new model to the business layer's Update. Three numeric fields are checked with
 * float.TryParse and an emptiness test instead of PageValidate, so each gets at most one
 * complaint.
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
using _welriLio_Base.DBUtility;
using _welriLio_Base;
namespace _welriLio_Base.Web.T_Charge
{
   public class Modify : Page
	{
        /// <summary>
        /// These boxes mirror the record's fields one to one. The two old_ boxes show values stored
        /// on the record and are sent back unchanged unless the user edits them.
        /// </summary>
        protected TextBox txtid;
        protected TextBox txtaddtime;
        protected TextBox txtreason;
        protected TextBox txtstate;
        protected TextBox txtElectron;
        protected TextBox txtbh;
        protected TextBox txtcharge;
        protected TextBox txtchargetype;
        protected TextBox txtold_endtime;
        protected TextBox txtold_Integral;
        protected TextBox txtadd_endtime;
        protected TextBox txtadd_Integral;
        protected TextBox txtaddren;
        protected Button btnAdd;
        protected Button btnCancel;

		protected void Page_Load(object sender, EventArgs e)
		{
			//在此处放置用户代码以初始化页面
            if (!Page.IsPostBack) 
            {

				// Loading only when the request is not a postback keeps the user's edits from
				// being replaced by database values before btnAdd_Click runs.
				if(Request.Params["id"]!=null && Request.Params["id"].Trim()!="")
				{
                    string _id=Request.Params["id"];
                    // A non-numeric or out-of-range id makes int.Parse throw, which ends the
                    // request.
                    ShowInfo(int.Parse(_id));
				}
			}
		}
			
		#region 赋值操作
		private void ShowInfo(int id)
		{
			_welriLio_Base.BLL.T_Charge bll=new _welriLio_Base.BLL.T_Charge();
			_welriLio_Base.Model.T_Charge model=bll.GetModel(id);
			
            // Floats and DateTimes are rendered with ToString under the current culture. The save
            // path parses them back under that same culture.
            this.txtid.Text=model.id.ToString();
            this.txtaddtime.Text=model.addtime.ToString();
            this.txtreason.Text=model.reason;
            this.txtstate.Text=model.state;
            this.txtElectron.Text=model.Electron;
            this.txtbh.Text=model.bh;
            this.txtcharge.Text=model.charge.ToString();
            this.txtchargetype.Text=model.chargetype;
            this.txtold_endtime.Text=model.old_endtime.ToString();
            this.txtold_Integral.Text=model.old_Integral.ToString();
            this.txtadd_endtime.Text=model.add_endtime.ToString();
            this.txtadd_Integral.Text=model.add_Integral.ToString();
            this.txtaddren.Text=model.addren;
		}
		#endregion

        #region 修改操作
        /// <summary>
        /// The handler has two phases: validation that only appends to strErr, then conversion that
        /// assumes every check passed. The early return between them is what keeps the Parse calls
        /// below from throwing on bad input.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            _welriLio_Base.BLL.T_Charge bll = new _welriLio_Base.BLL.T_Charge();
            _welriLio_Base.Model.T_Charge model = new _welriLio_Base.Model.T_Charge();
            string strErr="";
            // This is a scratch target for the TryParse checks. Its value is thrown away, and the
            // real conversion happens again with float.Parse after validation.
            float _f;
            if(!PageValidate.IsNumber(this.txtid.Text))
	        {
		        strErr+="id不是数字！\\n";	
	        }
            if(!PageValidate.IsDateTime(this.txtaddtime.Text))
	        {
		        strErr+="addtime不是时间格式！\\n";	
	        }
            if(this.txtreason.Text =="")
	        {
		        strErr+="reason不能为空！\\n";	
	        }
            if(this.txtstate.Text =="")
	        {
		        strErr+="state不能为空！\\n";	
	        }
            if(this.txtElectron.Text =="")
	        {
		        strErr+="Electron不能为空！\\n";	
	        }
            if(this.txtbh.Text =="")
	        {
		        strErr+="bh不能为空！\\n";	
	        }
            // An empty charge produces only the "cannot be empty" line, because the numeric check
            // below skips empty text. For example, "" gives one message, while "12a" gives only
            // the "not a number" message.
            if(this.txtcharge.Text =="")
	        {
		        strErr+="charge不能为空！\\n";	
	        }
            // TryParse accepts the same text that float.Parse accepts under the same culture, so
            // passing here guarantees that the float.Parse further down succeeds.
            if(this.txtcharge.Text !="" && !float.TryParse(this.txtcharge.Text, out _f))
            {
                strErr+="charge不是数字！\\n";
            }
            if(this.txtchargetype.Text =="")
	        {
		        strErr+="chargetype不能为空！\\n";	
	        }
            if(!PageValidate.IsDateTime(this.txtold_endtime.Text))
	        {
		        strErr+="old_endtime不是时间格式！\\n";	
	        }
            // old_Integral and add_Integral use the same pair of checks as charge: emptiness
            // first, then a float parse only when text is present.
            if(this.txtold_Integral.Text =="")
	        {
		        strErr+="old_Integral不能为空！\\n";	
	        }
            if(this.txtold_Integral.Text !="" && !float.TryParse(this.txtold_Integral.Text, out _f))
            {
                strErr+="old_Integral不是数字！\\n";
            }
            if(!PageValidate.IsDateTime(this.txtadd_endtime.Text))
	        {
		        strErr+="add_endtime不是时间格式！\\n";	
	        }
            if(this.txtadd_Integral.Text =="")
	        {
		        strErr+="add_Integral不能为空！\\n";	
	        }
            if(this.txtadd_Integral.Text !="" && !float.TryParse(this.txtadd_Integral.Text, out _f))
            {
                strErr+="add_Integral不是数字！\\n";
            }
            if(this.txtaddren.Text =="")
	        {
		        strErr+="addren不能为空！\\n";	
	        }

            // A non-empty strErr means at least one field failed. The message is shown and nothing
            // is parsed or saved.
            if(strErr!="")
	        {
		        MessageBox.Show(this,strErr);
		        return;
	        }
            
            int _id=int.Parse(this.txtid.Text);
            DateTime _addtime=DateTime.Parse(this.txtaddtime.Text);
            string _reason=this.txtreason.Text;
            string _state=this.txtstate.Text;
            string _electron=this.txtElectron.Text;
            string _bh=this.txtbh.Text;
            // Floats hold about seven significant digits, so a charge typed with more digits is
            // stored rounded. For example, 1234567.89 becomes roughly 1234568.
            float _charge=float.Parse(this.txtcharge.Text);
            string _chargetype=this.txtchargetype.Text;
            DateTime _old_endtime=DateTime.Parse(this.txtold_endtime.Text);
            float _old_integral=float.Parse(this.txtold_Integral.Text);
            DateTime _add_endtime=DateTime.Parse(this.txtadd_endtime.Text);
            float _add_integral=float.Parse(this.txtadd_Integral.Text);
            string _addren=this.txtaddren.Text;

            model.id=_id;
            model.addtime=_addtime;
            model.reason=_reason;
            model.state=_state;
            model.Electron=_electron;
            model.bh=_bh;
            model.charge=_charge;
            model.chargetype=_chargetype;
            model.old_endtime=_old_endtime;
            model.old_Integral=_old_integral;
            model.add_endtime=_add_endtime;
            model.add_Integral=_add_integral;
            model.addren=_addren;

            // The model carries id, and the update targets whatever id the box holds at submit
            // time.
            bll.Update(model);
        }
        #endregion

	}
}
