/*
 * Adds one T_id record from thirteen text boxes. Id, T4N1, T4N2 and T4N3 must pass
 * PageValidate.IsNumber, and every other field must be non-empty. All failures are gathered into
 * one MessageBox message and nothing is saved. When every check passes, the texts are converted,
 * copied into a Model.T_id and handed to BLL.T_id.Add.
 */
using _welriLio_Base.Model;
using _welriLio_Base.BLL;
namespace _welriLio_Base.Web.T_id
{
    public class Add : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtId;
        protected System.Web.UI.WebControls.TextBox txtT4C3;
        protected System.Web.UI.WebControls.TextBox txtT4N1;
        protected System.Web.UI.WebControls.TextBox txtT4N2;
        protected System.Web.UI.WebControls.TextBox txtT4N3;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.TextBox txtIdbh;
        protected System.Web.UI.WebControls.TextBox txtJm;
        protected System.Web.UI.WebControls.TextBox txtCol008;
        protected System.Web.UI.WebControls.TextBox txtYzbm;
        protected System.Web.UI.WebControls.TextBox txtAddress;
        protected System.Web.UI.WebControls.TextBox txtT4C1;
        protected System.Web.UI.WebControls.TextBox txtT4C2;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnCancel;

        protected void Page_Load(object sender, System.EventArgs e)
        {


        }

        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            // Every check runs even after one fails, so a single message lists every bad field,
            // one per "\\n".
            string strErr="";
            if(!LTP.Common.PageValidate.IsNumber(this.txtId.Text))
            {
                strErr+="Id不是数字！\\n";	
            }
            if(this.txtT4C3.Text == "")
            {
                strErr+="T4C3不能为空！\\n";	
            }
            if(!LTP.Common.PageValidate.IsNumber(this.txtT4N1.Text))
            {
                strErr+="T4N1不是数字！\\n";	
            }
            if(!LTP.Common.PageValidate.IsNumber(this.txtT4N2.Text))
            {
                strErr+="T4N2不是数字！\\n";	
            }
            if(!LTP.Common.PageValidate.IsNumber(this.txtT4N3.Text))
            {
                strErr+="T4N3不是数字！\\n";	
            }
            if(this.txtName.Text == "")
            {
                strErr+="Name不能为空！\\n";	
            }
            if(this.txtIdbh.Text == "")
            {
                strErr+="Idbh不能为空！\\n";	
            }
            if(this.txtJm.Text == "")
            {
                strErr+="Jm不能为空！\\n";	
            }
            if(this.txtCol008.Text == "")
            {
                strErr+="Col008不能为空！\\n";	
            }
            if(this.txtYzbm.Text == "")
            {
                strErr+="Yzbm不能为空！\\n";	
            }
            if(this.txtAddress.Text == "")
            {
                strErr+="Address不能为空！\\n";	
            }
            if(this.txtT4C1.Text == "")
            {
                strErr+="T4C1不能为空！\\n";	
            }
            if(this.txtT4C2.Text == "")
            {
                strErr+="T4C2不能为空！\\n";	
            }
            
            // Any message at all stops the save; the int.Parse calls below run only after the
            // numeric checks above have passed.
            if(strErr!="")
            {
                LTP.Common.MessageBox.Show(this,strErr);
                return;
            }

            // The four numeric fields are converted with int.Parse; the rest are stored as typed.
            int Id=int.Parse(this.txtId.Text);
            string T4C3=this.txtT4C3.Text;
            int T4N1=int.Parse(this.txtT4N1.Text);
            int T4N2=int.Parse(this.txtT4N2.Text);
            int T4N3=int.Parse(this.txtT4N3.Text);
            string Name=this.txtName.Text;
            string Idbh=this.txtIdbh.Text;
            string Jm=this.txtJm.Text;
            string Col008=this.txtCol008.Text;
            string Yzbm=this.txtYzbm.Text;
            string Address=this.txtAddress.Text;
            string T4C1=this.txtT4C1.Text;
            string T4C2=this.txtT4C2.Text;

            // Every property of the model is filled from the form, including Id, so the key comes
            // from the user rather than from the BLL.
            _welriLio_Base.Model.T_id model=new _welriLio_Base.Model.T_id();
            model.Id=Id;
            model.T4C3=T4C3;
            model.T4N1=T4N1;
            model.T4N2=T4N2;
            model.T4N3=T4N3;
            model.Name=Name;
            model.Idbh=Idbh;
            model.Jm=Jm;
            model.Col008=Col008;
            model.Yzbm=Yzbm;
            model.Address=Address;
            model.T4C1=T4C1;
            model.T4C2=T4C2;

            _welriLio_Base.BLL.T_id bll=new _welriLio_Base.BLL.T_id();
            // Nothing is written to the response afterwards, so the page simply posts back and
            // redisplays.
            bll.Add(model);

        }

    }
}
