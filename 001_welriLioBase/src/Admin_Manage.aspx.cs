/*
 * Serves an admin page for news articles and their categories. On first load it fills three
 * dropdowns from T_NewsType and T_News and puts the logged-in admin name in the publisher box. On
 * every request it sets both rich-text editors to the Pics folder. Button handlers insert an
 * article, delete an article, add or delete a category, and replace an article's content, while
 * the article dropdown loads the chosen article's content into the edit editor. Each writing
 * handler answers with an alert script that reloads the page, so the next non-postback load
 * rebuilds the dropdowns from the database.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Data.OleDb;

using _welriLio;//引入命名空间

public class Admin_Manage : _welriLio.MyBasePage
{
    protected Label msg;
    protected DropDownList DropDownList1;
    protected TextBox TextBox1;
    protected TextBox TextBox2;
    /// <summary>
    /// Despite its name this is a rich-text editor; Button1 takes the new article's body from it.
    /// </summary>
    protected CuteEditor.Editor TextBox3;
    protected Button Button1;
    protected Button Button2;
    protected DropDownList DropDownList2;
    /// <summary>
    /// Holds the body of the article picked in DropDownList2; its change handler fills it and
    /// Button6 saves it.
    /// </summary>
    protected CuteEditor.Editor Editor1;
    protected Button Button6;
    protected Button Button3;
    protected TextBox TextBox4;
    protected Button Button5;
    protected DropDownList DropDownList3;
    protected Button Button4;

    //文章管理
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            _welriLio.Class_welriLio file=new _welriLio.Class_welriLio();
            // DropDownList1 and DropDownList3 both list categories by type_sort; the first sets
            // the category of a new article, the third picks one to delete.
            file.combobox(file.Return_Conn(), "select  type_id as bh,type_name as name  from T_NewsType order by type_sort asc" , DropDownList1);
            // Titles are cut to 22 characters and followed by '...(' plus the publish time and
            // ')', newest first; a 30-character title shows only its first 22 characters.
            file.combobox(file.Return_Conn(), "select  title_id as bh,left(title_name,22)+'...('+cstr(publishtime)+')' as name  from T_News order by publishtime desc", DropDownList2);
            // The blank first entry means no article is picked at first; its value " " fails
            // int.TryParse in SqlId, so it becomes NULL.
            DropDownList2.Items.Insert(0, " ");
            file.combobox(file.Return_Conn(), "select  type_id as bh,type_name as name  from T_NewsType order by type_sort asc", DropDownList3);
            file.Dispose();
            // Reads the session name that the login page sets; it is filled only on the first
            // load, so a postback keeps whatever the user typed.
            TextBox2.Text = Session["admin_name"].ToString();

        }

        // Runs on every request, postback or not, so both editors get the Pics folder setting
        // before any button handler uses them.
        _welriLio.Class_welriLio fileMetar = new _welriLio.Class_welriLio();
        fileMetar.SetUserFolder(TextBox3, "Pics");
        fileMetar.SetUserFolder(Editor1, "Pics");
        fileMetar.Dispose();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        //text article
        string contents=TextBox3.Text ;
        _welriLio.Class_welriLio file = new _welriLio.Class_welriLio();
        OleDbConnection myconn = new OleDbConnection(file.Return_Conn());
        myconn.Open();
        // OleDb binds parameters by position, so the Add calls below must follow the placeholder
        // order; now() stamps the time on the database side.
        string strsql = "insert into T_News(type_id,title_name,content,publishtime,publisher) values (@type_id,@title_name,@content,now(),@publisher)";
         OleDbCommand mycmd = new OleDbCommand(strsql, myconn);
         mycmd.Parameters.Add("@type_id", OleDbType.Integer);
         // SelectedValue is a string; the provider converts it to Integer when the command
         // executes.
         mycmd.Parameters["@type_id"].Value = DropDownList1.SelectedValue;
         mycmd.Parameters.Add("@title_name", OleDbType.VarChar, 100);
         mycmd.Parameters["@title_name"].Value = TextBox1.Text;
         mycmd.Parameters.Add("@content", OleDbType.LongVarChar);
         mycmd.Parameters["@content"].Value = contents;
         mycmd.Parameters.Add("@publisher", OleDbType.VarChar, 50);
         mycmd.Parameters["@publisher"].Value = TextBox2.Text;
         try
         {
             mycmd.ExecuteNonQuery();
             // location.replace reloads the page without adding a history entry.
             Response.Write("<script>alert('添加成功！');location.replace('Admin_Manage.aspx')</script>");
         }
         catch (Exception ee)
         {
             // Only the message is shown; the page stays as posted.
             msg.Text = ee.Message.ToString();
         }
         finally
         {
             mycmd.Dispose();
             file.Dispose();
             myconn.Dispose();
         }
    }
    /// <summary>
    /// Turns a dropdown value into an SQL integer literal for string-built statements: "42" gives
    /// 42, while a blank or non-numeric value such as " " gives NULL, and a comparison with NULL
    /// matches no row.
    /// </summary>
    private static string SqlId(string value)
    {
        int id;
        return int.TryParse(value, out id) ? id.ToString(System.Globalization.CultureInfo.InvariantCulture) : "NULL";
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        _welriLio.Class_welriLio file = new _welriLio.Class_welriLio ();
        string strsql="delete from T_News where title_id="+SqlId(DropDownList2.SelectedValue);
        file.Execsql(file.Return_Conn(),strsql); 
         try
         {
             Response.Write("<script>alert('删除成功！');self.location.href='Admin_Manage.aspx'</script>");
         }
         catch (Exception ee)
         {
             msg.Text = ee.Message.ToString();
         }
         finally
         {
             file.Dispose();
         }      

    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        //增加文章类别
        _welriLio.Class_welriLio file = new _welriLio.Class_welriLio();
        OleDbConnection myconn = new OleDbConnection(file.Return_Conn());
        myconn.Open();
        // Only Type_name is set; other columns such as type_sort get whatever the table supplies.
        string strsql = "insert into T_NewsType(Type_name) values(@Type_name)";
        OleDbCommand mycmd = new OleDbCommand(strsql, myconn);
        mycmd.Parameters.Add("@Type_name", OleDbType.VarChar, 50);
        mycmd.Parameters["@Type_name"].Value = TextBox4.Text;
        try
        {
            mycmd.ExecuteNonQuery();
            Response.Write("<script>alert('添加成功！');location.replace('Admin_Manage.aspx')</script>");
        }
        catch (Exception ee)
        {
            msg.Text = ee.Message.ToString();
        }
        finally
        {
            mycmd.Dispose();
            file.Dispose();
            myconn.Dispose();
        }
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        _welriLio.Class_welriLio file = new _welriLio.Class_welriLio();
        string strsql = "delete from T_NewsType where type_id=" + SqlId(DropDownList3.SelectedValue);
        file.Execsql(file.Return_Conn(), strsql);
        try
        {
            Response.Write("<script>alert('删除成功！');location.replace('Admin_Manage.aspx')</script>");
        }
        catch (Exception ee)
        {
            msg.Text = ee.Message.ToString();
        }
        finally
        {
            file.Dispose();
        }
    }
    protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
    {
        _welriLio.Class_welriLio file = new _welriLio.Class_welriLio();
        // SearchID returns the content for the picked title_id; with the blank item picked, SqlId
        // yields NULL and no row matches.
        Editor1.Text = file.SearchID(file.Return_Conn(), "select content from T_News where title_id=" + SqlId(DropDownList2.SelectedValue));
        try
        {

        }
        catch (Exception)
        {
        }
        finally
        {
            file.Dispose();
        }
    }
    protected void Button6_Click(object sender, EventArgs e)
    {
        //更新文章
        _welriLio.Class_welriLio file = new _welriLio.Class_welriLio();
        OleDbConnection myconn = new OleDbConnection(file.Return_Conn());
        myconn.Open();
        // The placeholders are positional, so @content is added before @title_id to match the SQL
        // order.
        string strsql = "update t_news set content=@content where title_id=@title_id";
        OleDbCommand mycmd = new OleDbCommand(strsql, myconn);
        mycmd.Parameters.Add("@content", OleDbType.LongVarChar);
        mycmd.Parameters["@content"].Value = Editor1.Text;
        mycmd.Parameters.Add("@title_id", OleDbType.Integer);
        // Updates only the article currently picked in DropDownList2, with the editor text its
        // change handler loaded and the admin may have edited.
        mycmd.Parameters["@title_id"].Value = DropDownList2.SelectedValue;
        try
        {
            mycmd.ExecuteNonQuery();
            Response.Write("<script>alert('修改成功！');location.replace('Admin_Manage.aspx')</script>");
        }
        catch (Exception ee)
        {
            msg.Text = ee.Message.ToString();
        }
        finally
        {
            mycmd.Dispose();
            file.Dispose();
            myconn.Dispose();
        }
    }
}
