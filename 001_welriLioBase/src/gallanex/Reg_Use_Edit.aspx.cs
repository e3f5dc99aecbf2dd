/*
 * Edits one T_member record. The first request binds the zj_type list from T_zjlb, fills the form
 * from the row whose id is in the request, and shows the stored photo path. Saving first stores
 * any uploaded JPG under UpFile/photo, named after the bh value, and records that name on the
 * member. It then updates the remaining fields by bh. The password is shown decrypted and saved
 * encrypted with the same key string, so the two calls must stay matched.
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
using System.IO;
using System.Text;
using _welriLio;
using LTP.Common;
using Meta.Web.Controls;
using _welriLio_Base.Model;
using _welriLio_Base.BLL;

namespace gallanex
{
    public partial class Reg_Use_Edit : MyBasePage
    {
        #region  页面装载
        /// <summary>
        /// Checks and saves each posted file. It returns true when all non-empty inputs were saved
        /// or none held a file, which lets a save go ahead without a photo. Any rejection or
        /// exception sets msg and returns false.
        /// </summary>
        private bool SaveUpFile(string bh)
        {
            HttpFileCollection files = HttpContext.Current.Request.Files;
            StringBuilder Info = new StringBuilder();
            Info.Append("up all file is <hr color=red>");
            try
            {
                for (int i = 0; i < files.Count; i++)
                {
                    HttpPostedFile PostedFile = files[i];
                    string FileName = System.IO.Path.GetFileName(PostedFile.FileName);
                    if (FileName != "")
                    {
                        string FileExtension = System.IO.Path.GetExtension(FileName);
                        Info.Append("up file type" + PostedFile.ContentType.ToString() + "<br>");
                        Info.Append("client file address" + PostedFile.FileName + "<br>");
                        Info.Append("up file name" + FileName + "<br>");
                        Info.Append("up file extenxtion" + FileExtension + "<br><hr>");
                        //检查文件类型是否允许
                        if (FileExtension.ToUpper() != ".JPG")
                        {
                            // Only .jpg in any letter case passes, so ".jpeg" and ".png" are
                            // rejected.
                            msg.Text ="照片上传失败，照片类型只能是：JPG格式";
                            return false;
                        }
                        //检查上传文件大小500KB
                        if (PostedFile.ContentLength > 512000)
                        {
                            // 512000 bytes is 500 × 1024, so a file of exactly that size is still
                            // accepted and one byte more is refused.
                            msg.Text = "上传的照太大，请修改再上传，最大不能超过500KB";
                            return false;
                        }
                        string CreateDir;
                       
                        // NewFolder is empty, so every photo goes straight into UpFile/photo.
                        string NewFolder = "";
                       
                        
                        CreateDir = HttpContext.Current.Request.MapPath("UpFile/photo" + NewFolder);
                        if (!System.IO.Directory.Exists(CreateDir))
                        {
                            System.IO.Directory.CreateDirectory(CreateDir);
                        }
                        //生成图片文件名
                        string Re_bh = bh + FileExtension;
                        // The file is named bh plus the original extension, keeping its case: bh
                        // "abc" with "me.JPG" gives "abc.JPG". GetFullPath resolves any ".."
                        // inside bh before the check below.
                        string SavePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(CreateDir, Re_bh));
                        string BaseDir = System.IO.Path.GetFullPath(CreateDir).TrimEnd('\\', '/');
                        string SaveDir = System.IO.Path.GetDirectoryName(SavePath);
                        // The resolved file must sit directly in the photo folder, compared
                        // without regard to case. A bh of ..\x resolves into UpFile itself and a
                        // bh of a\b into a subfolder, and both are refused here.
                        if (SaveDir == null || !string.Equals(SaveDir.TrimEnd('\\', '/'), BaseDir, StringComparison.OrdinalIgnoreCase))
                        {
                            msg.Text = "照片上传失败，登录名不能用作照片文件名";
                            return false;
                        }
                        // The name depends only on bh and the extension, so a new upload for the
                        // same bh and extension reuses the same file name.
                        PostedFile.SaveAs(SavePath);
                        //文件入库记录
                        InsertTableMsg(Re_bh, bh);
                    }

                }
                return true;
            }
            catch (Exception err)
            {
                msg.Text = err.Message;
                return false;
            }
        }

        /// <summary>
        /// Loads the member by bh through the business layer, sets photo to the bare file name and
        /// LastUpdate to now, and writes the record back. ShowInfo adds the UpFile/photo/ prefix
        /// when displaying it.
        /// </summary>
        protected void InsertTableMsg(string filename,string bh)
        {
            _welriLio_Base.BLL.T_member BLL = new _welriLio_Base.BLL.T_member();
            _welriLio_Base.Model.T_member Model = new _welriLio_Base.Model.T_member();
            Model = BLL.GetModel(bh);
            Model.photo =filename;
            Model.LastUpdate = DateTime.Now;
            BLL.Update(Model);
            
        }
        #endregion
        /// <summary>
        /// Reads the T_member row by id and copies its columns into the controls. A missing row
        /// makes Rows[0] throw, and so does an endtime value that DateTime.Parse cannot read.
        /// </summary>
        private void Load_Data(string id)
        {
            Class_welriLio cs = new Class_welriLio();
            DataSet Myds = new DataSet();
            string viewsql = " select * from T_member  where id=@id";
            OleDbConnection myconn = new OleDbConnection(cs.Return_Conn());
            myconn.Open();
            OleDbDataAdapter myda = new OleDbDataAdapter(viewsql, myconn);
            myda.SelectCommand.Parameters.AddWithValue("@id", id.ToString());
            Myds.Clear();
            myda.Fill(Myds, "T_member");      
            //绑定数据
            string bh_info = Myds.Tables["T_member"].Rows[0]["bh"].ToString();
            bh.Text = bh_info;
            // Decrypted with the same key string that Button2_Click passes to Encrypt. Changing
            // one without the other makes stored passwords unreadable here.
            pwd.Text = cs.Decrypt(Myds.Tables["T_member"].Rows[0]["pwd"].ToString(), "YOURKEY2");
            name.Text = Myds.Tables["T_member"].Rows[0]["name"].ToString();
            qq.Text = Myds.Tables["T_member"].Rows[0]["qq"].ToString();
            Integral.Text = Myds.Tables["T_member"].Rows[0]["Integral"].ToString();
            // Setting SelectedValue to a value that is not among a list's items throws. Each
            // stored mark, popedom, usertype, sex and zj_type must therefore match an item, and
            // zj_type's items exist only because Page_Load binds them first.
            Mark.SelectedValue = Myds.Tables["T_member"].Rows[0]["mark"].ToString();
            popedom.SelectedValue = Myds.Tables["T_member"].Rows[0]["popedom"].ToString();
            usertype.SelectedValue = Myds.Tables["T_member"].Rows[0]["usertype"].ToString();
            email.Text = Myds.Tables["T_member"].Rows[0]["email"].ToString();
            endtime.Value = DateTime.Parse(Myds.Tables["T_member"].Rows[0]["endtime"].ToString());
            sex.SelectedValue = Myds.Tables["T_member"].Rows[0]["sex"].ToString();
            zj_type.SelectedValue = Myds.Tables["T_member"].Rows[0]["zj_type"].ToString();
            zj_bh.Text = Myds.Tables["T_member"].Rows[0]["zj_bh"].ToString();
            Tel.Text = Myds.Tables["T_member"].Rows[0]["tel"].ToString();
            address.Text = Myds.Tables["T_member"].Rows[0]["address"].ToString();
            //附加信息
            ShowInfo(bh_info);
            cs.Dispose();
            Myds.Dispose();
            myconn.Dispose();
            myda.Dispose();
        }
        /// <summary>
        /// Reads the member again by bh to show About. It fills photopath only when a photo name is
        /// stored, which is how Button3 tells whether a photo exists.
        /// </summary>
        private void ShowInfo(string Bh)
        {
            _welriLio_Base.BLL.T_member BLL = new _welriLio_Base.BLL.T_member();
            _welriLio_Base.Model.T_member  Model = BLL.GetModel(Bh);
            About.Text = Model.About.ToString();
            if (Model.photo.Trim() != "")
            {
                photopath.Text = "UpFile/photo/" + Model.photo.ToString();
            }
        }
     
        /// <summary>
        /// On the first request only, binds zj_type with T_zjlb's Name as text and Bh as value,
        /// then loads the record. The binding must come first because Load_Data selects a zj_type
        /// value. A request without an id throws at ToString.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //绑定证件下拉
                Class_welriLio cs = new Class_welriLio();
                OleDbDataAdapter da = new OleDbDataAdapter("select * from T_zjlb", cs.Return_Conn());
                DataSet ds = new DataSet();
                da.Fill(ds, "T_zjlb");
                zj_type.DataSource = ds.Tables["T_zjlb"].DefaultView;
                zj_type.DataTextField = "Name";
                zj_type.DataValueField = "Bh";
                zj_type.DataBind();
                ds.Dispose();
                cs.Dispose();
                da.Dispose();
                //读取记录
                string id = Request["id"].ToString();
                Load_Data(id);
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Response.Redirect("Reg_Select.aspx");
        }

        /// <summary>
        /// Steps run in a set order. An empty bh stops everything; otherwise the photo is saved and
        /// recorded, and the member row is updated only if that succeeds. If the update then fails,
        /// the newly saved photo and its recorded name stay in place.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            //保存数据	
            if (bh.Text.Trim() == "")
            {
                msg.Text = "登录名不能为空！";
                return;
            }
            if (!SaveUpFile(bh.Text.Trim()))  //保存照片
            {
                return;
            }
            Class_welriLio cs = new Class_welriLio();
            OleDbConnection myconn = new OleDbConnection(cs.Return_Conn());
            myconn.Open();
            string insertsql = "";
       
            // The update is keyed by bh, not by the id used for loading, and LastUpdate comes from
            // the database's now(). The class column is always written as an empty string.
            insertsql = "update T_member set LastUpdate=now(),pwd=@pwd,Integral=@Integral,popedom=@popedom,Mark=@Mark,email=@email,name=@name,qq=@qq,usertype=@usertype,endtime=@endtime,zj_type=@zj_type,zj_bh=@zj_bh,Tel=@Tel,address=@address,sex=@sex,About=@About,class=@class   where bh=@bh";
            OleDbCommand insertcommand = new OleDbCommand(insertsql, myconn);
            // OleDb binds parameters by position, so each Add must follow the placeholder order in
            // the SQL above. Case differences between names such as @Pwd and @pwd have no effect.
            insertcommand.Parameters.Add("@Pwd", OleDbType.VarChar, 50);
            insertcommand.Parameters["@Pwd"].Value = cs.Encrypt(pwd.Text.Trim(), "YOURKEY2");
            insertcommand.Parameters.Add("@Integral", OleDbType.Numeric);
            // The Integral text goes to a Numeric parameter, so non-numeric text fails at
            // ExecuteNonQuery and its message lands in msg.
            insertcommand.Parameters["@Integral"].Value = Integral.Text.ToString(); ;
            insertcommand.Parameters.Add("@popedom", OleDbType.VarChar, 20);
            insertcommand.Parameters["@popedom"].Value = popedom.SelectedValue.ToString();
            insertcommand.Parameters.Add("@mark", OleDbType.VarChar, 4);
            insertcommand.Parameters["@mark"].Value = Mark.SelectedValue.ToString();
            insertcommand.Parameters.Add("@email", OleDbType.VarChar, 50);
            insertcommand.Parameters["@email"].Value = email.Text.ToString();
            insertcommand.Parameters.Add("@name", OleDbType.VarChar, 50);
            insertcommand.Parameters["@name"].Value = name.Text.Trim();
            insertcommand.Parameters.Add("@qq", OleDbType.VarChar, 30);
            insertcommand.Parameters["@qq"].Value =qq.Text.Trim();
            insertcommand.Parameters.Add("@usertype", OleDbType.VarChar, 20);
            insertcommand.Parameters["@usertype"].Value = usertype.SelectedValue.ToString();
            insertcommand.Parameters.Add("@endtime", OleDbType.Date);
            insertcommand.Parameters["@endtime"].Value = endtime.Value;
            insertcommand.Parameters.Add("@zj_type", OleDbType.VarChar, 10);
            insertcommand.Parameters["@zj_type"].Value = zj_type.SelectedValue.Trim();
            insertcommand.Parameters.Add("@zj_bh", OleDbType.VarChar, 100);
            insertcommand.Parameters["@zj_bh"].Value =zj_bh.Text.Trim();
            insertcommand.Parameters.Add("@Tel", OleDbType.VarChar,100);
            insertcommand.Parameters["@Tel"].Value = Tel.Text.Trim();
            insertcommand.Parameters.Add("@address", OleDbType.VarChar, 50);
            insertcommand.Parameters["@address"].Value = address.Text.Trim();
            insertcommand.Parameters.Add("@sex", OleDbType.VarChar,2);
            insertcommand.Parameters["@sex"].Value = sex.SelectedValue.Trim();
            insertcommand.Parameters.Add("@about", OleDbType.LongVarChar);
            insertcommand.Parameters["@about"].Value = About.Text.Trim();
            insertcommand.Parameters.Add("@class", OleDbType.VarChar, 20);
            insertcommand.Parameters["@class"].Value="";
           
            insertcommand.Parameters.Add("@bh", OleDbType.VarChar, 20);
            insertcommand.Parameters["@bh"].Value = bh.Text.Trim();
                     
            try
            {
                insertcommand.ExecuteNonQuery();
                msg.Text = "保存成功!";
                Response.Redirect("Reg_Select.aspx");
            }
            catch (Exception ex)
            {
                msg.Text = ex.Message.ToString();
                return;
            }
            finally
            {
                insertcommand.Dispose();
                cs.Dispose();
                myconn.Dispose();
            }
        }

        /// <summary>
        /// Ticking CheckBox1 enables the popedom list, and clearing it disables the list again.
        /// </summary>
        protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox1.Checked)
            {
                popedom.Enabled = true;
            }
            else
            {
                popedom.Enabled = false;
            }
        }

        /// <summary>
        /// Shows a message when no photo path is loaded. Otherwise it registers a startup script
        /// that opens photopath in a 660 × 550 modal dialog on the next render.
        /// </summary>
        protected void Button3_Click(object sender, EventArgs e)
        {
            string str = "";
            if (photopath.Text == "")
            {
                str += "没有照片！\\n";
            }
            if (str != "")
            {
                MessageBox.Show(this, str);
                return;
            }
            else
            {
                string js = "<SCRIPT language='javascript'> window.showModalDialog('" + photopath.Text.ToString() + "','help','dialogWidth:660px;dialogHeight:550px;status:no;help:no;scroll:no;'); </SCRIPT>";
                this.ClientScript.RegisterStartupScript(this.GetType(), "NEW", js);
            }

        }
    }
}
