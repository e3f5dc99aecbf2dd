/*
 * Member and admin flows through paper management, exam settings and exam taking, seeding rows
 * directly in OnlineDB.asax and KM0001.asax and checking results both in pages and in those
 * tables. Member creates a new account through AddMember and logs it in, so each test uses its own
 * member number. Several tests rewrite T_SysSet rows that the exam pages read; only the cloze test
 * puts its setting back.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

public class ExamTests
{
    /// <summary>A member account, logged in.</summary>
    static Browser Member(string bh)
    {
        Browser.AddMember(bh);
        return Browser.LoggedIn(bh, "admin");
    }

    static string Integral(string bh)
    {
        // Points are returned as text, or null when the member is missing.
        return Browser.Scalar("OnlineDB.asax", "select Integral from T_member where bh='" + bh + "'");
    }

    [Fact]
    public void PaperIsAddedEditedGivenHeadingsAndApproved()
    {
        // Seeds paper 1 so that the new paper's bh can be shown to differ from it.
        Browser.Query("KM0001.asax", "insert into T_ExamClass (bh,name,[check]) values ('1','第一卷','未审核')");
        Browser m = Member("author1");
        m.Get("ExamPaperAdd.aspx");
        m.Post("Button1", "name", "期中试卷", "testcount", "100", "testtime", "90");
        Assert.EndsWith("/ExamPaperList.aspx", m.Url.AbsolutePath);
        Assert.Contains("期中试卷", m.Html);
        string id = Browser.Scalar("KM0001.asax", "select id from T_ExamClass where name='期中试卷'");
        // A paper a member adds is stored already approved.
        Assert.Equal("已审核", Browser.Scalar("KM0001.asax", "select [check] from T_ExamClass where id=" + id));
        // The first grid row's ctl02 control is the delete link, and since the paper is approved
        // the reply must refuse.
        m.PostBack(Regex.Match(m.Html, "(DataGrid1\\$ctl\\d+\\$ctl02)&#39;").Groups[1].Value);
        Assert.Contains("已审核 不能删除！", m.Html);

        // The super admin edits it, which puts it back to review.
        Browser a = Browser.LoggedIn();
        a.Get("ExamPaperList.aspx");
        // Finds the checkbox in the row whose label holds the paper's id; Button6 opens the edit
        // page for it.
        a.Post("Button6", Regex.Match(a.Html, "name=\"(DataGrid1\\$ctl\\d+\\$chkid)\" /><label[^>]*>" + id + "<").Groups[1].Value, "on");
        Assert.EndsWith("/ExamPaperEdit.aspx", a.Url.AbsolutePath);
        Assert.Contains("期中试卷", a.Html);
        a.Post("Button1", "name", "期末试卷");
        Assert.EndsWith("/ExamPaperList.aspx", a.Url.AbsolutePath);
        Assert.Equal("期末试卷|未审核", Browser.Scalar("KM0001.asax", "select name||'|'||[check] from T_ExamClass where id=" + id));

        // The headings are the paper's own (T_Style class = its bh), not paper 1's.
        string bh = Browser.Scalar("KM0001.asax", "select bh from T_ExamClass where id=" + id);
        Assert.NotEqual("1", bh);
        // Button5, with the same row ticked, opens the headings page keyed by the paper's bh.
        a.Post("Button5", Regex.Match(a.Html, "name=\"(DataGrid1\\$ctl\\d+\\$chkid)\" /><label[^>]*>" + id + "<").Groups[1].Value, "on");
        Assert.EndsWith("/ExamPaperStyle.aspx?bh=" + bh, a.Url.PathAndQuery);
        Assert.Contains("一、判断题", a.Html);
        // Ticks grid row ctl01 and sets its Explain; the saved heading must land on the sort 1 row
        // of this paper's class only.
        a.Post("Button6", "DataGrid1$ctl01$chkid", "on", "DataGrid1$ctl01$Explain", "一、是非题");
        Assert.Equal("一、是非题", Browser.Scalar("KM0001.asax", "select Explain from T_Style where Class='" + bh + "' and sort=1"));
        Assert.Null(Browser.Scalar("KM0001.asax", "select Explain from T_Style where Class='1'"));

        // Admin points before approval, for comparison below.
        double admin = double.Parse(Integral("admin"));
        a.Get("ExamPaperList_Check.aspx?id=" + id + "&State=" + HttpUtility.UrlEncode("未审核"));
        a.Post("Button1", "DropDownList1", "已审核");
        Assert.Contains("window.close()", a.Html);
        Assert.Equal("已审核", Browser.Scalar("KM0001.asax", "select [check] from T_ExamClass where id=" + id));
        // Approving awards the new author 5 points from 0 and the approving admin 2.
        Assert.Equal("5", Integral("author1"));
        Assert.Equal(admin + 2, double.Parse(Integral("admin")));

        // 删除 on the state list deletes the row's own subject's paper, not the active subject's of that id.
        Browser.AddSubject("KM0008", "第八科目");
        // A paper with the same id in another subject database, to show which subject the state
        // list's delete acts on.
        Browser.Query("KM0008.asax", "insert into T_ExamClass (id,bh,name,[check]) values (" + id + ",'1','他科试卷','未审核')");
        a.Get("ExamPaperList_State.aspx");
        // The target is the first __doPostBack after the 他科试卷 text.
        a.PostBack(Regex.Match(a.Html, "他科试卷.*?__doPostBack\\(&#39;([^&]*)&#39;").Groups[1].Value);
        Assert.Null(Browser.Scalar("KM0008.asax", "select id from T_ExamClass where id=" + id));
        Assert.Equal("期末试卷", Browser.Scalar("KM0001.asax", "select name from T_ExamClass where id=" + id));
    }

    [Fact]
    public void ExamSetSavesTheCountsAndShowsThemAgain()
    {
        Browser a = Browser.LoggedIn();
        a.Get("Exam_Set.aspx");
        // count_question_single is stored as EXAM0002's rl.
        a.Post("Button2", "count_question_single", "7", "exam_time", "45");
        Assert.Contains("设置成功！", a.Html);
        Assert.Equal("7", Browser.Scalar("KM0001.asax", "select rl from T_SysSet where bh='EXAM0002'"));

        a.Get("Exam_Set.aspx");
        // Reloaded, both inputs must show the saved values.
        Assert.Contains("value=\"7\"", Regex.Match(a.Html, "<input[^>]*\"count_question_single\"[^>]*>").Value);
        Assert.Contains("value=\"45\"", Regex.Match(a.Html, "<input[^>]*\"exam_time\"[^>]*>").Value);
    }

    [Fact]
    public void ExamWithoutLicenceShowsTheTrialMessage()
    {
        Browser a = Browser.LoggedIn();
        a.Get("Exam.aspx?dbname=KM0001.asax");
        Assert.Contains("您使用的是试用版，请注册正版!", a.Html);
        // judgecount must be absent from the page.
        Assert.DoesNotContain("judgecount", a.Html);
    }

    [Fact]
    public void MemberTakesAPaperAndSeesTheScoreOfTheAnswers()
    {
        _welriLio.Class_welriLio cs = new _welriLio.Class_welriLio();
        // One update: EXAM0001 and EXAM0002 become 2 and 1, EXAM0007 and EXAM0008 name paper T10,
        // EXAM0003 to EXAM0006 become 0, EXAM0030 becomes 100, and every other setting in the
        // range becomes empty. The scores are 2, 3 and 5, a total of 10.
        Browser.Query("KM0001.asax", "update T_SysSet set rl=case bh when 'EXAM0001' then '2' when 'EXAM0002' then '1' when 'EXAM0030' then '100'"
            + " when 'EXAM0007' then 'T10' when 'EXAM0008' then 'T10'"
            + " when 'EXAM0003' then '0' when 'EXAM0004' then '0' when 'EXAM0005' then '0' when 'EXAM0006' then '0' else '' end where bh between 'EXAM0001' and 'EXAM0024' or bh='EXAM0030';"
            + "insert into T_ExamClass (bh,name,testtime,showsort,[check]) values ('T10','模拟卷甲',60,1,'已审核');"
            + "insert into question_TrueFalse (question,answer,score,[check],examclass) values ('" + cs.Encrypt("水往低处流", "CHANGEME") + "','Y',2,'已审核','T10'),"
            + "('" + cs.Encrypt("太阳从西边升起", "CHANGEME") + "','N',3,'已审核','T10');"
            + "insert into question_single (question,a,b,c,d,answer,score,[check],examclass) values ('" + cs.Encrypt("一加一等于几", "CHANGEME") + "','1','2','3','4','B',5,'已审核','T10')");
        Browser b = Member("taker1");
        b.Get("ExamChoose.aspx");
        // The three list boxes are posted back in turn: class CL002, sub-class SUB002, then the
        // subject database.
        b.PostBack("ListBox1", "ListBox1", "CL002");
        b.PostBack("ListBox2", "ListBox2", "SUB002");
        b.PostBack("ListBox3", "ListBox3", "KM0001.asax");
        // The paper link is HTML-decoded before fetching, since its & appear as &amp; in the page.
        b.Get(HttpUtility.HtmlDecode(Regex.Match(b.Html, "href=\"(Test\\.aspx\\?FromPaper=[^\"]*PaperBH=T10)\"").Groups[1].Value));

        // Right, wrong, right: 2 + 0 + 5 of 10.
        Dictionary<string, string> answers = new Dictionary<string, string> { { "水往低处流", "Y" }, { "太阳从西边升起", "Y" }, { "一加一等于几", "B" } };
        List<string> post = new List<string>();
        // Each bold question text is paired with the first input name after it; answers is looked
        // up by that text, so an unexpected question throws.
        foreach (Match q in Regex.Matches(b.Html, "<b>\\d+、(.*?)</b>.*?name=\"(\\w+)\"", RegexOptions.Singleline))
        {
            post.Add(q.Groups[2].Value);
            post.Add(answers[q.Groups[1].Value]);
        }
        // Three questions, each one name/value pair.
        Assert.Equal(6, post.Count);
        b.Post("Button1", post.ToArray());
        Assert.EndsWith("/completed.aspx", b.Url.AbsolutePath);
        Assert.Contains("id=\"score\">7<", b.Html);
        // testcount is the sum of all three questions' scores.
        Assert.Contains("id=\"testcount\">10<", b.Html);
    }

    [Fact]
    public void ClozeQuestionsAreNotDrawnByTheFillSettings()
    {
        _welriLio.Class_welriLio cs = new _welriLio.Class_welriLio();
        // A fill question in paper F77, and a cloze passage in C77 whose option row shares
        // optionid 7701.
        Browser.Query("KM0001.asax", "insert into question_fill (question,answer,score,[check],examclass) values (?,'北京',1,'已审核','F77')", cs.Encrypt("首都是111", "CHANGEME"));
        Browser.Query("KM0001.asax", "insert into question_cloze (question,optionid,[check],examclass) values (?,7701,'已审核','C77')", cs.Encrypt("完形短文", "CHANGEME"));
        Browser.Query("KM0001.asax", "insert into question_clozeOption (a,b,c,d,answer,score,optionid) values ('甲','乙','丙','丁','A',1,7701)");
        // Reset in finally, so other tests see EXAM0010 empty.
        Browser.Query("KM0001.asax", "update T_SysSet set rl='F77' where bh='EXAM0010'");
        try
        {
            Browser b = Member("taker3");
            // Asks for one fill and one cloze question; the cloze passage must be drawn even
            // though the fill setting names F77 and not C77.
            b.Get("Test.aspx?read_dbname=KM0001.asax&singlecount=0&multicount=0&fillcount=1&judgecount=0&readcount=0&clozecount=1&answerscount=0&testtime=60");
            Assert.DoesNotContain("完形填空题试题不足", b.Html);
            Assert.Contains("完形短文", b.Html);
        }
        finally
        {
            Browser.Query("KM0001.asax", "update T_SysSet set rl='' where bh='EXAM0010'");
        }
    }

    [Fact]
    public void AnExamPastTheAttemptLimitIsRefused()
    {
        Browser b = Member("taker2");
        // A limit of 1 plus an existing score row for this member and database makes this the
        // second attempt.
        Browser.Query("KM0001.asax", "update T_SysSet set rl='1' where bh='EXAM0030'");
        Browser.Query("OnlineDB.asax", "insert into T_Score (bh,dbname,score) values ('taker2','KM0001.asax',0)");
        b.Get("Test.aspx?FromPaper=1&read_dbname=KM0001.asax&PaperBH=1");
        Assert.Contains("您已经考过1次了！", b.Html);
        // Without Button1 the page offers no way to submit answers.
        Assert.DoesNotContain("Button1", b.Html);
    }
}
