/*
 * Validates a charge entry form when its add button is clicked and, only when every check passes,
 * parses the text boxes into a T_Charge model and hands it to the business layer's Add. Every
 * failed check is collected into one message shown by a single MessageBox call, rather than
 * stopping at the first bad field, so nothing is saved while any field is invalid. IsFloat backs
 * the numeric checks, and Page_Load does no work.
 */
namespace _welriLio_Base.Web.T_Charge
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using LTP.Common;
    using _welriLio_Base.BLL;
    using _welriLio_Base.Model;

    public class Add : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.TextBox txtaddren;
        protected System.Web.UI.WebControls.TextBox txtaddtime;
        protected System.Web.UI.WebControls.TextBox txtbh;
        protected System.Web.UI.WebControls.TextBox txtcharge;
        protected System.Web.UI.WebControls.TextBox txtchargetype;
        protected System.Web.UI.WebControls.TextBox txtElectron;
        protected System.Web.UI.WebControls.TextBox txtid;
        protected System.Web.UI.WebControls.TextBox txtreason;
        protected System.Web.UI.WebControls.TextBox txtstate;
        protected System.Web.UI.WebControls.TextBox txtold_endtime;
        protected System.Web.UI.WebControls.TextBox txtold_Integral;
        protected System.Web.UI.WebControls.TextBox txtadd_endtime;
        protected System.Web.UI.WebControls.TextBox txtadd_Integral;

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // Each failed check appends its own entry, so the message lists every problem at once;
            // if the string is still empty after the last check, all checks passed.
            string msgText = "";
            if (!PageValidate.IsNumber(this.txtid.Text))
            {
                // The "\\n" literal appends a backslash followed by an n, not a newline character,
                // so entries are separated by those two characters in the text given to
                // MessageBox.Show.
                msgText = msgText + "id不是数字！\\n";
            }
            if (!PageValidate.IsDateTime(this.txtaddtime.Text))
            {
                msgText = msgText + "addtime不是时间格式！\\n";
            }
            if (this.txtreason.Text == "")
            {
                msgText = msgText + "reason不能为空！\\n";
            }
            if (this.txtstate.Text == "")
            {
                msgText = msgText + "state不能为空！\\n";
            }
            if (this.txtElectron.Text == "")
            {
                msgText = msgText + "Electron不能为空！\\n";
            }
            if (this.txtbh.Text == "")
            {
                msgText = msgText + "bh不能为空！\\n";
            }
            // Numeric fields are tested with IsFloat rather than for emptiness, so both an empty
            // box and non-numeric text such as "abc" fail this check.
            if (!IsFloat(this.txtcharge.Text))
            {
                msgText = msgText + "charge不能为空！\\n";
            }
            if (this.txtchargetype.Text == "")
            {
                msgText = msgText + "chargetype不能为空！\\n";
            }
            if (!PageValidate.IsDateTime(this.txtold_endtime.Text))
            {
                msgText = msgText + "old_endtime不是时间格式！\\n";
            }
            if (!IsFloat(this.txtold_Integral.Text))
            {
                msgText = msgText + "old_Integral不能为空！\\n";
            }
            if (!PageValidate.IsDateTime(this.txtadd_endtime.Text))
            {
                msgText = msgText + "add_endtime不是时间格式！\\n";
            }
            if (!IsFloat(this.txtadd_Integral.Text))
            {
                msgText = msgText + "add_Integral不能为空！\\n";
            }
            if (this.txtaddren.Text == "")
            {
                msgText = msgText + "addren不能为空！\\n";
            }
            // When any check fails, the message is shown and the else branch is skipped, so no
            // model is built and Add is not called.
            if (msgText != "")
            {
                MessageBox.Show(this, msgText);
            }
            else
            {
                // Parsing happens only on this branch, after validation, so each Parse call gets
                // text that passed its matching check; the text fields are stored exactly as
                // typed, without trimming.
                int num = int.Parse(this.txtid.Text);
                DateTime time = DateTime.Parse(this.txtaddtime.Text);
                string reason = this.txtreason.Text;
                string state = this.txtstate.Text;
                string electron = this.txtElectron.Text;
                string bh = this.txtbh.Text;
                float charge = float.Parse(this.txtcharge.Text);
                string chargetype = this.txtchargetype.Text;
                DateTime time2 = DateTime.Parse(this.txtold_endtime.Text);
                float oldIntegral = float.Parse(this.txtold_Integral.Text);
                DateTime time3 = DateTime.Parse(this.txtadd_endtime.Text);
                float addIntegral = float.Parse(this.txtadd_Integral.Text);
                string addren = this.txtaddren.Text;
                // id is wrapped in a nullable int built from the parsed value, so a model created
                // here always carries an id.
                Model.T_Charge model = new Model.T_Charge {
                    id = new int?(num),
                    addtime = time,
                    reason = reason,
                    state = state,
                    Electron = electron,
                    bh = bh,
                    charge = charge,
                    chargetype = chargetype,
                    old_endtime = time2,
                    old_Integral = oldIntegral,
                    add_endtime = time3,
                    add_Integral = addIntegral,
                    addren = addren
                };
                // The result of Add is not used and nothing is shown after a save, so the page
                // gives no feedback on success.
                new BLL.T_Charge().Add(model);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// float.TryParse uses the current culture, so text like "1,5" can pass or fail depending
        /// on the server's decimal separator; the parsed value itself is thrown away.
        /// </summary>
        private static bool IsFloat(string text)
        {
            float value;
            return float.TryParse(text, out value);
        }
    }
}
