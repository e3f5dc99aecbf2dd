/*
 * Drives admin login through Browser. A good login lands on the ExamStore.aspx frameset, whose
 * left_top.aspx menu shows the account and the parameter page link. A wrong password shows the
 * error message, and guarded pages redirect to the login page with a return url.
 */
using Xunit;

public class LoginTests
{
    [Fact]
    public void AdminLogsInToTheFramesetAndSeesTheMenu()
    {
        Browser b = Browser.LoggedIn();
        Assert.EndsWith("/ExamStore.aspx", b.Url.AbsolutePath);
        Assert.Contains("left_top.aspx", b.Html);
        b.Get("left_top.aspx");
        Assert.Contains("账号：admin", b.Html);
        Assert.Contains("manage/Manage_parameter.aspx", b.Html);
    }

    [Fact]
    public void WrongPasswordGuardAndQuit()
    {
        Browser b = Browser.LoggedIn("admin", "wrong");
        Assert.Contains("账号或密码错误！", b.Html);

        b.Get("left_top.aspx");
        Assert.Contains("/admin_login.aspx?url=", b.Url.PathAndQuery);
        // Button3 submits the login form on the redirected page; a success returns to the page
        // named in url, and quit.aspx ends the session again.
        b.Post("Button3", "TextBox1", "admin", "TextBox2", "admin");
        Assert.EndsWith("/left_top.aspx", b.Url.AbsolutePath);

        b = Browser.LoggedIn();
        b.Get("manage/quit.aspx");
        b.Get("left_top.aspx");
        Assert.EndsWith("/admin_login.aspx", b.Url.AbsolutePath);
    }
}
