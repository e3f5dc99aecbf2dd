/*
 * Lets a signed-in user upload one or more documents together with a source and a reason. The
 * button handler saves each posted file under a per-day folder, records it in T_UpFile as not yet
 * reviewed, and then sends the browser to the upload list. Files are handled in posting order, and
 * each one is saved and recorded before the next. A rejected later file therefore stops the loop
 * after earlier files are already on disk and in the table. The uploader is taken from the
 * admin_name session value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text;
using System.Data.OleDb;
using _welriLio;
namespace gallanex
{
    public partial class FastUp : MyBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Returns true when every non-empty file input was saved, including when no input held a
        /// file. On a disallowed extension or any exception, it writes the reason to msg and
        /// returns false.
        /// </summary>
        private bool SaveUpFile()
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
                    // File inputs left empty yield an empty name and are skipped.
                    if (FileName != "")
                    {
                        string FileExtension = System.IO.Path.GetExtension(FileName);
                        Info.Append("up file type" + PostedFile.ContentType.ToString() + "<br>");
                        Info.Append("client file address" + PostedFile.FileName + "<br>");
                        Info.Append("up file name" + FileName + "<br>");
                        Info.Append("up file extenxtion" + FileExtension + "<br><hr>");
                        //检查文件类型是否允许
                        if (FileExtension.ToUpper() != ".TXT" && FileExtension.ToUpper() != ".DOC"
                            && FileExtension.ToUpper() != ".XLS" && FileExtension.ToUpper() != ".ZIP" && FileExtension.ToUpper() != ".RAR")
                        {
                            // The comparison upper-cases the extension, so "report.Xls" passes
                            // while "report.pdf" ends up here.
                            msg.Text ="文件上传失败，上传文件类型只能是：txt,doc,xls,zip,rar";
                            return false;
                        }
                        string CreateDir;
                        // The folder is named from the current date in yyyyMMdd form, so each
                        // day's uploads share one folder under UpFile, created on first use.
                        string NewFolder = System.DateTime.Now.ToString("yyyyMMdd");
                      
                        //保存到文件夹中
                        CreateDir = HttpContext.Current.Request.MapPath("UpFile/" + NewFolder);
                        if (!System.IO.Directory.Exists(CreateDir))
                        {
                            System.IO.Directory.CreateDirectory(CreateDir);
                        }
                        // A name already present in that day's folder gets a 32-character GUID
                        // prefix and an underscore. For example, "a.txt" becomes "<guid>_a.txt"
                        // and the earlier file is kept.
                        if (System.IO.File.Exists(CreateDir + "/" + FileName))
                        {
                            FileName = System.Guid.NewGuid().ToString("N") + "_" + FileName;
                        }
                        PostedFile.SaveAs(CreateDir + "/" + FileName);
                        //文件入库记录
                        InsertTableMsg(NewFolder + "/" + FileName);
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
        /// Records one upload. The filename is the day folder plus the file name, such as
        /// "yyyyMMdd/a.txt", relative to UpFile. OleDb binds parameters by position, not by name,
        /// so the Add calls must follow the placeholder order in the SQL.
        /// </summary>
        protected void InsertTableMsg(string filename)
        {
            Class_welriLio cs = new Class_welriLio();
            OleDbConnection myconn = new OleDbConnection(cs.Return_Conn());
            myconn.Open();
            //插入数据
            string insertsql = "";
            insertsql = "insert into T_UpFile(FileFrom,reason,filename,addren,[check]) values(@FileFrom,@reason,@filename,@addren,@check)";
            OleDbCommand insertcommand = new OleDbCommand(insertsql, myconn);
            insertcommand.Parameters.Add("@FileFrom", OleDbType.VarChar, 255);
            insertcommand.Parameters["@FileFrom"].Value = From.Text.Trim();
            insertcommand.Parameters.Add("@reason", OleDbType.VarChar,255);
            insertcommand.Parameters["@reason"].Value = reason.Text.Trim() ;
            insertcommand.Parameters.Add("@filename", OleDbType.VarChar,255);
            insertcommand.Parameters["@filename"].Value =filename;
            insertcommand.Parameters.Add("@addren", OleDbType.VarChar, 20);
            // A missing admin_name session entry throws here, and SaveUpFile's catch turns that
            // into a message.
            insertcommand.Parameters["@addren"].Value = Session["admin_name"].ToString();
            insertcommand.Parameters.Add("@check", OleDbType.VarChar, 20);
            insertcommand.Parameters["@check"].Value ="未审核";
            try
            {
                // The finally block releases the command and connection even when the insert
                // throws, and the exception still reaches SaveUpFile.
                insertcommand.ExecuteNonQuery();               

            }
            finally
            {
                insertcommand.Dispose();
                cs.Dispose();
                myconn.Dispose();
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // On failure nothing is written, and the page re-renders with msg set by SaveUpFile.
            if (SaveUpFile())
            {
                // The alert script is written before the script that moves the browser to the list
                // page.
                Response.Write("<script language='javascript'>alert('上传成功！');</script>");
                Response.Write("<script language='javascript'>self.location.href='fastuplist.aspx'</script>");
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Leaves for the list without saving anything.
            Response.Redirect("fastuplist.aspx");
        }
    }
}
