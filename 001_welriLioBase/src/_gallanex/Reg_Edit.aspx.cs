/*
 * Lets a logged-in member edit their own profile and photo, with every read and write keyed by
 * Session["admin_name"]. On the first request, Page_Load fills the zj_type list from T_zjlb, then
 * Load_Data fills the text fields from the matching T_member row, and ShowInfo adds About and the
 * photo path through the BLL. Button2_Click checks the form, then calls SaveUpFile, which stores
 * an uploaded JPG and records its name through InsertTableMsg. Only then does it run the
 * parameterised update and redirect back to this page. Button3_Click opens the stored photo in a
 * modal dialog.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.OleDb;
using _welriLio;
using System.IO;
using System.Text;
using _welriLio_Base.BLL;
using _welriLio_Base.Model;
using LTP.Common;
namespace _gallanex
{
    public class Reg_Edit : _welriLio.MyBasePage
    {
        protected HtmlForm Form1;
        protected TextBox bh;
        protected TextBox name;
        protected DropDownList sex;
        protected TextBox email;
        protected TextBox qq;
        protected DropDownList zj_type;
        protected TextBox zj_bh;
        protected TextBox Tel;
        protected TextBox address;
        protected TextBox photopath;
        protected Button Button3;
        protected TextBox About;
        protected Label msg;
        protected Button Button2;

        #region 上传文件
        /// <summary>
        /// 文件上传
        /// </summary>	
        private bool SaveUpFile()
        {
            // Walks every file posted with the request, not just one upload control, so each file
            // goes through the same checks below.
            System.Web.HttpFileCollection hfc = System.Web.HttpContext.Current.Request.Files;
            StringBuilder sb = new StringBuilder();
            sb.Append("up all file is <hr color=red>");
            try
            {
                for (int i = 0; i < hfc.Count; i++)
                {
                    HttpPostedFile hpf = hfc[i];
                    string serverFileName = Path.GetFileName(hpf.FileName);
                    // A file input left empty posts a blank file name; it is skipped, so saving
                    // without a photo still returns true and the profile update goes ahead.
                    if (serverFileName != "")
                    {
                        string serverExtenstion;
                        //获取上载文件扩展名 
                        serverExtenstion = Path.GetExtension(serverFileName);
                        // 显示文件类型
                        sb.Append("up file type" + hpf.ContentType.ToString() + "<br>");
                        // 获取文件完整名称 包括路径
                        sb.Append("client file address" + hpf.FileName + "<br>");
                        // 获取没有路径的文件名称
                        sb.Append("up file name" + serverFileName + "<br>");
                        // 显示文件扩展名
                        sb.Append("up file extenxtion" + serverExtenstion + "<br><hr>");
                        //判断文件类型
                        if (serverExtenstion.ToUpper() != ".JPG")
                        {
                            // The extension was upper-cased before the test, so ".jpg" and ".JPG"
                            // both pass. Any other type sets this message, and returning false
                            // makes Button2_Click stop before the database update.
                            msg.Text="照片上传失败，照片类型只能是：JPG格式";
                            return false;
                        }
                        // 512000 bytes is 500 × 1024, the 500KB limit in the message; a
                        // 600,000-byte upload is rejected here.
                        if (hpf.ContentLength > 512000) //文件上传大小
                        {
                            msg.Text="上传的照太大，请修改再上传，最大不能超过500KB";
                            return false;
                        }
                        //文件保存目录路径
                        string DiskUpDir;
                        string dbActive = "";
                        // MapPath resolves the folder relative to the current request's path, and
                        // it is created on first use so SaveAs has a place to write.
                        DiskUpDir = HttpContext.Current.Request.MapPath("UpFile/photo"+dbActive);
                        if (!Directory.Exists(DiskUpDir))
                        {
                            Directory.CreateDirectory(DiskUpDir);
                        }
                       
                        // The file is named after the member's login plus the extension, so each
                        // member has one photo file and a new upload replaces the previous one.
                        string f = Session["admin_name"] + serverExtenstion;
                        hpf.SaveAs(DiskUpDir + "/" + f);
                        // The photo column is updated once per saved file; if several files are
                        // posted, the last one processed is what the row keeps.
                        InsertTableMsg(f);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                // Any I/O or database error is shown to the user, and the false return keeps
                // Button2_Click from running the update.
                msg.Text = e.Message;
                return false;
            }
        }
        #endregion

        #region 保存到数据库
        /// <summary>
        /// Loads the member's model by session login, sets the photo name and LastUpdate, and
        /// writes the whole model back through the BLL.
        /// </summary>
        protected void InsertTableMsg(string filename)
        {
            string Bh = Session["admin_name"].ToString();
            _welriLio_Base.BLL.T_member bll = new _welriLio_Base.BLL.T_member();
            _welriLio_Base.Model.T_member m = new _welriLio_Base.Model.T_member();
            m = bll.GetModel(Bh);
            m.photo = filename;
            m.LastUpdate = System.DateTime.Now;
            bll.Update(m);
        }
        #endregion

        #region 载入数据
        /// <summary>
        /// Reads the member's row with a positional "?" parameter and copies its columns into the
        /// form controls; if no row matches, Rows[0] throws.
        /// </summary>
        private void Load_Data()
        {
            Class_welriLio cl = new Class_welriLio();
            DataSet ds = new DataSet();
            string AND = " select * from T_member  where bh=?";
            OleDbConnection Conn = new OleDbConnection(cl.Return_Conn());
            Conn.Open();
            OleDbDataAdapter DataCommand = new OleDbDataAdapter(AND, Conn);
            // OleDb binds parameters by position, so the "@bh" name here is only a label for the
            // single "?" in the query.
            DataCommand.SelectCommand.Parameters.AddWithValue("@bh", Session["admin_name"].ToString());
            ds.Clear();
            DataCommand.Fill(ds, "T_member");
            bh.Text = ds.Tables["T_member"].Rows[0]["bh"].ToString();
            name.Text = ds.Tables["T_member"].Rows[0]["name"].ToString();
            // Page_Load binds the sex and zj_type lists before calling this, so the stored values
            // can be matched against the list items.
            sex.SelectedValue = ds.Tables["T_member"].Rows[0]["sex"].ToString();
            email.Text = ds.Tables["T_member"].Rows[0]["email"].ToString();
            qq.Text = ds.Tables["T_member"].Rows[0]["qq"].ToString();
            zj_type.SelectedValue = ds.Tables["T_member"].Rows[0]["zj_type"].ToString();
            zj_bh.Text = ds.Tables["T_member"].Rows[0]["zj_bh"].ToString();
            Tel.Text = ds.Tables["T_member"].Rows[0]["tel"].ToString();
            address.Text = ds.Tables["T_member"].Rows[0]["address"].ToString();
            cl.Dispose();
            ds.Dispose();
            Conn.Dispose();
            DataCommand.Dispose();
        }
        #endregion

        #region 载入图片
        /// <summary>
        /// Fills About from the member model and sets the photo URL only when a photo name is
        /// stored, leaving photopath empty otherwise so Button3_Click can report that there is no
        /// photo.
        /// </summary>
        private void ShowInfo(string Bh)
        {
            _welriLio_Base.BLL.T_member bll = new _welriLio_Base.BLL.T_member();
            _welriLio_Base.Model.T_member m = bll.GetModel(Bh);
            About.Text = m.About.ToString();
            if (m.photo.Trim() != "")
            {
                photopath.Text = "UpFile/photo/"+m.photo.ToString();
            }
        }
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading only on the first request keeps the user's edits in place on postback
            // instead of overwriting them from the database.
            if (!IsPostBack)
            {
                Class_welriLio cl = new Class_welriLio();
                OleDbDataAdapter da = new OleDbDataAdapter("select * from T_zjlb", cl.Return_Conn() );
                DataSet ds = new DataSet();
                da.Fill(ds, "T_zjlb");
                this.zj_type.DataSource = ds.Tables["T_zjlb"].DefaultView;
                this.zj_type.DataTextField = "Name";
                this.zj_type.DataValueField = "Bh";
                this.zj_type.DataBind();
                ds.Dispose();
                cl.Dispose();
                da.Dispose();
                Load_Data();
                // Runs after Load_Data; About and the photo path come from the BLL model rather
                // than from the DataSet.
                ShowInfo(Session["admin_name"].ToString());
            }
        }

        #region 保存修改
        /// <summary>
        /// Saves the profile: validation first, then the photo upload, then the field update, so a
        /// rejected photo leaves every field unsaved.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            string Error = "";
            if (bh.Text == "") { Error = Error + "登录名不能为空！\\n"; }
            if (Error != "") { MessageBox.Show(this, Error); return; }


                // Upload failures have already written their reason to msg, so the handler just
                // stops here.
                if (!SaveUpFile()) { return; }
                 Class_welriLio a = new Class_welriLio();
                OleDbConnection Conn = new OleDbConnection(a.Return_Conn());
                Conn.Open();
                string Sql = "";
                // OleDb matches parameters by order, not by name, so the Parameters.Add calls
                // below must follow the placeholder order in this SQL: name, zj_type, zj_bh, Tel,
                // qq, email, address, sex, About, class, bh.
                Sql = "update T_member set LastUpdate=now(),Name=@name,zj_type=@zj_type,zj_bh=@zj_bh,Tel=@Tel,qq=@qq,email=@email,address=@address,sex=@sex,About=@About,class=@class  where bh=@bh";
                OleDbCommand cmd = new OleDbCommand(Sql, Conn);
                cmd.Parameters.Add("@name", OleDbType.VarChar, 50);
                cmd.Parameters["@name"].Value = name.Text.Trim();
                cmd.Parameters.Add("@zj_type", OleDbType.VarChar, 10);
                cmd.Parameters["@zj_type"].Value = zj_type.SelectedValue.Trim();
                cmd.Parameters.Add("@zj_bh", OleDbType.VarChar, 100);
                cmd.Parameters["@zj_bh"].Value = zj_bh.Text.Trim();
                cmd.Parameters.Add("@Tel", OleDbType.VarChar, 100);
                cmd.Parameters["@Tel"].Value = Tel.Text.Trim();
                cmd.Parameters.Add("@qq", OleDbType.VarChar, 30);
                cmd.Parameters["@qq"].Value = qq.Text.Trim();
                cmd.Parameters.Add("@email", OleDbType.VarChar, 50);
                cmd.Parameters["@email"].Value = email.Text.Trim();
                cmd.Parameters.Add("@address", OleDbType.VarChar, 50);
                cmd.Parameters["@address"].Value = address.Text.Trim();
                cmd.Parameters.Add("@sex", OleDbType.VarChar, 2);
                cmd.Parameters["@sex"].Value = sex.SelectedValue.Trim();
                cmd.Parameters.Add("@about", OleDbType.LongVarChar);
                cmd.Parameters["@about"].Value = About.Text.Trim();
                cmd.Parameters.Add("@class", OleDbType.VarChar, 20);
                // The class column is always written as an empty string by this page.
                cmd.Parameters["@class"].Value = "";
                cmd.Parameters.Add("@bh", OleDbType.VarChar, 20);
                // The row is chosen by the session login, not by the bh text box, so editing that
                // box cannot change which member is updated.
                cmd.Parameters["@bh"].Value = Session["admin_name"].ToString();
                try
                {
                    cmd.ExecuteNonQuery();
                    msg.Text = "保存成功!";
                }
                catch (Exception ex) { msg.Text = ex.Message.ToString(); return; }
                finally { cmd.Dispose(); a.Dispose(); Conn.Dispose(); }
                // Reloading the page runs the first-request path again, so the form shows the
                // values just saved.
                Response.Redirect("Reg_Edit.aspx");
        }
        #endregion

        #region 上传照片
        protected void Button1_Click(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Shows the stored photo in a modal browser dialog by registering a startup script that
        /// contains the photopath URL.
        /// </summary>
        protected void Button3_Click(object sender, EventArgs e)
        {
            string Error="";
            if (photopath.Text == "") { Error = Error + "没有照片！\\n"; }
            if (Error != "") { MessageBox.Show(this, Error); return; }
            string script = "<SCRIPT language='javascript'> window.showModalDialog('" + this.photopath.Text.ToString() + "','help','dialogWidth:660px;dialogHeight:550px;status:no;help:no;scroll:no;'); </SCRIPT>";
            // Registering under the key "NEW" for this page type means a second registration with
            // the same key in one request is emitted only once.
            ClientScript.RegisterStartupScript(this.GetType(), "NEW", script);
        }
    }
}
