/*
 * Adds a sub-category: first load predicts the next id and builds a code from it; submit checks
 * three required fields, saves a new model through the business layer and closes the window by
 * script; cancel just closes it.
 */
using System;
using System.Data;

namespace _welriLio_Base.Web.T_ClassSub
{
    public partial class Add : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                ShowInfo();
            }

        }

        private void ShowInfo()
        {

            _welriLio_Base.BLL.T_ClassSub bll = new _welriLio_Base.BLL.T_ClassSub();
            DataSet ds = new DataSet();
            ds = bll.GetList("1=1 order by id desc");
            // The filter carries an order by, so row 0 holds the highest id: a highest id of 7
            // shows 8, and an empty table shows 1. The model never receives this value.
            txtid.Text = Convert.ToString ( ds.Tables[0].Rows.Count > 0 ? (int.Parse( ds.Tables[0].Rows[0]["id"].ToString()) + 1 ) : 1 );
            string sss = "000"+txtid.Text.Trim();
            // Padding and then keeping the last three digits turns 8 into "0008" and then SUB008;
            // id 1000 keeps only 000, giving SUB000.
            txtbh.Text = "SUB" + sss.Substring(sss.Length - 3, 3);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            string err = "";
            if (this.txtbh.Text == "")
            {
                err += "bh不能为空！\\n";
            }
            if (this.txtname.Text == "")
            {
                err += "name不能为空！\\n";
            }
            if (this.txttopbh.Text == "")
            {
                err += "topbh不能为空！\\n";
            }
            // Every missing field is collected first, so one message lists them all and nothing is
            // saved.
            if (!(err == ""))
            {
                LTP.Common.MessageBox.Show(this, err);
                return;

            }
            string bh = this.txtbh.Text;
            string name = this.txtname.Text;
            string topbh = this.txttopbh.Text;

            _welriLio_Base.Model.T_ClassSub model = new _welriLio_Base.Model.T_ClassSub();
            model.bh = bh;
            model.name = name;
            model.topbh = topbh;

            _welriLio_Base.BLL.T_ClassSub bll = new _welriLio_Base.BLL.T_ClassSub();
            bll.Add(model);
            Response.Write("<script language=javascript>window.close();</SCRIPT>");
        }

        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            Response.Write("<script language=javascript>window.close();</SCRIPT>");
        }
    }
}
