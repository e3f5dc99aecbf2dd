/*
 * End-to-end checks of the admin pages, each driving the running site through a logged-in Browser
 * and then confirming the effect in another page's HTML or directly in the SQLite databases under
 * the site's db folder. Grid actions follow one pattern: load a manage page, post a listing or
 * search button, tick a row with Tick, then post the action button. Several tests first assert
 * that the reply is a script naming the next page, then fetch that page themselves. Tests change
 * shared site data such as settings, menus and subject databases, and some leave it changed for
 * later tests.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

public class AdminTests
{
    /// <summary>The name of the chkid box in the grid row that holds the text as a cell.</summary>
    static string Tick(Browser b, string cell)
    {
        // Splits the page at each table-row start and takes the first piece whose text holds the
        // cell exactly between tag brackets, so SET00001 matches <td>SET00001</td> but not a
        // longer value; First throws when no row has it, which ends the test there.
        string row = Regex.Split(b.Html, "<tr").First(r => r.Contains(">" + cell + "<"));
        // Returns the name ending in chkid, or an empty string when the row has no such box.
        return Regex.Match(row, "name=\"([^\"]*chkid)\"").Groups[1].Value;
    }

    [Fact]
    public void SettingChangedInManageParameterIsReadByTheLoginPage()
    {
        Browser b = Browser.LoggedIn();
        b.Get("manage/Manage_parameter.aspx");
        // The key is posted with Button2 before ticking, so Tick reads the row in the page
        // returned for that key.
        b.Post("Button2", "key", "SET00001");
        b.Post("Button3", Tick(b, "SET00001"), "on");
        // Button3 replies with a script naming the edit page for the ticked id rather than
        // redirecting, so the test checks that text and then fetches the page itself.
        Assert.Contains("'T_SysSet/Modify.aspx?id=SET00001'", b.Html);
        b.Get("T_SysSet/Modify.aspx?id=SET00001");
        b.Post("btnAdd", "txtrl", "0");
        // A fresh Browser has no cookies, so it reads the login page as an anonymous visitor.
        Assert.DoesNotContain("注册新用户", new Browser().Get("admin_login.aspx"));
        // Resolved against the current Url, which must still lie in T_SysSet for this to reach the
        // same edit page.
        b.Get("Modify.aspx?id=SET00001");
        b.Post("btnAdd", "txtrl", "1");
        Assert.Contains("注册新用户", new Browser().Get("admin_login.aspx"));
    }

    [Fact]
    public void MenuRowAddedInManageFunctionShowsInLeftTopUntilDeleted()
    {
        Browser b = Browser.LoggedIn();
        b.Get("manage/Manage_function.aspx");
        b.Post("Button1");
        Assert.Contains("'T_menu/Add.aspx'", b.Html);
        b.Get("T_menu/Add.aspx");
        b.Post("btnAdd", "txttarget", "main", "txtShowSort", "99", "txtEnglish", "sys_test", "txtChinese", "测试菜单",
            "txtLevel", "2", "txtTopLevel", "system", "txtFilename", "help/help.aspx", "txtUse", "超级管理员");
        // ../../ climbs from the T_menu page's folder to the site root, where left_top.aspx
        // renders the menu.
        Assert.Contains("help/help.aspx target='main'>测试菜单</A>", b.Get("../../left_top.aspx"));

        b.Get("manage/Manage_function.aspx");
        b.Post("Button2", "key", "测试菜单");
        b.Post("Button4", Tick(b, "sys_test"), "on");
        // After the grid post Url is under manage, so one level up reaches left_top.aspx.
        Assert.DoesNotContain("测试菜单", b.Get("../left_top.aspx"));
    }

    [Fact]
    public void SubjectAddedGetsItsDatabaseIsRecountedInDbmanageAndDeletedWithIt()
    {
        Browser b = Browser.LoggedIn();
        b.Get("manage/dbmanage.aspx");
        // Button4 lists the subjects; Button1 then replies with a script naming Add.aspx.
        b.Post("Button4");
        b.Post("Button1");
        Assert.Contains("'Add.aspx'", b.Html);
        b.Get("Add.aspx");
        // The add form proposes the next subject number in txtbh; KM followed by four digits is
        // taken from that input tag so the test knows which database file to expect.
        string bh = Regex.Match(Regex.Match(b.Html, "<input[^>]*\"txtbh\"[^>]*>").Value, "KM\\d{4}").Value;
        b.Post("btnAdd", "txtname", "测试科目", "txttopbh", "SUB002");
        // Each subject's database is the file named by its number with the .asax extension under
        // db in the site folder.
        string file = Path.Combine(Browser.Web, "db", bh + ".asax");
        Assert.True(File.Exists(file));
        // The database name of an existing subject is refused, and its database kept.
        string questions = Browser.Scalar("KM0001.asax", "select count(*) from question_single");
        b.Get("Add.aspx");
        b.Post("btnAdd", "txtname", "重名科目", "txttopbh", "SUB002", "txtdbname", "KM0001.asax");
        Assert.Contains("dbname已存在", b.Html);
        // Scalar gives null when the query finds no row, so this proves no subject row was
        // written.
        Assert.Null(Browser.Scalar("OnlineDB.asax", "select bh from T_subject where name='重名科目'"));
        Assert.Equal(questions, Browser.Scalar("KM0001.asax", "select count(*) from question_single"));

        _welriLio.Class_welriLio cs = new _welriLio.Class_welriLio();
        // One question in each of two tables, written straight into the new database, gives the
        // recount a known total of 2.
        Browser.Query(bh + ".asax", "insert into question_single(question) values(?)", cs.Encrypt("一", "CHANGEME"));
        Browser.Query(bh + ".asax", "insert into question_multi(question) values(?)", cs.Encrypt("二", "CHANGEME"));
        b.Get("../dbmanage.aspx");
        Assert.Contains("<td>测试科目</td>", b.Html);
        b.Post("Button6");
        // Whitespace is stripped first; the count is the sixth cell after the one ending in the
        // database file name, and it must equal the two inserted rows.
        Assert.Matches(bh + ".asax</td>(<td>[^<]*</td>){5}<td>2</td>", Regex.Replace(b.Html, "\\s", ""));

        b.Post("Button4");
        // Tick finds the row by subject number; deleting it must remove both the database file and
        // the T_subject row.
        b.Post("Button3", Tick(b, bh), "on");
        Assert.False(File.Exists(file));
        Assert.Null(Browser.Scalar("OnlineDB.asax", "select bh from T_subject where bh='" + bh + "'"));

        b.Get("../BatchCreateDB.aspx");
        // The range 98 to 99 is checked only by the file for its upper bound.
        b.Post("Button1", "start", "98", "end", "99");
        Assert.True(File.Exists(Path.Combine(Browser.Web, "db", "KM0099.asax")));
    }

    [Fact]
    public void SelectBHPickerFillsTheCallersFieldsOnlyWhenARowIsChosen()
    {
        // Seeds a class row so the picker lists CL951.
        Browser.Query("OnlineDB.asax", "insert into T_Class (bh, name) values ('CL951', '理工类')");
        Browser b = Browser.LoggedIn();
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        // Each stage of the dialog is saved as HTML: the caller page, the picker's reply after
        // cancel, and its reply after choosing the CL951 row.
        File.WriteAllText(Path.Combine(dir, "caller.html"), b.Get("manage/T_ClassSub/Add.aspx"));
        b.Get("../SelectBH.aspx?type=T_Class");
        File.WriteAllText(Path.Combine(dir, "closed.html"), b.Post("btnCancel"));
        b.Get("SelectBH.aspx?type=T_Class");
        // Takes the postback target of the 选择 link in the row whose next cell is CL951; the target
        // is HTML-encoded, with &#39; around it.
        File.WriteAllText(Path.Combine(dir, "chosen.html"), b.PostBack(Regex.Match(b.Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">选择</a></td><td>CL951<").Groups[1].Value));

        // The saved pages go to dialogs.js under node, run from the test output folder, with
        // btnOpen as the opener button; the expected stdout is an empty line for cancel, then
        // CL951|理工类 for the choice.
        ProcessStartInfo node = new ProcessStartInfo("node", "dialogs.js \"" + Browser.Web + "\" \"" + dir + "/caller.html\" btnOpen \"" + dir + "/closed.html\" \"" + dir + "/chosen.html\"")
        {
            UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
        };
        using (Process p = Process.Start(node))
            Assert.Equal("|\nCL951|理工类\n", p.StandardOutput.ReadToEnd());
        // Reached only when the assertion passes, so a failed run leaves its folder in the temp
        // directory.
        Directory.Delete(dir, true);
    }

    [Fact]
    public void ExeSqlRunsOnEverySubjectDatabase()
    {
        // A second subject database, copied from demo.asax, lets the test see the statement run
        // beyond the active one.
        Browser.AddSubject("KM0007", "第七科目");
        Browser b = Browser.LoggedIn();
        b.Get("ExeSQL.aspx");
        b.Post("Button1", "CheckBox1", "on", "TextBox1", "select bh,name from T_SysSet where bh='EXAM0001'");
        Assert.Contains("<td>EXAM0001</td><td>判断题数量</td>", b.Html);
        // RBL1 0 is posted along with the update; both databases are then read directly to confirm
        // the new value.
        b.Post("Button1", "RBL1", "0", "CheckBox1", "on", "TextBox1", "update T_SysSet set rl='6' where bh='EXAM0001'");
        Assert.Contains("影响 1 条记录", b.Html);
        Assert.Equal("6", Browser.Scalar("KM0001.asax", "select rl from T_SysSet where bh='EXAM0001'"));
        Assert.Equal("6", Browser.Scalar("KM0007.asax", "select rl from T_SysSet where bh='EXAM0001'"));
    }

    [Fact]
    public void ReportRunsTheChosenSql()
    {
        Browser b = Browser.LoggedIn();
        b.Get("manage/ReportManage.aspx");
        // The report SQL is the option value labelled 科目题量, HTML-decoded so that DropDownList1
        // posts the same text the page holds.
        string sql = HttpUtility.HtmlDecode(Regex.Match(b.Html, "value=\"([^\"]*)\">科目题量<").Groups[1].Value);
        b.Post("Button2", "DropDownList1", sql);
        Assert.Contains("报表名称：科目题量", b.Html);
        // KM0001 named 示例科目 is the seeded subject.
        Assert.Contains("<td>KM0001</td><td>示例科目</td>", b.Html);
    }

    [Fact]
    public void CreateHtmlWritesTheFetchedPage()
    {
        Browser b = Browser.LoggedIn();
        b.Get("manage/Create_Html.aspx");
        // The target and the changed field are both DropDownList1, imitating a choice in the
        // auto-posting list before Button1 generates the page.
        b.PostBack("DropDownList1", "DropDownList1", "../Html_InFo/help.html");
        b.Post("Button1");
        Assert.Contains("已经生成", b.Html);
        // Reads the written file straight from the site folder.
        Assert.Contains("使用帮助", File.ReadAllText(Path.Combine(Browser.Web, "Html_InFo", "help.html")));
    }

    [Fact]
    public void PayOptionOpensTheBillingServiceAndNoPointsFollow()
    {
        // One string joining the charge and integral row counts with the total points of all
        // members; SQLite's total() gives 0.0 rather than null on no rows, so the comparison holds
        // on empty tables.
        string ledger = "select (select count(*) from T_Charge)||'|'||(select count(*) from T_Integral)||'|'||(select total(Integral) from T_member)";
        string before = Browser.Scalar("OnlineDB.asax", ledger);
        // No login: the payment path is reached anonymously.
        Browser b = new Browser();
        b.Get("Help/Help_integral.aspx");
        b.Post("Button1");
        Assert.EndsWith("/pay.aspx", b.Url.AbsolutePath);
        b.Post("Button1");
        string url = Regex.Match(b.Html, "window.open \\('([^']*)'").Groups[1].Value;
        // The pay page only opens the billing page through window.open; the test fetches it and
        // checks that the ledger is unchanged.
        Assert.Equal("billing.html?service=alipay", url);
        b.Get(url);
        Assert.Equal(before, Browser.Scalar("OnlineDB.asax", ledger));
    }

    [Fact]
    public void LibraryExamplePageRendersItsControlsAndTheHandlerServesTheirBehaviours()
    {
        Browser b = new Browser();
        b.Get("SellafenExample.aspx");
        // The library tags appear in upper case as the page renders them.
        Assert.Contains("<SELLAFEN:COMBOBOX name=\"ComboBox1\"", b.Html);
        Assert.Contains("<SELLAFEN:INPUTFILE name=\"InputFile1\"", b.Html);
        // The file goes as multipart together with the combobox and date values, and the reply
        // must echo all three.
        b.PostFile("Button1", "InputFile1", "a.txt", Encoding.UTF8.GetBytes("x"), "ComboBox1", "数学", "DateControl1", "2024-01-02");
        Assert.Contains("已选：数学 2024-01-02 a.txt", b.Html);
        Assert.Contains("tagName=\"COMBOBOX\"", b.Get("Sellafen/combobox.ashx"));
        // Resolved against the Sellafen folder reached by the previous request.
        Assert.Contains("tagName=\"INPUTFILE\"", b.Get("InputFile.ashx"));
    }
}
