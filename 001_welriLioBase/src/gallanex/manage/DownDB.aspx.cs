/*
 * Administration page listing visible subjects with their sub-class and class, with links to the
 * class, sub-class and subject lists and to batch database creation. Load_Data runs a search over
 * subject name and database name and binds the result through the helper. Button6_Click rescans
 * every subject's question tables to refresh its question count and the list of upload folders its
 * questions refer to, then reloads the list.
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

namespace gallanex.manage
{
    public class DownDB : _welriLio.MyBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.TextBox key;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Button Button4;
        protected System.Web.UI.WebControls.Button Button6;
        protected System.Web.UI.WebControls.Button Button5;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button3;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;

        /// <summary>
        /// Decrypts stored question text with a fixed key; on any exception it returns a fixed
        /// warning message and always disposes the helper.
        /// </summary>
        public string myfun(string str)
        {
            Class_welriLio tool = new Class_welriLio();
            string ss = "";
            try
            {
                ss = tool.Decrypt(str, "CHANGEME");
            }
            catch
            {
                ss = "题目读取出现异常，请检查是否包含非法字符！";
            }
            finally
            {
                tool.Dispose();
            }
            return ss;
        }
        
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                Load_Data();
            }
        }

        /// <summary>
        /// Only subjects with show=1 are listed. The key matches subject name or database name,
        /// with single quotes doubled, and rows are sorted by class, then sub-class, then subject
        /// number.
        /// </summary>
        protected void Load_Data()
        {
            Class_welriLio mytool = new Class_welriLio();
            string SQL;
            string keyText = key.Text.Replace("'", "''");
            SQL = "SELECT a.bh as kmbh,a.name as kmname,dbname,b.bh as subbh,b.name as subname,c.bh as classbh,c.name as classname,a.filepath,a.rcount  FROM ((T_subject as a  left join t_classsub as b on a.topbh=b.bh)   left join t_class as c on b.topbh=c.bh)   where a.show=1 and (a.name like '%" + keyText + "%' or dbname like '%" + keyText + "%') order by c.bh,b.bh,a.bh";
            mytool.select(mytool.Return_Conn(), SQL, DataGrid1);
            mytool.Dispose();
        }

        protected void Button2_Click(object sender, System.EventArgs e)
        {
            Load_Data();
        }

        protected void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {

            // The page index is set first so the rebind shows the requested page.
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            Load_Data(); 

        }

        protected void Button1_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("T_Class/List.aspx");
        }

        protected void Button3_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("T_ClassSub/List.aspx");
        }

        protected void Button4_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("T_subject/List.aspx");
        }

        protected void Button5_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("BatchCreateDB.aspx");
        }

        protected void Button6_Click(object sender, System.EventArgs e)
        {
            // The drop-down is only a holder for the seven question table names scanned below; it
            // is never shown.
            DropDownList list=new DropDownList();
            list.Items.Add("question_single");
            list.Items.Add("question_TrueFalse");
            list.Items.Add("question_cloze");
            list.Items.Add("question_fill");
            list.Items.Add("question_multi");
            list.Items.Add("question_Read");
            list.Items.Add("question_simple");
            DataSet mytable = new DataSet();
            _welriLio_Base.BLL.T_subject bllT_subject = new _welriLio_Base.BLL.T_subject();
            _welriLio_Base.Model.T_subject modelsubject = new _welriLio_Base.Model.T_subject();
            // A blank filter string is passed to GetList, which is expected to return every
            // subject.
            mytable = bllT_subject.GetList(" ");
            for (int i = 0; i < mytable.Tables[0].Rows.Count; i++)
            {   int  total=0;
                for (int j = 0; j < list.Items.Count; j++)
                {
                    DataSet ds1 = new DataSet();
                    ds1.Clear();
                    string db = mytable.Tables[0].Rows[i]["dbname"].ToString();
                    string t_subject_bh = mytable.Tables[0].Rows[i]["bh"].ToString();
                    Class_welriLio mytool = new Class_welriLio();
                    // Each table is addressed as the bracketed value from Return_dir for the
                    // subject's database followed by the table name, read over the default
                    // connection.
                    string strsql = " select * from  [" + mytool.Return_dir(db) + "]." + list.Items[j].Text.Trim();
                    ds1 = mytool.select(mytool.Return_Conn(), strsql);
                    mytool.Dispose();
                    total=total+ds1.Tables[0].Rows.Count;
                    for (int k = 0; k < ds1.Tables[0].Rows.Count; k++)
                    {
                        // The model is re-read before each update, so filepath changes from
                        // earlier rows are kept.
                        modelsubject = bllT_subject.GetModel(t_subject_bh);
                        string StuRead = myfun(ds1.Tables[0].Rows[k]["question"].ToString());
                        // "src=Uploads/" is 12 characters, so a match at index 100 gives
                        // Substring(116, 8): 8 characters starting 4 past the end of the marker.
                        int ssi = StuRead.IndexOf("src=Uploads/");
                        if (ssi >= 0)
                        {
                            string fpath = StuRead.Substring(ssi+16, 8);
                            // A folder is appended only if not already in the list,
                            // comma-separated after the first, so repeated references are stored
                            // once.
                            if (modelsubject.filepath.IndexOf(fpath) == -1)
                            {
                                if (modelsubject.filepath.Trim().ToString() == "")
                                { modelsubject.filepath = fpath; }
                                else
                                { modelsubject.filepath = modelsubject.filepath + "," + fpath; }
                            }
                        }
                        // Update runs once per question row, so RCount ends at the running total
                        // at the last table that had rows.
                        modelsubject.RCount=total;
                        bllT_subject.Update(modelsubject);
                    }
                }
            }
            Load_Data();
        }  
    }
}
