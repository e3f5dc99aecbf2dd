/*
 * Drives the started exam site end to end. Each test seeds rows straight into its databases with
 * Browser.Query, then requests pages as a member, the default login or an anonymous visitor, and
 * checks the returned HTML or the static files the pages write. Exam builds the shared data: one
 * question of each kind in KM0001.asax and a T_Score row in OnlineDB.asax. The databases outlive
 * each test, so every test uses member names of its own.
 */
using System.IO;
using Xunit;
using _welriLio;

public class PastExamTests
{
    /// <summary>
    /// One instance serves Encrypt and both list packers for every test.
    /// </summary>
    static readonly Class_welriLio cs = new Class_welriLio();

    // Runs an insert or update with ? parameters in a database of the started site; returns the
    // table's max(id).
    static string Exec(string db, string table, string sql, params object[] values)
    {
        // max(id) is taken as the new row's id, which holds only while no other insert into that
        // table comes between the two calls; callers that run an update ignore the result.
        Browser.Query(db, sql, values);
        return Browser.Scalar(db, "select max(id) from " + table);
    }

    // A member, and a T_Score row for them packed as Result.aspx packs it: a true/false question
    // answered wrong, a multiple choice answered "A,C", two short answers.
    static string Exam(string member, out string[] simple)
    {
        Browser.AddMember(member);
        // The question text is the only ? value and is passed encrypted; every other column is a
        // literal, and check is bracketed because it is an SQL keyword.
        string tf = Exec("KM0001.asax", "question_TrueFalse", "insert into question_TrueFalse(question,answer,reason,[check],score) values(?,'Y','地球是行星','已审核',2)", cs.Encrypt("地球绕太阳转", "CHANGEME"));
        string multi = Exec("KM0001.asax", "question_multi", "insert into question_multi(question,a,b,c,d,e,f,answer,reason,[check],score) values(?,'一','二','三','四','','','A|B','','已审核',3)", cs.Encrypt("哪些是数字", "CHANGEME"));
        simple = new[] {
            Exec("KM0001.asax", "question_simple", "insert into question_simple(question,answer,reason,[check],score) values(?,'是一种语言','','已审核',5)", cs.Encrypt("简述汉语", "CHANGEME")),
            Exec("KM0001.asax", "question_simple", "insert into question_simple(question,answer,reason,[check],score) values(?,'是一种文字','','已审核',5)", cs.Encrypt("简述汉字", "CHANGEME")) };
        // Each id list pairs by position with its answer list: N against the correct Y, "A,C"
        // against A|B, and two replies for the two short questions. examcount 4 counts 1+1+2
        // questions and testcount 15 sums their scores 2+3+5+5.
        return Exec("OnlineDB.asax", "T_Score", "insert into T_Score(bh,dbname,score,examcount,testcount,truefalse_id,truefalse_user,multi_id,multi_user,simple_id,simple_user,paperbh,papername) values(?,'KM0001.asax',0,4,15,?,?,?,?,?,?,'','')",
            member, cs.ListToString(new[] { tf }), cs.ListToString(new[] { "N" }), cs.ListToString(new[] { multi }), cs.ListToString2(new[] { "A,C" }),
            cs.ListToString(simple), cs.ListToString2(new[] { "我的回答一", "我的回答二" }));
    }

    [Fact]
    public void MyScoreListsTheExamAndViewResultShowsTheAnswers()
    {
        string[] simple;
        string id = Exam("u1101", out simple);
        Browser b = Browser.LoggedIn("u1101", "admin");
        b.Get("my_score.aspx");
        // The member's row links to loadMyExamPage by the T_Score id, which then lands on
        // ViewResult.aspx.
        Assert.Contains("<td>示例科目</td><td><a href=\"loadMyExamPage.aspx?id=" + id + "\"", b.Html);
        b.Get("loadMyExamPage.aspx?id=" + id);
        Assert.EndsWith("/ViewResult.aspx", b.Url.AbsolutePath);
        Assert.Contains("地球绕太阳转", b.Html);
        Assert.Contains("正确答案：Y&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;你的答案：N", b.Html);
        Assert.Contains("正确答案：A|B&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;你的答案：A,C", b.Html);
        Assert.Contains(">我的回答二</textarea>", b.Html);
        // The dialog for the second short answer is addressed by its question id, the subject
        // database and the member.
        Assert.Contains("ShowDialog(" + simple[1] + ",'simple','KM0001.asax','u1101')", b.Html);
        // Viewing the result also writes a page under html_Db named after the member.
        Assert.Contains("简述汉字", File.ReadAllText(Path.Combine(Browser.Web, "html_Db", "u1101.htm")));

        // Another member does not get this member's exam.
        Browser.AddMember("u1111");
        // The same id requested by another member must not show this exam's question.
        b = Browser.LoggedIn("u1111", "admin");
        b.Get("loadMyExamPage.aspx?id=" + id);
        Assert.DoesNotContain("地球绕太阳转", b.Html);
    }

    [Fact]
    public void MyScoreHidesScoresFromMembersWhereExam0025Says()
    {
        string[] simple;
        Exam("u1102", out simple);
        Exam("u1112", out simple);
        // The member logs in before EXAM0025 changes, so the page must read the setting when it is
        // requested.
        Browser b = Browser.LoggedIn("u1102", "admin");
        Exec("KM0001.asax", "T_SysSet", "update T_SysSet set rl='0' where bh='EXAM0025'");
        try
        {
            b.Get("my_score.aspx");
            Assert.Contains("<td>u1102</td>", b.Html);
            Assert.Contains("<td>不显示</td><td>不显示</td><td>不显示</td>", b.Html);
            Assert.DoesNotContain("u1112", b.Html);
            // The default login sees the other member's row and no hidden scores.
            b = Browser.LoggedIn();
            b.Get("my_score.aspx");
            Assert.Contains("<td>u1112</td>", b.Html);
            Assert.DoesNotContain("不显示", b.Html);
            // Button3's response still lists the scores but holds no form.
            b.Post("Button3");
            Assert.Contains("<td>u1112</td>", b.Html);
            Assert.DoesNotContain("<form", b.Html);
        }
        finally
        {
            // The setting sits in a shared database, so it is put back even when an assertion
            // fails.
            Exec("KM0001.asax", "T_SysSet", "update T_SysSet set rl='1' where bh='EXAM0025'");
        }
    }

    [Fact]
    public void TeacherMarksTheShortAnswers()
    {
        string[] simple;
        string id = Exam("u1103", out simple);
        Browser b = Browser.LoggedIn();
        b.Get("Tercher_List.aspx");
        Assert.Contains("TK_simple_ok.aspx?id=" + id, b.Html);
        b.Get("TK_simple_ok.aspx?id=" + id);
        Assert.Contains("简述汉语", b.Html);
        Assert.Contains(">我的回答一</textarea>", b.Html);
        // Marks of 4 and 2.5 for the two short answers sum to the 6.5 stored in score_simple.
        b.Post("Button1", "SimpleScore0", "4", "SimpleScore1", "2.5");
        Assert.Contains("阅卷完成", b.Html);
        Assert.Equal("6.5", Browser.Scalar("OnlineDB.asax", "select score_simple from T_Score where id=" + id));
    }

    [Fact]
    public void PortalShowsExamInformationAndWritesItsStaticCopy()
    {
        string info = Exec("KM0001.asax", "T_TestInfo", "insert into T_TestInfo(infoid,title,content,[check]) values(1,'期末考试通知','六月一日上午九点','已审核')");
        Browser b = new Browser();
        b.Get("ExamInFoList.aspx");
        // The notice shows only after ListBox1 posts back with CL002 picked.
        b.PostBack("ListBox1", "ListBox1", "CL002");
        // The link is matched in its HTML-encoded form and unescaped before it is requested.
        string link = "ExamInFoShow.aspx?id=" + info + "&amp;read_dbname=KM0001.asax";
        Assert.Contains(link, b.Html);
        Assert.Contains("期末考试通知", b.Html);

        b = Browser.LoggedIn();
        b.Get(link.Replace("&amp;", "&"));
        Assert.Contains("六月一日上午九点", b.Html);
        // Showing the notice writes a static copy named from the database name, with "." made "_",
        // and the info id.
        Assert.Contains("六月一日上午九点", File.ReadAllText(Path.Combine(Browser.Web, "Html_InFo", "KM0001_asax_" + info + ".html")));
    }

    [Fact]
    public void TeacherIsListedAndTheirProfileOpens()
    {
        // The teacher row copies admin's Pwd; the angle brackets in About check that the profile
        // encodes them.
        Exec("OnlineDB.asax", "T_member", "insert into T_member(id,Bh,Pwd,Name,UserType,Class,popedom,About) select 1104,'t1104',Pwd,'李老师','名人名师','','用户','语文特级教师，也教<C++>' from T_member where Bh='admin'");
        Browser b = new Browser();
        b.Get("ExamInFoList.aspx?classmax=CL002&classmin=SUB002");
        Assert.Contains("ExamShowinfo.aspx?bh=t1104", b.Html);
        b.Get("ExamShowinfo.aspx?bh=t1104");
        Assert.Contains("语文特级教师，也教&lt;C++&gt;", b.Html);
        b.Post("Button1");
        Assert.Contains("manage/message_select.aspx?bh=t1104", b.Html);
    }
}
