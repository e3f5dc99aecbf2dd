/*
 * Runs a typed SQL statement, or switches a named column to accept zero-length strings, against
 * one database picked from DropDownList2 or against every subject database in turn. Page_Load
 * builds the list once. Button1_Click picks the target database names and calls exec_db for each
 * one, and the string exec_db returns is what lands in msg.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using _welriLio;
using ADODB;
using ADOX; 

namespace _gallanex
{
    public class ExeSQL : _welriLio.MyBasePage
    {
        protected HtmlForm form1;
        protected RadioButtonList RBL1;
        protected DropDownList DropDownList2;
        protected CheckBox CheckBox1;
        protected DropDownList other;
        protected TextBox tablename;
        protected TextBox filedname;
        protected DropDownList ddsql;
        protected TextBox TextBox1;
        protected Label msg;
        protected Button Button1;
        protected DataGrid DataGrid1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                Class_welriLio cf = new Class_welriLio();

                string sql_txt = "SELECT '题库->'+a.name as name,dbname as bh   FROM T_subject as a  where a.show=1  order by a.bh";
                cf.combobox(cf.Return_Conn(), sql_txt, DropDownList2);

                cf.Dispose();

                // The two inserts fix the layout Button1_Click relies on: index 0 is a blank
                // entry, index 1 is the system database, and subject databases start at index 2.
                ListItem item = new ListItem();
                item.Text = "系统库";
                item.Value = "OnlineDB.asax";
                DropDownList2.Items.Insert(0, item); //在集合的指定索引处插入项

                DropDownList2.SelectedIndex = 0;
                DropDownList2.Items.Insert(0, " "); //在集合的指定索引处插入项

                DropDownList2.SelectedIndex = 0;

            }
        }
        protected string exec_db(string dbname)
        {
            string retn = "";
            Class_welriLio my07Soft = new Class_welriLio();

            // Query mode hands the statement and DataGrid1 to the select method and leaves retn
            // empty, which clears msg.
            if (RBL1.SelectedIndex == 1)  //查询
                my07Soft.select(my07Soft.Return_Conn(dbname), TextBox1.Text.Trim(), DataGrid1);

            if (RBL1.SelectedIndex == 0)  //其他
            {
                //允许空文本字段
                if (other.SelectedValue == "允许空字符串")
                {

                    ADOX.Catalog cat = new Catalog();
                    ADODB.Connection conn = new Connection();
                    conn.Open(my07Soft.Return_Conn(dbname), null, null, -1);
                    cat.ActiveConnection = conn;

                    // The table and column are looked up by the names typed in tablename and
                    // filedname, and an unknown name throws from the ADOX collection indexer.
                    cat.Tables[tablename.Text.Trim()].Columns[filedname.Text.Trim()].Properties["Jet OLEDB:Allow Zero Length"].Value = true;
                    conn.Close();
                    retn = other.SelectedValue.ToString() + " 修改成功！";
                }


                // Runs whenever the box holds text, even after the column change above, and its
                // result then replaces that change's message.
                if (TextBox1.Text.Trim() != "") //自己的
                {

                    retn = my07Soft.Execsql(my07Soft.Return_Conn(dbname), TextBox1.Text.Trim());

                }


            }

            my07Soft.Dispose();
            return retn;

        }
        protected void Button1_Click(object sender, EventArgs e)
        {

            string dbname = "";
            if (CheckBox1.Checked)
            {

                // Starting at 2 skips the blank and system entries. msg is overwritten on each
                // pass, so only the last database's result stays visible.
                for (int i = 2; i < DropDownList2.Items.Count; i++)
                {

                    dbname = DropDownList2.Items[i].Value;
                    msg.Text = exec_db(dbname);

                }

            }

            else
            {
                dbname = DropDownList2.SelectedValue.Trim();
                if (dbname != "")
                    msg.Text = exec_db(dbname);
            }
        }
        protected void DropDownList3_SelectedIndexChanged(object sender, EventArgs e)
        {
            TextBox1.Text = ddsql.SelectedValue.ToString();
        }


    }
}
