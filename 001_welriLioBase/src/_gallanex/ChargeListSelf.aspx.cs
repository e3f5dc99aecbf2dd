/*
 * Lets a signed-in member redeem an electronic recharge card and see the charge history stored in
 * T_Charge. Load_Data reads the account's current points and end time, builds a row filter from
 * the user type, and binds T_Charge rows to DataGrid1 with the newest first. Typing a card number
 * posts back to charge_TextChanged, which looks up the card's type and amount and previews the new
 * end time or the points to add. Button1_Click checks the card again, marks it used, updates
 * T_member, and inserts a T_Charge record that holds both the old and the added values. Each
 * handler creates its own Class_welriLio for lookups and updates.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using _welriLio;
using System.Data.OleDb;
using System.Drawing; 

namespace _gallanex
{
    public partial class ChargeListSelf : MyBasePage
    {
        /// <summary>
        /// Fills the header boxes and rebinds the grid. It runs on the first request and again on
        /// every page change, so each run also resets the account box to the session name.
        /// </summary>
        private void Load_Data()
        {
            _welriLio.Class_welriLio cl = new _welriLio.Class_welriLio();

            OleDbConnection MyCon = new OleDbConnection(cl.Return_Conn());
            MyCon.Open();
            
            // Session["admin_name"] must be set, because ToString on a missing entry throws a
            // NullReferenceException.
            string SelectBH = Session["admin_name"].ToString();
            bh.Text = SelectBH;
            // Each lookup doubles single quotes inside the account, so an account O'Neil is
            // written as O''Neil inside the SQL literal.
            string Integral = cl.SearchID(cl.Return_Conn(), "select Integral from t_member a where a.bh='" + SelectBH.Replace("'", "''") + "'");
            Integral_read.Text = Integral;
            string endtime = cl.SearchID(cl.Return_Conn(), "select endtime from t_member a where a.bh='" + SelectBH.Replace("'", "''") + "'");
            endtime_read.Text = endtime; 
            string mytxt = "";
            // A super administrator gets a blank filter, so every charge row is listed and the
            // account box can be edited. The other two roles see only rows for their own account.
            // Any other user type leaves mytxt empty, which also lists all rows.
            if (cl.GetUserType() == "超级管理员")
            {
                mytxt = " ";
                bh.Enabled = true;
                bh.BackColor = Color.FromName("FFFFFF");
            }
            else if (cl.GetUserType() == "系统管理员")
            {
                mytxt = " and bh = '" + Session["admin_name"].ToString().Replace("'", "''") + "'";
                bh.Enabled = false;
            }
            else if (cl.GetUserType() == "用户")
            {
                mytxt = " and bh = '" + Session["admin_name"].ToString().Replace("'", "''") + "'";
                bh.Enabled = false; 
            }
  
            DataSet ds = new DataSet();
            // The 1=1 lets a role filter be appended as an " and ..." clause. With a blank filter
            // the statement reduces to selecting every T_Charge row ordered by id descending.
            string ls_sql = " select * from T_Charge where 1=1 " + mytxt + " order by id desc";
            OleDbDataAdapter MyCom = new OleDbDataAdapter(ls_sql, MyCon);
            ds.Clear();
            MyCom.Fill(ds, "T_Charge");
            // Setting id as the key field lets grid handlers read the key of the clicked row from
            // DataKeys.
            DataGrid1.DataKeyField = "id";
            DataGrid1.DataSource = ds.Tables["T_Charge"].DefaultView;
            DataGrid1.DataBind();
            DataGrid1.Height = 0; //设置高度可拖动条，0则自动适应大小

            // Column 0 is hidden for both the administrator role and the user role. Only super
            // administrators keep it.
            if (cl.GetUserType() == "超级管理员")
            {

            }
            else if (cl.GetUserType() == "系统管理员")
            {
                DataGrid1.Columns[0].Visible = false; 
            }
            else if (cl.GetUserType() == "用户")
            {
                DataGrid1.Columns[0].Visible = false;
            }
            cl.Dispose();
            MyCon.Dispose();
            ds.Dispose();
            MyCom.Dispose();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Each key release in the account box or the card box posts the page back. This raises
            // bh_TextChanged or charge_TextChanged, which refresh the preview fields while the
            // user types.
            bh.Attributes.Add("onkeyup", Page.GetPostBackEventReference(bh));
            Electron.Attributes.Add("onkeyup", Page.GetPostBackEventReference(Electron));
            // Data loads only on the first request. On postbacks the controls keep their
            // view-state values, so the handler that fired sees what the user entered.
            if (!IsPostBack)
            {
                Load_Data();
            }
        }
        protected void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
           
        }
       
         

        /// <summary>
        /// Checks the inputs in order and stops at the first failure with a message. chargetype
        /// must sit past index 0, which charge_TextChanged sets once the typed number matches a
        /// card.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (bh.Text.Trim() == "")
            {
                msg.Text = "提示：账号不能空！";
                bh.Focus();
            }
            else if (Electron.Text.Trim() == "")
            {
                msg.Text = "提示：请输入充值卡号！";
                Electron.Focus();
            }
            else if (chargetype.SelectedIndex <= 0)
            {
                msg.Text = "提示：无法识别充值卡 充值执行方式，请检查充值卡输入是否正确！";
            }
            else
            {
                _welriLio.Class_welriLio cl = new _welriLio.Class_welriLio();

                // The card must be unused and must expire after today. The count must equal "1"
                // exactly, so an unknown number ("0") or a number stored twice is refused.
                string T_Electron = cl.SearchID(cl.Return_Conn(), "SELECT count(*) from T_Electron where use=0 and endtime>date() and electron='" + Electron.Text.Trim().Replace("'", "''") + "'");
                if (T_Electron != "1")
                {
                    msg.Text = "充值卡已使用或充值卡已过期！";
                }
                else
                {
                    //充值账号及充值内容以服务器端数据为准
                    string account = bh.Enabled ? bh.Text.Trim() : Session["admin_name"].ToString();
                    string cardNo = Electron.Text.Trim().Replace("'", "''");
                    // cardType is trimmed before the comparisons below, but DayOrCredit is kept
                    // exactly as stored in T_Electron.
                    string cardType = cl.SearchID(cl.Return_Conn(), "select chargetype from T_Electron a where a.Electron='" + cardNo + "'").Trim();
                    string DayOrCredit = cl.SearchID(cl.Return_Conn(), "select DayOrIntegral from T_Electron a where a.Electron='" + cardNo + "'");
                    // Reloads the current points and end time of the account being charged. These
                    // become the old_endtime and old_Integral values of the charge record.
                    Integral_read.Text = cl.SearchID(cl.Return_Conn(), "select Integral from t_member a where a.bh='" + account.Replace("'", "''") + "'");
                    endtime_read.Text = cl.SearchID(cl.Return_Conn(), "select endtime from t_member a where a.bh='" + account.Replace("'", "''") + "'");
                    add_endtime.Text = "";
                    add_Integral.Text = "";
                    if (cardType == "延长使用期限")
                    {
                        // The extension counts from now if the old end date is before today, and
                        // from the old end otherwise. For example, an end 10 days ahead plus a
                        // 30-day card gives 40 days ahead. Convert.ToInt32 rounds the amount to
                        // the nearest even value, so "7.5" adds 8 days.
                        DateTime oldEnd = Convert.ToDateTime(endtime_read.Text);
                        DateTime baseTime = oldEnd < DateTime.Now.Date ? DateTime.Now : oldEnd;
                        // The new end is kept as a string in the current culture's date format.
                        // The T_member update and the charge record both read it from this box.
                        add_endtime.Text = Convert.ToString(baseTime.AddDays(Convert.ToInt32(Convert.ToDouble(DayOrCredit))));
                    }
                    if (cardType == "增加积分")
                    {
                        add_Integral.Text = DayOrCredit;
                    }
                    //保持充值卡为已经使用
                    cl.Execsql(cl.Return_Conn(), "update T_Electron set use=1 where Electron='" + Electron.Text.Trim().Replace("'", "''") + "'");
                    //执行充值
                    //更新会员表上面的数据
                    string ls_sql;
                    // An extension also sets UserType to VIP用户 in the same update as the new end
                    // time.
                    if (cardType == "延长使用期限")
                    {
                        cl.Execsql(cl.Return_Conn(), "update T_member set endtime='" + add_endtime.Text.Trim().Replace("'", "''") + "',UserType='VIP用户' where bh='" + account.Replace("'", "''") + "'");
                         
                    }
                    if (cardType == "增加积分")
                    {
                        double addIntegral;
                        // If the amount does not parse, TryParse leaves 0 and the update adds
                        // nothing.
                        double.TryParse(add_Integral.Text.Trim(), out addIntegral);
                        cl.Execsql(cl.Return_Conn(), "update T_member set Integral=Integral+" + addIntegral + " where bh='" + account.Replace("'", "''") + "'");

                    }
                     
                    //添加充值记录
                    OleDbConnection MyCon;
                    // OleDb binds parameters by position, not by name. The Add calls below must
                    // therefore follow the order of the placeholders in the values list.
                    MyCon = new OleDbConnection(cl.Return_Conn());
                    MyCon.Open();
                    ls_sql = "";
                    ls_sql = "insert into T_Charge(bh,Electron,chargetype,add_endtime,add_Integral,addren,state,old_endtime,old_Integral) values(@bh,@Electron,@chargetype,@add_endtime,@add_Integral,@addren,@state,@old_endtime,@old_Integral)";
                    OleDbCommand MyCom = new OleDbCommand(ls_sql, MyCon);

                    MyCom.Parameters.Add("@bh", OleDbType.VarChar, 20);
                    MyCom.Parameters["@bh"].Value = account;
                    MyCom.Parameters.Add("@Electron", OleDbType.VarChar, 30);
                    MyCom.Parameters["@Electron"].Value = Electron.Text.Trim();
                    MyCom.Parameters.Add("@chargetype", OleDbType.VarChar, 50);
                    MyCom.Parameters["@chargetype"].Value = cardType;
                    MyCom.Parameters.Add("@add_endtime", OleDbType.Date);
                    // An empty preview box is stored as DBNull. A points card therefore records a
                    // null add_endtime, and an extension card records a null add_Integral.
                    if (add_endtime.Text.Trim() == "")
                    {
                        MyCom.Parameters["@add_endtime"].Value = DBNull.Value;
                    }
                    else
                    {
                        MyCom.Parameters["@add_endtime"].Value = add_endtime.Text.Trim(); 
                    }
                    MyCom.Parameters.Add("@add_Integral", OleDbType.Numeric);
                    if (add_Integral.Text.Trim() == "")
                    {
                        MyCom.Parameters["@add_Integral"].Value = DBNull.Value;
                    }
                    else
                    {
                        MyCom.Parameters["@add_Integral"].Value = add_Integral.Text.Trim();
                    }
                    MyCom.Parameters.Add("@addren", OleDbType.VarChar, 20);
                    // addren is the session user. It can differ from bh when a super administrator
                    // charges another account.
                    MyCom.Parameters["@addren"].Value = Session["admin_name"];
                    MyCom.Parameters.Add("@state", OleDbType.VarChar, 30);

                    MyCom.Parameters["@state"].Value = "电子充值卡";
                    MyCom.Parameters.Add("@old_endtime", OleDbType.Date);
                    MyCom.Parameters["@old_endtime"].Value = endtime_read.Text.Trim();
                    MyCom.Parameters.Add("@old_Integral", OleDbType.Numeric);
                    MyCom.Parameters["@old_Integral"].Value = Integral_read.Text.Trim();

                    try
                    {
                        MyCom.ExecuteNonQuery();
                        msg.Text = "保存成功!";

                        // On success the script reloads the page, which runs Load_Data again so
                        // the new record appears at the top. On failure only the exception message
                        // is shown.
                        Response.Write("<script>window.location.replace('ChargeListSelf.aspx')</script>");
                    }
                    catch (Exception exc)
                    {
                        msg.Text = exc.Message.ToString();
                    }
                    finally
                    {
                        MyCom.Dispose();
                        cl.Dispose();
                        MyCon.Dispose();
                    }
                }
            }
        }
        
        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
 
        }
       

        protected void cash_TextChanged(object sender, EventArgs e)
        {
             
        }

        protected void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {

        }

        /// <summary>
        /// Treats the card box as a payment amount. A blank or negative value is refused, an
        /// extension shows now plus six months, and points are the amount times the value GetSysSet
        /// returns for TK000012, so 50 times 2 gives 100. Text that is not an integer makes
        /// Convert.ToInt32 throw.
        /// </summary>
        protected void chargetype_SelectedIndexChanged(object sender, EventArgs e)
        {

            add_endtime.Text = "";
            add_Integral.Text = "";
            if (Electron.Text.Trim() == "")
            {
                msg.Text = "提示：本次交费不能为空！";
                Electron.Focus();
            }
            else if (Convert.ToInt32(Electron.Text) < 0)
            {
                msg.Text = "提示：本次交费 不能低于0元！";
                Electron.Focus();
            }
            else
            {
                if (chargetype.SelectedValue.Trim() == "延长使用期限")
                {
                    add_endtime.Text = DateTime.Now.AddMonths(6).ToString(); 
                }
                if (chargetype.SelectedValue.Trim() == "增加积分")
                {
                    _welriLio.Class_welriLio cl = new _welriLio.Class_welriLio();
                    string Credit = cl.GetSysSet("TK000012");
                    cl.Dispose();
                    add_Integral.Text = Convert.ToString(Convert.ToDouble(Electron.Text.Trim()) * Convert.ToDouble(Credit));
 
                }
 
            }
        }

        /// <summary>
        /// Refreshes the current points and end time for the account typed into bh. This keeps the
        /// old values in the preview matched to that account.
        /// </summary>
        protected void bh_TextChanged(object sender, EventArgs e)
        {
            _welriLio.Class_welriLio cl = new _welriLio.Class_welriLio();
            string Integral = cl.SearchID(cl.Return_Conn(), "select Integral from t_member a where a.bh='" + bh.Text.Trim().Replace("'", "''") + "'");
            Integral_read.Text =Integral;
            string endtime = cl.SearchID(cl.Return_Conn(), "select endtime from t_member a where a.bh='" + bh.Text.Trim().Replace("'", "''") + "'");
            endtime_read.Text = endtime;
            cl.Dispose(); 
        }
        /// <summary>
        /// Selects the typed card's type in the dropdown and previews its effect with the same rule
        /// as Button1_Click. It then shows only the end-time pair of fields or only the points
        /// pair.
        /// </summary>
        protected void charge_TextChanged(object sender, EventArgs e)
        {
            _welriLio.Class_welriLio cl = new _welriLio.Class_welriLio();
            chargetype.SelectedValue = cl.SearchID(cl.Return_Conn(), "select chargetype from T_Electron a where a.Electron='" + Electron.Text.Trim().Replace("'", "''") + "'");

            string DayOrCredit = cl.SearchID(cl.Return_Conn(), "select DayOrIntegral from T_Electron a where a.Electron='" + Electron.Text.Trim().Replace("'", "''") + "'");

            if (chargetype.SelectedValue.Trim() == "延长使用期限")
            {
                if (Convert.ToDateTime(endtime_read.Text) < DateTime.Now.Date)
                {
                    add_endtime.Text = Convert.ToString(DateTime.Now.AddDays(Convert.ToInt32(Convert.ToDouble(DayOrCredit))));
                }
                else
                {
                    add_endtime.Text = Convert.ToString(Convert.ToDateTime(endtime_read.Text).AddDays(Convert.ToInt32(Convert.ToDouble(DayOrCredit))));
                }
                L_add_Integral.Visible = false;
                add_Integral.Visible = false;
                L_add_endtime.Visible = true;
                add_endtime.Visible = true;
            }
            if (chargetype.SelectedValue.Trim() == "增加积分")
            {
                add_Integral.Text = DayOrCredit;
                L_add_Integral.Visible = true;
                add_Integral.Visible = true;
                L_add_endtime.Visible = false;
                add_endtime.Visible = false;
            }
            cl.Dispose();

        }
        protected void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The new page index must be set before rebinding, because the grid is not filled from
            // view state.
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
             Load_Data();
        }

    }
}
