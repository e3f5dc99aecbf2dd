/*
 * Tests question bank pages end to end through Browser while logged in: cloze and reading passages
 * with their sub-questions, knowledge points, the review page for single-choice questions, and the
 * count of unreviewed questions per subject. Forms are driven by posting a button name with field
 * name/value pairs, and grid buttons are found by their caption in the row holding some text.
 * Browser.Scalar and Browser.Query read and seed the database files directly. Seeded question text
 * is passed through Class_welriLio.Encrypt, and the tests assert that stored text differs from
 * what was typed.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class QuestionBank2Tests
{
    /// <summary>The grid row (of the current page) that holds this text.</summary>
    static string Row(Browser b, string text)
    {
        // The pattern is non-greedy and single-line, so each match is one tr element even across
        // line breaks. First throws when no row holds text.
        return Regex.Matches(b.Html, "<tr>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>().First(r => r.Value.Contains(text)).Value;
    }

    /// <summary>The name of the button with this caption in the grid row that holds text.</summary>
    static string RowButton(Browser b, string text, string caption)
    {
        // Takes the name attribute directly before a value equal to caption, so it relies on name
        // preceding value in the markup. With no match it returns an empty string.
        return Regex.Match(Row(b, text), "name=\"([^\"]*)\" value=\"" + caption + "\"").Groups[1].Value;
    }

    static int Count(string db, string sql)
    {
        // int.Parse throws on a null scalar, so sql must always yield a row.
        return int.Parse(Browser.Scalar(db, sql));
    }

    [Fact]
    public void ClozePassageWithTwoOptionsIsAddedListedAndEdited()
    {
        Browser b = Browser.LoggedIn();
        b.Get("TK_add_cloze_select.aspx");
        // The bare Button1 post opens the add form; the next post saves the passage and returns to
        // the list.
        b.Post("Button1");
        b.Post("Button1", "question", "完形短文一", "reason", "时态");
        Assert.EndsWith("/TK_add_cloze_select.aspx", b.Url.AbsolutePath);
        Assert.Contains("<td>完形短文一</td>", b.Html);
        // The passage is found by reason because the question column holds the encrypted text, as
        // the next assert confirms.
        string optionid = Browser.Scalar("KM0001.asax", "select optionid from question_cloze where reason='时态'");
        Assert.NotEqual("完形短文一", Browser.Scalar("KM0001.asax", "select question from question_cloze where optionid=" + optionid));

        // The row's 小题 button opens the sub-question list for that passage's optionid.
        b.Post(RowButton(b, "完形短文一", "小题"));
        Assert.Contains("TK_add_clozeOption_select.aspx?optionid=" + optionid, b.Url.PathAndQuery);
        b.Post("Button1");
        // Each sub-question takes two posts, opening the form and then saving it. Both items are
        // linked by optionid, so the count is 2.
        b.Post("Button1", "A", "went", "B", "goes", "answer", "A", "score", "2");
        b.Post("Button1");
        b.Post("Button1", "A", "sat", "B", "sits", "answer", "B", "score", "2");
        Assert.Equal(2, Count("KM0001.asax", "select count(*) from question_clozeOption where optionid=" + optionid));
        // Editing the second item changes its answer from B to A and its score to 3, which then
        // show in adjacent cells.
        b.Post(RowButton(b, "sits", "修改"));
        b.Post("Button1", "answer", "A", "score", "3");
        Assert.Contains("<td>A</td><td>3</td>", Row(b, "sits"));

        // Button3 returns to the passage list, where the passage is edited and renamed.
        b.Post("Button3");
        b.Post(RowButton(b, "完形短文一", "修改"));
        Assert.Contains("完形短文一", b.Html);
        b.Post("Button1", "question", "完形短文二");
        Assert.EndsWith("/TK_add_cloze_select.aspx", b.Url.AbsolutePath);
        Assert.Contains("<td>完形短文二</td>", b.Html);

        // Ten newer passages push it to the second page, which the pager opens.
        _welriLio.Class_welriLio cs = new _welriLio.Class_welriLio();
        // Each seeded row gets its own optionid and has its text encrypted like the page's rows,
        // so the list can decode it.
        for (int i = 0; i < 10; i++)
            Browser.Query("KM0001.asax", "insert into question_cloze (question, optionid, [check], addren) values (?, ?, '未审核', 'admin')", cs.Encrypt("后来的短文", "CHANGEME"), 7800 + i);
        b.Get("TK_add_cloze_select.aspx");
        Assert.DoesNotContain("<td>完形短文二</td>", b.Html);
        // The pager renders __doPostBack links with HTML-encoded quotes. The first DataGrid1
        // target is posted back, which reaches the page holding the edited passage.
        b.PostBack(Regex.Match(b.Html, "__doPostBack\\(&#39;(DataGrid1[^&]*)&#39;").Groups[1].Value);
        Assert.Contains("<td>完形短文二</td>", b.Html);
    }

    [Fact]
    public void ReadingPassageWithTwoOptionsIsAddedListedAndEdited()
    {
        Browser b = Browser.LoggedIn();
        b.Get("TK_add_read_select.aspx");
        b.Post("Button1");
        b.Post("Button1", "question", "阅读短文一", "reason", "细节", "diff", "较难");
        Assert.EndsWith("/TK_add_read_select.aspx", b.Url.AbsolutePath);
        Assert.Contains("<td>阅读短文一</td>", b.Html);
        // The id is found by reason, then optionid by id, because sub-questions are linked to the
        // passage by optionid.
        string id = Browser.Scalar("KM0001.asax", "select id from question_read where reason='细节'");
        string optionid = Browser.Scalar("KM0001.asax", "select optionid from question_read where id=" + id);

        b.Post(RowButton(b, "阅读短文一", "小题"));
        Assert.Contains("TK_add_ReadOption_select.aspx?optionid=" + optionid, b.Url.PathAndQuery);
        b.Post("Button1");
        // Checkboxes cba and cbb mark options A and B as correct. Ticking both stores A,B.
        b.Post("Button1", "question", "他住在哪里？", "A", "巴黎", "B", "罗马", "cbb", "on", "score", "5");
        b.Post("Button1");
        b.Post("Button1", "question", "他喜欢什么？", "A", "面包", "B", "米饭", "cba", "on", "cbb", "on", "score", "5");
        Assert.Contains("<td>A,B</td>", Row(b, "他喜欢什么？"));
        Assert.Equal(2, Count("KM0001.asax", "select count(*) from question_ReadOption where optionid=" + optionid));
        b.Post(RowButton(b, "他喜欢什么？", "修改"));
        // A null value sends cbb unchecked, so the answer drops to A.
        b.Post("Button1", "cbb", null);
        Assert.Contains("<td>A</td>", Row(b, "他喜欢什么？"));

        // Saved passages are approved, and the list locks them until a review sends them back.
        b.Post("Button3");
        b.Post(RowButton(b, "阅读短文一", "修改"));
        Assert.Contains("已审核试题不能再修改！", b.Html);
        // Setting [check] to 审核退回 unlocks the passage; the list must be reloaded before its button
        // allows editing.
        Browser.Query("KM0001.asax", "update question_read set [check]='审核退回' where id=" + id);
        b.Get("TK_add_read_select.aspx");
        b.Post(RowButton(b, "阅读短文一", "修改"));
        Assert.Contains("TK_edit_Read.aspx?id=" + id, b.Url.PathAndQuery);
        b.Post("Button1", "question", "阅读短文二", "diff", "一般");
        Assert.Contains("<td>阅读短文二</td>", b.Html);
        // diff is read back from question_read to show the edit saved it along with the text.
        Assert.Equal("一般", Browser.Scalar("KM0001.asax", "select diff from question_read where id=" + id));
    }

    [Fact]
    public void KnowledgePointIsAddedEditedAndDeleted()
    {
        Browser b = Browser.LoggedIn();
        b.Get("ken_List.aspx");
        b.Post("Button1");
        b.Post("Button1", "bh", "K901", "name", "定语从句");
        Assert.EndsWith("/ken_List.aspx", b.Url.AbsolutePath);
        Assert.Contains("<td>定语从句</td>", Row(b, "<td>K901</td>"));

        // The row's checkbox has a name ending in chkid. It is read again after the search because
        // the filtered grid is rendered anew.
        string check = Regex.Match(Row(b, "<td>K901</td>"), "name=\"([^\"]*chkid)\"").Groups[1].Value;
        // Button6 with the box ticked opens that point for editing, and the next Button1 renames
        // it.
        b.Post("Button6", check, "on");
        b.Post("Button1", "name", "状语从句");
        Assert.Contains("<td>状语从句</td>", Row(b, "<td>K901</td>"));
        // Button2 searches by key: the old name no longer matches and the new one does.
        b.Post("Button2", "key", "定语");
        Assert.DoesNotContain("<td>K901</td>", b.Html);
        b.Post("Button2", "key", "状语");
        Assert.Contains("<td>K901</td>", b.Html);

        check = Regex.Match(Row(b, "<td>K901</td>"), "name=\"([^\"]*chkid)\"").Groups[1].Value;
        // Button4 deletes the ticked point, so no t_ken row is left for K901.
        b.Post("Button4", check, "on");
        Assert.Null(Browser.Scalar("KM0001.asax", "select id from t_ken where ken_id='K901'"));
    }

    [Fact]
    public void SystemAdminApprovesAnotherMembersQuestion()
    {
        // checker9 is a system administrator and author9 an ordinary user with a mail address that
        // receives the review notices.
        Browser.AddMember("checker9", "系统管理员");
        Browser.AddMember("author9", "用户", "author9@example.com");
        _welriLio.Class_welriLio cs = new _welriLio.Class_welriLio();
        string first = cs.Encrypt("待审题甲", "CHANGEME"), second = cs.Encrypt("待审题乙", "CHANGEME");
        // Two encrypted questions and one plain one. The plain row cannot be read, which gives the
        // read-error message asserted below.
        Browser.Query("KM0001.asax", "insert into question_single (question, a, b, answer, addren, [check], score) values " +
            "(?, '红', '蓝', 'B', 'author9', '未审核', 1), (?, '红', '蓝', 'A', 'author9', '未审核', 1), ('未加密', '红', '蓝', 'A', 'author9', '未审核', 1)", first, second);
        // points reads a member's Integral from OnlineDB; setting reads the rl value of a T_SysSet
        // entry, used here as reward amounts.
        Func<string, double> points = bh => double.Parse(Browser.Scalar("OnlineDB.asax", "select Integral from T_member where bh='" + bh + "'"));
        Func<string, double> setting = bh => double.Parse(Browser.Scalar("OnlineDB.asax", "select rl from T_SysSet where bh='" + bh + "'"));

        Browser b = Browser.LoggedIn("checker9", "admin");
        b.Get("TK_check_single.aspx");
        // The review page offers the reviewer no delete button.
        Assert.DoesNotContain("value=\"删除\"", b.Html);
        Assert.Contains("题目读取出现异常，请检查是否包含非法字符！", b.Html);
        b.Post(RowButton(b, "待审题甲", "通过"));
        Assert.Equal("已审核", Browser.Scalar("KM0001.asax", "select [check] from question_single where question='" + first + "'"));
        // Approval credits the author with TK000002's amount and the reviewer with TK000013's.
        // Both are new members, so each total equals one award.
        Assert.Equal(setting("TK000002"), points("author9"));
        Assert.Equal(setting("TK000013"), points("checker9"));

        b.Get("TK_check_single.aspx");
        // An approved question leaves the pending list.
        Assert.DoesNotContain("待审题甲", b.Html);
        b.Post(RowButton(b, "待审题乙", "退回"));
        Assert.Equal("审核退回", Browser.Scalar("KM0001.asax", "select [check] from question_single where question='" + second + "'"));
        // Sending a question back gives the author no further points.
        Assert.Equal(setting("TK000002"), points("author9"));

        // Only mails to the author are kept. The approval notice comes first and names the
        // reviewer, then comes the send-back notice.
        string[] mails = Browser.Mails().Where(m => m.Contains("To: author9@example.com")).ToArray();
        Assert.Equal(2, mails.Length);
        Assert.Contains("你的试题已审核！", mails[0]);
        Assert.Contains("审批人：checker9", mails[0]);
        Assert.Contains("你的试题审核退回！", mails[1]);
    }

    [Fact]
    public void CheckListCountsUnreviewedQuestionsPerSubject()
    {
        // The new subject KM0009 gets one unapproved and one approved question, so its pending
        // count must be 1.
        Browser.AddSubject("KM0009", "第九科目");
        _welriLio.Class_welriLio cs = new _welriLio.Class_welriLio();
        Browser.Query("KM0009.asax", "insert into question_single (question, answer, addren, [check]) values (?, 'A', 'u1', '未审核'), (?, 'A', 'u1', '已审核')", cs.Encrypt("一", "CHANGEME"), cs.Encrypt("二", "CHANGEME"));
        Browser b = Browser.LoggedIn();
        try
        {
            b.Get("left_top.aspx");
            Assert.Contains("tk_checklist.aspx?tablename=question_single", b.Html);
            b.Get("tk_checklist.aspx?tablename=question_single");
            // The count is a link, and the row opens the review page in a modal dialog.
            Assert.Contains(">1</a>", Row(b, "KM0009.asax"));
            Assert.Contains("window.showModalDialog(&#39;TK_check_single.aspx&#39;", Row(b, "KM0009.asax"));
            // 设为当前科目 makes KM0009 the admin's active database.
            b.Post(RowButton(b, "KM0009.asax", "设为当前科目"));
            Assert.Equal("KM0009.asax", Browser.Scalar("OnlineDB.asax", "select activedb from T_member where bh='admin'"));
        }
        finally
        {
            // Resets the admin to KM0001.asax so later tests work on the default subject.
            Browser.Query("OnlineDB.asax", "update T_member set activedb='KM0001.asax' where bh='admin'");
        }
    }
}
