/*
 * Drives the web site end to end through Browser sessions and direct database queries. It checks
 * that admin actions on news, news types, guestbook entries, error reports and uploaded files show
 * up on the public pages and in the tables. Each test first sets up data, through page posts or
 * through Browser.Query and Browser.AddMember. It then acts as one or more sessions and reads rows
 * back with Browser.Scalar. Within a session the order of posts matters, because a menu button is
 * posted before the fields and button of the panel it opens.
 */
using System.Text.RegularExpressions;
using Xunit;

public class SupportTests
{
    /// <summary>
    /// Prefix of the posted names of controls in the content placeholder; for example Cph +
    /// "Button1" gives "ctl00$ContentPlaceHolder1$Button1".
    /// </summary>
    const string Cph = "ctl00$ContentPlaceHolder1$";

    [Fact]
    public void ArticleAddedInAdminManageShowsOnDefaultAndOpensInNews()
    {
        Browser b = Browser.LoggedIn();
        b.Get("Admin_Manage.aspx");
        // The menu post comes first; the add form posted next relies on the page state this post
        // leaves.
        b.Post("ctl00$Button1");
        b.Post(Cph + "Button1", Cph + "TextBox1", "开学通知", Cph + "TextBox3", "<p>九月一日开学</p>");
        Assert.Contains("添加成功", b.Html);

        b.Get("Default.aspx");
        // The new title_id is only known from the page, so the link is captured from the
        // single-quoted href next to the title just added instead of being built.
        Match link = Regex.Match(b.Html, "href='(News.aspx\\?title_id=\\d+)'>开学通知<");
        // Passing the page HTML as the message shows the whole page when the link is missing.
        Assert.True(link.Success, b.Html);
        b.Get(link.Groups[1].Value);
        Assert.Contains("<p>九月一日开学</p>", b.Html);
        Assert.Contains("网站公告", b.Html);
    }

    [Fact]
    public void EachVisitorPagesTheNewsListOnHisOwn()
    {
        // Eleven rows with ids 9001 to 9011 go straight into the table so the news list has enough
        // rows for a second page.
        for (int i = 1; i <= 11; i++)
            Browser.Query("OnlineDB.asax", "insert into T_News (title_id, type_id, title_name, content, publishtime) values (?, 1, ?, '', '2026-01-01')", 9000 + i, "通知" + i);
        Browser first = new Browser();
        first.Get("Default.aspx");
        // After Button2 the first session's Label4 reads 2, while a fresh session opened
        // afterwards still reads 1, so the page number must be kept per visitor and not shared.
        first.Post(Cph + "Button2");
        Assert.Contains("Label4\">2</span>", first.Html);
        Browser second = new Browser();
        second.Get("Default.aspx");
        Assert.Contains("Label4\">1</span>", second.Html);
    }

    [Fact]
    public void ArticleIsEditedThenDeletedAndATypeIsAddedThenDeleted()
    {
        Browser b = Browser.LoggedIn();
        b.Get("Admin_Manage.aspx");
        b.Post("ctl00$Button1");
        b.Post(Cph + "Button1", Cph + "TextBox1", "旧闻", Cph + "TextBox3", "初稿");
        // The id is read from the table so later steps can pick the article in DropDownList2 and
        // check its deletion by key.
        string id = Browser.Scalar("OnlineDB.asax", "select title_id from T_News where title_name='旧闻'");
        b.Get("Admin_Manage.aspx");
        b.Post("ctl00$Button3");
        // Selecting the article fires a postback that loads it; the textarea check proves the load
        // happened before the edit is saved.
        b.PostBack("ctl00$ContentPlaceHolder3$DropDownList2", "ctl00$ContentPlaceHolder3$DropDownList2", id);
        Assert.Contains(">初稿</textarea>", b.Html);
        b.Post("ctl00$ContentPlaceHolder3$Button6", "ctl00$ContentPlaceHolder3$Editor1", "定稿");
        b.Get("News.aspx?title_id=" + id);
        Assert.Contains("定稿", b.Html);
        b.Get("Admin_Manage.aspx");
        b.Post("ctl00$Button3");
        // The edit panel is reopened and the article reselected before Button3 deletes it; the
        // null scalar confirms the row is gone.
        b.PostBack("ctl00$ContentPlaceHolder3$DropDownList2", "ctl00$ContentPlaceHolder3$DropDownList2", id);
        b.Post("ctl00$ContentPlaceHolder3$Button3");
        Assert.Null(Browser.Scalar("OnlineDB.asax", "select title_id from T_News where title_id=" + id));

        b.Get("Admin_Manage.aspx");
        b.Post("ctl00$Button2");
        b.Post("ctl00$ContentPlaceHolder2$Button2", "ctl00$ContentPlaceHolder2$TextBox4", "考试通知");
        string type = Browser.Scalar("OnlineDB.asax", "select type_id from T_NewsType where type_name='考试通知'");
        Assert.NotNull(type);
        b.Get("Admin_Manage.aspx");
        b.Post("ctl00$Button4");
        // The type is deleted by posting its type_id as the DropDownList3 value.
        b.Post("ctl00$ContentPlaceHolder4$Button4", "ctl00$ContentPlaceHolder4$DropDownList3", type);
        Assert.Null(Browser.Scalar("OnlineDB.asax", "select type_id from T_NewsType where type_id=" + type));
    }

    [Fact]
    public void GuestbookEntryIsAnsweredAndTheAnswerShown()
    {
        // A fresh member posts the entry, so the answer is later checked from a non-admin session
        // that stays open throughout.
        Browser.AddMember("guest1");
        Browser u = Browser.LoggedIn("guest1", "admin");
        u.Get("Guest.aspx");
        u.Post("Button1", "title", "题库问题", "content", "判断题太少");
        Assert.EndsWith("/Guest.aspx", u.Url.AbsolutePath);
        Assert.Contains("判断题太少", u.Html);

        Browser a = Browser.LoggedIn();
        a.Get("Guest.aspx");
        // This control name addresses a control in the grid's first data row, which the test
        // expects to lead to Guest_reply.aspx.
        a.PostBack("DataGrid1$ctl02$ctl01");
        Assert.Contains("/Guest_reply.aspx?id=", a.Url.PathAndQuery);
        a.Post("Button1", "reply", "已增加");
        Assert.EndsWith("/Guest.aspx", a.Url.AbsolutePath);

        u.Get("Guest.aspx");
        Assert.Contains("已增加", u.Html);
    }

    [Fact]
    public void ErrorReportIsFiledAnsweredAndTheMemberGetsTheMessage()
    {
        // A checked true/false question is inserted with its text passed through Encrypt; its id,
        // taken as the table's max id, goes into the report URL.
        Browser.Query("KM0001.asax", "insert into question_TrueFalse(question,answer,[check]) values(?,'错','已审核')", new _welriLio.Class_welriLio().Encrypt("地球是平的", "CHANGEME"));
        string id = Browser.Scalar("KM0001.asax", "select max(id) from question_TrueFalse");
        Browser m = new Browser();
        // The report page gets the question id, question type, database file and member number
        // from the query string; stu1 is the member who later receives the reply.
        m.Get("PostError.aspx?id=" + id + "&type=truefalse&dbname=KM0001.asax&bh=stu1");
        m.Post("Button1", "TextBox1", "答案应为对");
        Assert.Contains("错误举报成功", m.Html);

        Browser a = Browser.LoggedIn();
        a.Get("Manage_Error.aspx");
        Assert.Contains("判断题", a.Html);
        Assert.Contains("答案应为对", a.Html);
        a.PostBack("DataGrid1$ctl02$ctl01");
        Assert.Contains("/Manage_Error_Reply.aspx?id=", a.Url.PathAndQuery);
        a.Post("Button1", "reply", "已改正，谢谢");
        Assert.EndsWith("/Manage_Error.aspx", a.Url.AbsolutePath);
        // Replying both marks the report checked in T_ErrorList and stores the reply as a system
        // message for stu1.
        Assert.Equal("已审核", Browser.Scalar("OnlineDB.asax", "select [check] from T_ErrorList where Msg='答案应为对'"));
        Assert.Equal("已改正，谢谢", Browser.Scalar("OnlineDB.asax", "select msg from T_message where bh='stu1' and type='系统消息'"));
    }

    [Fact]
    public void UploadedFileIsListedApprovedAndTheUploaderGetsPoints()
    {
        Browser.AddMember("up1");
        Browser u = Browser.LoggedIn("up1", "admin");
        u.Get("FastUp.aspx");
        // The pairs after the file bytes are extra form fields sent with the upload.
        u.PostFile("Button1", "File1", "notes.txt", System.Text.Encoding.UTF8.GetBytes("hello"), "From", "自编", "reason", "复习资料");
        Assert.Contains("上传成功", u.Html);
        string file = Browser.Scalar("OnlineDB.asax", "select filename from T_UpFile where addren='up1'");
        // The stored filename is checked under the site's UpFile folder, so the upload must both
        // record the row and write the file.
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Browser.Web, "UpFile", file)));

        Browser a = Browser.LoggedIn();
        a.Get("fastuplist.aspx");
        Assert.Contains(file, a.Html);
        // Ticking CheckBox1 in the same postback approves the first listed file; the uploader's
        // Integral then reads 5, where the returned-file test shows a new member at 0.
        a.PostBack("DataGrid1$ctl02$ctl01", "CheckBox1", "on");
        Assert.Contains("审核完成", a.Html);
        Assert.Equal("已审核", Browser.Scalar("OnlineDB.asax", "select [check] from T_UpFile where addren='up1'"));
        Assert.Equal("5", Browser.Scalar("OnlineDB.asax", "select Integral from T_member where Bh='up1'"));
    }

    [Fact]
    public void UploadRefusesOtherTypesAndAReturnedFileIsDeletedWithItsFile()
    {
        Browser.AddMember("up2");
        Browser u = Browser.LoggedIn("up2", "admin");
        u.Get("FastUp.aspx");
        // The .exe is refused with the file-type message; the row lookup below relies on only the
        // following .zip being recorded.
        u.PostFile("Button1", "File1", "run.exe", new byte[] { 1 });
        Assert.Contains("上传文件类型只能是", u.Html);
        u.PostFile("Button1", "File1", "old.zip", new byte[] { 1 });
        string file = Browser.Scalar("OnlineDB.asax", "select filename from T_UpFile where addren='up2'");

        Browser a = Browser.LoggedIn();
        a.Get("fastuplist.aspx");
        // In the file's row ctl02 returns it and ctl00 deletes it; returning sets the check column
        // and awards no points.
        a.PostBack("DataGrid1$ctl02$ctl02");
        Assert.Equal("审核退回", Browser.Scalar("OnlineDB.asax", "select [check] from T_UpFile where addren='up2'"));
        Assert.Equal("0", Browser.Scalar("OnlineDB.asax", "select Integral from T_member where Bh='up2'"));
        // The list is reloaded so the delete postback targets the grid as it now renders; deleting
        // removes both the row and the stored file.
        a.Get("fastuplist.aspx");
        a.PostBack("DataGrid1$ctl02$ctl00");
        Assert.Null(Browser.Scalar("OnlineDB.asax", "select id from T_UpFile where addren='up2'"));
        Assert.False(System.IO.File.Exists(System.IO.Path.Combine(Browser.Web, "UpFile", file)));
    }
}
