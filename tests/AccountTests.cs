/*
 * Drives the site's account pages end to end through Browser with xUnit: registration and login,
 * taken member numbers, batch registration, profile and password edits, recharge cards, messages,
 * an admin's member search, edit, export and delete, mass mail and the licence page. Each test
 * makes its own member numbers (NewBh or a random six-digit start), so tests can share
 * OnlineDB.asax without clashing on them. Pages are checked by their HTML and final URL, and
 * stored results by SQL run through Browser.Scalar against OnlineDB.asax. Register, Card and TopUp
 * set up state for later steps, and Register uses a Browser of its own so the caller's session is
 * left as it was.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class AccountTests
{
    /// <summary>
    /// Gives u plus the first 8 hex digits of a new GUID, e.g. u3f9a1c2e, which makes clashes
    /// between tests or runs that share the database unlikely.
    /// </summary>
    static string NewBh() { return "u" + Guid.NewGuid().ToString("N").Substring(0, 8); }

    /// <summary>The post-back name of the first grid row's link button in the given column (ctl00 = first column).</summary>
    static string RowLink(string html, string column)
    {
        // Regex.Match gives the first match in the page, so the link of the first row that has
        // one, e.g. DataGrid1$ctl02$ctl01 for column ctl01; with no match, Value is empty.
        return Regex.Match(html, "DataGrid1\\$ctl\\d+\\$" + column).Value;
    }

    static void Register(string bh, string pwd, string email = "")
    {
        Browser b = new Browser();
        b.Get("Reg.aspx");
        // Both password fields get the same value so the form accepts it, and the name 名 + bh is
        // what the mass mail test expects to see in its body.
        b.Post("Button2", "bh", bh, "pwd", pwd, "pwd2", pwd, "name", "名" + bh, "email", email);
        Assert.Contains("注册完成", b.Html);
    }

    [Fact]
    public void RegisterFromTheLoginPageThenLogInWithTheNewPassword()
    {
        Browser b = new Browser();
        b.Get("admin_login.aspx");
        Assert.Contains("href=\"Reg.aspx\"", b.Html);
        b.Get("Reg.aspx");
        Assert.Contains("注册新用户", b.Html);
        string bh = NewBh();
        b.Post("Button2", "bh", bh, "pwd", "p@ss1", "pwd2", "p@ss1", "name", "张三");
        Assert.Contains("window.location.replace('admin_login.aspx')", b.Html);
        // A new member starts with 10 points; the Browser.Scalar result is compared as text.
        Assert.Equal("10", Browser.Scalar("OnlineDB.asax", "select Integral from T_member where bh='" + bh + "'"));
        // The first 10 characters of endtime, read as text, must be today plus 30 days in
        // yyyy-MM-dd form.
        Assert.Equal(DateTime.Now.AddDays(30).ToString("yyyy-MM-dd"), Browser.Scalar("OnlineDB.asax", "select substr(endtime,1,10) from T_member where bh='" + bh + "'"));

        b = Browser.LoggedIn(bh, "p@ss1");
        Assert.EndsWith("/ExamStore.aspx", b.Url.AbsolutePath);

        // A password with an apostrophe logs in as it was registered.
        bh = NewBh();
        Register(bh, "it's");
        Assert.EndsWith("/ExamStore.aspx", Browser.LoggedIn(bh, "it's").Url.AbsolutePath);
    }

    [Fact]
    public void ATakenMemberNumberIsRefused()
    {
        Browser b = new Browser();
        b.Get("Reg.aspx");
        // Button1 only checks whether the number is free and adds no row.
        b.Post("Button1", "bh", "admin");
        Assert.Contains("已被占用", b.Html);
        b.Post("Button2", "bh", "admin", "pwd", "x", "pwd2", "x");
        Assert.Contains("账号admin已存在", b.Html);
        // Exactly one admin row after both tries shows that the refused registration wrote
        // nothing.
        Assert.Equal("1", Browser.Scalar("OnlineDB.asax", "select count(*) from T_member where bh='admin'"));

        // The batch registration page refuses a taken number with the same message.
        b.Get("manage/batchreg.aspx");
        b.Post("Button2", "bh", "admin", "pwd", "x", "pwd2", "x");
        Assert.Contains("账号admin已存在", b.Html);
    }

    [Fact]
    public void BatchRegisterCreatesNumberedAccountsThatLogIn()
    {
        // Random.Next(100000, 900000) gives 100000 to 899999, so start + 2 stays six digits; e.g.
        // 123456 gives 123456, 123457 and 123458.
        string start = new Random().Next(100000, 900000).ToString();
        Browser b = Browser.LoggedIn();
        b.Get("Reg_Select.aspx");
        b.Post("Button5");
        Assert.EndsWith("/manage/batchreg.aspx", b.Url.AbsolutePath);
        // UserCount 3 with the shared password batch asks for three consecutive numbers from
        // start.
        b.Post("Button2", "bh", start, "pwd", "batch", "pwd2", "batch", "UserCount", "3", "chb_name", "on");
        Assert.Contains("保存成功!", b.Html);
        Assert.Equal("3", Browser.Scalar("OnlineDB.asax", "select count(*) from T_member where bh in ('" + start + "','" + (int.Parse(start) + 1) + "','" + (int.Parse(start) + 2) + "') and popedom='用户'"));
        Assert.EndsWith("/ExamStore.aspx", Browser.LoggedIn((int.Parse(start) + 2).ToString(), "batch").Url.AbsolutePath);
    }

    [Fact]
    public void EditOwnProfileWithPhoto()
    {
        string bh = NewBh();
        Register(bh, "pw");
        Browser b = Browser.LoggedIn(bh, "pw");
        b.Get("Reg_Edit.aspx");
        Assert.Contains("value=\"" + bh + "\"", b.Html);
        // The four bytes are a JPEG start marker and end marker; the photo must be stored as bh +
        // .jpg whatever the uploaded file was called.
        b.PostFile("Button2", "photo", "me.jpg", new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 }, "name", "新名字", "Tel", "123");
        // || is SQLite text concatenation, so name, phone and photo come back as one string.
        Assert.Equal("新名字|123|" + bh + ".jpg", Browser.Scalar("OnlineDB.asax", "select Name||'|'||Tel||'|'||photo from T_member where bh='" + bh + "'"));
        Assert.True(File.Exists(Path.Combine(Browser.Web, "UpFile", "photo", bh + ".jpg")));
        Assert.Contains("UpFile/photo/" + bh + ".jpg", b.Html);

        // A file named .gif is refused with the JPG-only message.
        b.PostFile("Button2", "photo", "me.gif", new byte[] { 1 });
        Assert.Contains("照片类型只能是：JPG格式", b.Html);
    }

    [Fact]
    public void ChangePasswordThenLogInWithTheNewOne()
    {
        string bh = NewBh();
        Register(bh, "old");
        Browser b = Browser.LoggedIn(bh, "old");
        b.Get("Reg_Edit_Pwd.aspx");
        b.Post("Button2", "oldpwd", "wrong", "pwd", "new", "pwd2", "new");
        Assert.Contains("旧密码不对！", b.Html);
        b.Post("Button2", "oldpwd", "old", "pwd", "new", "pwd2", "new");
        Assert.Contains("密码修改成功!", b.Html);

        // After the change, the old password must fail with the login error text and the new one
        // must log in.
        Assert.Contains("账号或密码错误！", Browser.LoggedIn(bh, "old").Html);
        Assert.EndsWith("/ExamStore.aspx", Browser.LoggedIn(bh, "new").Url.AbsolutePath);
    }

    static void Card(string no, string type, int value)
    {
        // Inserts an unused card (Use 0) with a far-off expiry straight into T_Electron, so no
        // page is needed to create it.
        Browser.Query("OnlineDB.asax", "insert into T_Electron(chargetype,Electron,DayOrIntegral,EndTime,\"Use\") values('" + type + "','" + no + "'," + value + ",'2099-01-01 00:00:00',0)");
    }

    static string TopUp(Browser b, string card)
    {
        // The card number is posted back in the Electron field before Button1 submits the top-up;
        // callers do not use the returned page.
        b.Get("ChargeListSelf.aspx");
        b.PostBack("Electron", "Electron", card);
        return b.Post("Button1");
    }

    [Fact]
    public void TopUpWithRechargeCardsAndAUsedCardIsRefused()
    {
        // days is points with a 1 appended, e.g. 123456 and 1234561, so the two card numbers
        // always differ.
        string bh = NewBh(), points = new Random().Next(100000, 999999).ToString(), days = points + "1";
        Card(points, "增加积分", 50);
        Card(days, "延长使用期限", 100);
        Register(bh, "pw");
        Browser b = Browser.LoggedIn(bh, "pw");

        TopUp(b, points);
        Assert.Contains("保存成功!", b.Html);
        // The 10 points from registration plus the card's 50 give 60.
        Assert.Equal("60", Browser.Scalar("OnlineDB.asax", "select Integral from T_member where bh='" + bh + "'"));
        TopUp(b, days);
        Assert.Equal("VIP用户", Browser.Scalar("OnlineDB.asax", "select UserType from T_member where bh='" + bh + "'"));
        b.Get("ChargeListSelf.aspx");
        // The 30 days from registration plus the card's 100 put the end date 130 days ahead, shown
        // as yyyy/M/d.
        Assert.Contains(DateTime.Now.AddDays(130).ToString("yyyy/M/d"), b.Html);
        Assert.Contains(days, b.Html);

        // Reusing the points card is refused, and the points stay at 60.
        TopUp(b, points);
        Assert.Contains("充值卡已使用或充值卡已过期！", b.Html);
        Assert.Equal("60", Browser.Scalar("OnlineDB.asax", "select Integral from T_member where bh='" + bh + "'"));
    }

    [Fact]
    public void SendAMessageSeeItListedReplyAndDelete()
    {
        string bh = NewBh();
        Register(bh, "pw");
        Browser admin = Browser.LoggedIn();
        // The bh query string addresses the message to the new member.
        admin.Get("manage/message_select.aspx?bh=" + bh);
        admin.Post("Button1", "message", "你好，" + bh);
        Assert.Contains("你好，" + bh, admin.Html);
        // The admin's list marks only the admin's own messages read.
        Assert.Equal("未读", Browser.Scalar("OnlineDB.asax", "select mark from T_message where bh='" + bh + "'"));

        Browser member = Browser.LoggedIn(bh, "pw");
        member.Get("manage/message_select.aspx");
        Assert.Contains("你好，" + bh, member.Html);
        Assert.Contains("<select name=\"type\" disabled=\"disabled\"", member.Html);
        // Column ctl01 of the first row opens a reply addressed to admin.
        member.PostBack(RowLink(member.Html, "ctl01"));
        Assert.Contains("value=\"admin\"", member.Html);

        // Column ctl00 deletes the message, leaving none for this member.
        member.PostBack(RowLink(member.Html, "ctl00"));
        Assert.DoesNotContain("你好，" + bh, member.Html);
        Assert.Equal("0", Browser.Scalar("OnlineDB.asax", "select count(*) from T_message where bh='" + bh + "'"));

        // The type list is disabled for a member: a posted 系统消息 is ignored.
        member.Post("Button1", "bh", "admin", "message", "回信", "type", "系统消息");
        // The member's reply, found by its sender addren, is stored as 个人消息.
        Assert.Equal("个人消息", Browser.Scalar("OnlineDB.asax", "select type from T_message where addren='" + bh + "'"));
    }

    [Fact]
    public void AdminSearchesEditsExportsAndDeletesAMember()
    {
        string bh = NewBh();
        Register(bh, "pw");
        Browser b = Browser.LoggedIn();
        b.Get("Reg_Select.aspx");
        // Searching by key finds the new member and shows its password in the row.
        b.Post("Button1", "key", bh);
        Assert.Contains(bh, b.Html);
        Assert.Contains(">pw<", b.Html);
        b.PostBack(RowLink(b.Html, "ctl00"));
        Assert.Contains("/Reg_Use_Edit.aspx?id=", b.Url.PathAndQuery);
        b.Post("Button2", "name", "改名", "Integral", "77", "pwd", "pw2", "Mark", "有效");
        Assert.EndsWith("/Reg_Select.aspx", b.Url.AbsolutePath);
        // The cast makes Integral read 77 rather than 77.0 if it is stored as a real number.
        Assert.Equal("改名|77", Browser.Scalar("OnlineDB.asax", "select Name||'|'||cast(Integral as int) from T_member where bh='" + bh + "'"));
        Assert.EndsWith("/ExamStore.aspx", Browser.LoggedIn(bh, "pw2").Url.AbsolutePath);

        // Button4 exports the list as a plain table without __VIEWSTATE, not as a postback page.
        b.Post("Button4");
        Assert.Contains("<td>姓名</td>", b.Html);
        Assert.Contains("<td>改名</td>", b.Html);
        Assert.DoesNotContain("__VIEWSTATE", b.Html);

        b.Get("Reg_Select.aspx");
        // With no search, the test relies on the new member being the first row; column ctl01
        // deletes it.
        b.PostBack(RowLink(b.Html, "ctl01"));
        Assert.Contains("删除成功！", b.Html);
        Assert.Equal("0", Browser.Scalar("OnlineDB.asax", "select count(*) from T_member where bh='" + bh + "'"));
    }

    [Fact]
    public void MassMailReachesTheSinkWithPlaceholdersFilled()
    {
        string bh = NewBh();
        Register(bh, "secret", bh + "@example.com");
        Browser b = Browser.LoggedIn();
        b.Get("Reg_Select.aspx");
        // Button2 opens the mail settings. Button1 saves a subject and a body whose placeholders
        // [昵称], [账号] and [密码] are filled for each member with name, number and password, as the
        // last assertion shows.
        b.Post("Button2");
        b.Post("Button1", "subject", "通知", "body", "[昵称]，账号[账号]，密码[密码]", "cb1", "on", "cb_CreateEmailList", "on");
        Assert.Contains("设置成功!", b.Html);
        b.Get("Reg_Select.aspx");
        b.Post("Button3");
        // Sending takes several requests: sendemail.aspx is fetched up to 20 times until the done
        // text appears.
        for (int i = 0; i < 20 && !b.Html.Contains("邮件发送完毕"); i++) b.Get("sendemail.aspx");
        Assert.Contains("成功发送到：" + bh + "@example.com", b.Html);
        Assert.Contains(Browser.Mails(), m => m.Contains(bh + "@example.com") && m.Contains("名" + bh + "，账号" + bh + "，密码secret"));
    }

    [Fact]
    public void LicencePagesRefuseAWrongKey()
    {
        Browser b = new Browser();
        b.Get("zc.aspx");
        // The licence page shows a 32-digit hex value.
        Assert.Matches("value=\"[0-9A-F]{32}\"", b.Html);
        // A 20-character key is refused, and no UConfig.asax is written under manage.
        b.Post("Button1", "TextBox2", "0123456789ABCDEF0123");
        Assert.Contains("注册失败!", b.Html);
        Assert.False(File.Exists(Path.Combine(Browser.Web, "manage", "UConfig.asax")));
    }
}
