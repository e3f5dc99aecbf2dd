/*
 * Tests the pages for the true/false, single, multi, fill and simple question types end to end
 * through Browser. The tests switch subject; add, find, edit and delete one question; batch-paste
 * with a preview step; import an Excel sheet; and check required-field messages. Questions saved
 * through the pages come back approved and locked, so SendBack unlocks them before each edit or
 * delete, and the list is reloaded after it. Asserts compare page HTML with counts and values read
 * from KM0001.asax.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

public class QuestionBankTests
{
    static string Table(string type)
    {
        // For example, single gives question_single, while truefalse gives question_TrueFalse with
        // different casing.
        return type == "truefalse" ? "question_TrueFalse" : "question_" + type;
    }

    static int Count(string type)
    {
        // Counts the rows of that type's table in the default subject database.
        return int.Parse(Browser.Scalar("KM0001.asax", "select count(*) from " + Table(type)));
    }

    /// <summary>The name of the grid button with this caption in the row of question id.</summary>
    static string RowButton(Browser b, string id, string caption)
    {
        // Matches an exact <td>id</td> cell, so id 12 cannot match a row for 112. First throws
        // when the row is missing.
        Match row = Regex.Matches(b.Html, "<tr>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>()
            .First(r => r.Value.Contains("<td>" + id + "</td>"));
        return Regex.Match(row.Value, "name=\"([^\"]*)\" value=\"" + caption + "\"").Groups[1].Value;
    }

    /// <summary>What the review job does to send a question back (approved ones are locked in the list).</summary>
    static void SendBack(string type, string id)
    {
        // The id is concatenated into the SQL, so it must be a bare number.
        Browser.Query("KM0001.asax", "update " + Table(type) + " set [check]='审核退回' where id=" + id);
    }

    [Fact]
    public void SwitchTheActiveSubject()
    {
        // Registers subject KM0002 with a copy of demo.asax and a knowledge point only that file
        // holds. The add page therefore shows the point only once KM0002 is active.
        Browser.Query("OnlineDB.asax", "insert into T_subject (bh, name, dbname, show, topbh) values ('KM0002', '第二科目', 'KM0002.asax', 1, 'SUB002')");
        File.Copy(Path.Combine(Browser.Web, "db", "demo.asax"), Path.Combine(Browser.Web, "db", "KM0002.asax"), true);
        Browser.Query("KM0002.asax", "insert into t_ken (ken_id, ken_name) values ('K2', '第二科目知识点')");
        Browser b = Browser.LoggedIn();
        try
        {
            b.Get("TK_select_KM.aspx");
            // A null ListBox3 sends no selection, which must give the choose-a-subject message.
            b.Post("Button1", "ListBox3", null);
            Assert.Contains("请选择科目！", b.Html);
            b.Post("Button1", "ListBox3", "KM0002.asax");
            Assert.Contains("设置成功！", b.Html);
            Assert.Equal("KM0002.asax", Browser.Scalar("OnlineDB.asax", "select activedb from T_member where bh='admin'"));
            b.Get("TK_add_truefalse.aspx");
            Assert.Contains("第二科目知识点", b.Html);
        }
        finally
        {
            // Resets the admin to KM0001.asax even when an assert fails, because other tests
            // expect the default subject.
            Browser.Query("OnlineDB.asax", "update T_member set activedb='KM0001.asax' where bh='admin'");
        }
    }

    [Theory]
    [InlineData("truefalse", "answer", "N")]
    [InlineData("single", "A", "甲", "B", "乙", "answer", "B")]
    [InlineData("multi", "A", "甲", "B", "乙", "cba", "on", "cbb", "on")]
    [InlineData("fill", "answer", "北京")]
    [InlineData("simple", "answer", "要点")]
    public void AddFindEditAndDeleteAQuestion(string type, params string[] fields)
    {
        // 111 marks the blank the fill form requires, and the type suffix keeps the texts apart
        // across cases.
        string text = "中国的首都是111（" + type + "）";
        Browser b = Browser.LoggedIn();
        b.Get("TK_add_" + type + ".aspx");
        b.Post("Button1", new[] { "question", text, "score", "2" }.Concat(fields).ToArray());
        Assert.EndsWith("/TK_add_" + type + "_select.aspx", b.Url.AbsolutePath);
        // max(id) is taken as the row just added.
        string id = Browser.Scalar("KM0001.asax", "select max(id) from " + Table(type));
        // The stored question differs from the typed text, while the list shows it decoded.
        Assert.DoesNotContain(text, Browser.Scalar("KM0001.asax", "select question from " + Table(type) + " where id=" + id));

        // Button2 with SearchType = finds the question by its exact id.
        b.Post("Button2", "SearchType", "=", "key", id);
        Assert.Contains("<td>" + text + "</td>", b.Html);
        b.Post(RowButton(b, id, "修改"));
        // New questions are saved approved, so editing is refused until SendBack.
        Assert.Contains("已审核试题不能再修改！", b.Html);

        SendBack(type, id);
        b.Get("TK_add_" + type + "_select.aspx");
        b.Post(RowButton(b, id, "修改"));
        Assert.Contains("TK_edit_" + type + ".aspx?id=" + id, b.Url.PathAndQuery);
        Assert.Contains(text, b.Html);
        b.Post("Button1", "question", text + "改");
        Assert.EndsWith("/TK_add_" + type + "_select.aspx", b.Url.AbsolutePath);
        Assert.Contains("<td>" + text + "改</td>", b.Html);

        // Delete is refused after the edit, because saving an edit approves the question again;
        // hence the second SendBack.
        b.Post(RowButton(b, id, "删除"));
        Assert.Contains("已审核试题不能删除！", b.Html);
        SendBack(type, id);
        b.Get("TK_add_" + type + "_select.aspx");
        b.Post(RowButton(b, id, "删除"));
        Assert.Contains("删除成功！", b.Html);
        Assert.Null(Browser.Scalar("KM0001.asax", "select id from " + Table(type) + " where id=" + id));
    }

    [Theory]
    [InlineData("truefalse", "1.天是蓝的。答案：对 解析：常识\n2.水往高处流。答案：错 解析：常识")]
    [InlineData("single", "1.天是什么颜色？A.红 B.蓝 C.绿 D.黑 答案：B 解析：常识\n2.草是什么颜色？A.红 B.蓝 C.绿 D.黑 答案：C 解析：常识")]
    [InlineData("multi", "1.哪些是颜色？A.红 B.蓝 C.水 D.火 答案：AB 解析：常识\n2.哪些是动物？A.猫 B.石 C.狗 D.树 答案：AC 解析：常识")]
    [InlineData("simple", "1.天为什么是蓝的？答案：散射 解析：物理\n2.水为什么往低处流？答案：重力 解析：物理")]
    public void BatchPasteAddsTheNumberedQuestions(string type, string paste)
    {
        // The form splits the paste into items numbered idfrom to idto, taking text after 答案： as
        // the answer and text after 解析： as the explanation.
        int before = Count(type);
        Browser b = Browser.LoggedIn();
        b.Get("TK_BatchAdd_" + type + ".aspx");
        string[] form = { "question", paste, "idfrom", "1", "idto", "2", "answerKey", "答案：", "ReasonKey", "解析：", "score", "1" };
        // With CheckBox1 ticked, the post only previews the split, naming item 2 in its message,
        // and stores nothing.
        b.Post("Button1", form.Concat(new[] { "CheckBox1", "on" }).ToArray());
        Assert.Contains("试题2分解后将要导入的数据", b.Html);
        Assert.Equal(before, Count(type));

        // Sending CheckBox1 as null unticks it, so the same form now saves both items and moves to
        // the list.
        b.Post("Button1", form.Concat(new[] { "CheckBox1", null }).ToArray());
        Assert.EndsWith("/TK_add_" + type + "_select.aspx", b.Url.AbsolutePath);
        Assert.Equal(before + 2, Count(type));
        // Substring(2, 4) skips the leading "1." and takes four characters of the first question,
        // for example 天是蓝的 for truefalse.
        Assert.Contains(paste.Substring(2, 4), b.Html);
    }

    [Theory]
    [InlineData("truefalse", "对", "Y")]
    [InlineData("single", "b", "B")]
    [InlineData("multi", "ab", "A,B")]
    [InlineData("simple", "散射", "散射")]
    public void BatchPasteOfElevenQuestionsWithoutAnswerKeywordTakesTheTypedAnswer(string type, string typed, string stored)
    {
        // Choice types carry four options in each item; the others carry only the question.
        string options = type == "single" || type == "multi" ? "A.红 B.蓝 C.绿 D.黑" : "";
        // Items 1 to 11 bring in two-digit numbering, such as 11.第11题？, which must still split
        // into eleven questions.
        string paste = string.Join("\n", Enumerable.Range(1, 11).Select(i => i + ".第" + i + "题？" + options));
        int before = Count(type);
        Browser b = Browser.LoggedIn();
        b.Get("TK_BatchAdd_" + type + ".aspx");
        // With no answerKey, every item takes the typed answer in stored form: 对 becomes Y, b
        // becomes B, and ab becomes A,B.
        b.Post("Button1", "question", paste, "idfrom", "1", "idto", "11", "answer", typed, "score", "1");
        Assert.Equal(before + 11, Count(type));
        Assert.Contains("<td>第11题？</td>", b.Html);
        // order by id desc limit 1 reads the newest row.
        Assert.Equal(stored, Browser.Scalar("KM0001.asax", "select answer from " + Table(type) + " order by id desc limit 1"));
    }

    /// <summary>A workbook (xlsx) with one sheet of inline-string cells, the first row the column names.</summary>
    static byte[] Workbook(string sheet, params string[][] rows)
    {
        const string ns = "http://schemas.openxmlformats.org/";
        MemoryStream ms = new MemoryStream();
        // leaveOpen keeps ms usable after the archive is disposed. Disposal writes the zip's
        // central directory, so ToArray must come after the using block.
        using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
        {
            System.Action<string, string> add = (name, xml) =>
            {
                // Each part is written as UTF-8 without a byte-order mark.
                using (StreamWriter w = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false))) w.Write(xml);
            };
            // Content types, the package relationship to the workbook, the workbook naming its one
            // sheet, and that sheet's relationship make up the required parts.
            add("[Content_Types].xml", "<Types xmlns=\"" + ns + "package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>"
                + "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
            add("_rels/.rels", "<Relationships xmlns=\"" + ns + "package/2006/relationships\"><Relationship Id=\"r1\" Type=\"" + ns + "officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
            add("xl/workbook.xml", "<workbook xmlns=\"" + ns + "spreadsheetml/2006/main\" xmlns:r=\"" + ns + "officeDocument/2006/relationships\"><sheets><sheet name=\"" + sheet + "\" sheetId=\"1\" r:id=\"r1\"/></sheets></workbook>");
            add("xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"" + ns + "package/2006/relationships\"><Relationship Id=\"r1\" Type=\"" + ns + "officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
            StringBuilder data = new StringBuilder();
            for (int r = 0; r < rows.Length; r++)
            {
                data.Append("<row r=\"" + (r + 1) + "\">");
                for (int c = 0; c < rows[r].Length; c++)
                    data.Append("<c r=\"" + (char)('A' + c) + (r + 1) + "\" t=\"inlineStr\"><is><t>" + rows[r][c] + "</t></is></c>");
                data.Append("</row>");
            }
            add("xl/worksheets/sheet1.xml", "<worksheet xmlns=\"" + ns + "spreadsheetml/2006/main\"><sheetData>" + data + "</sheetData></worksheet>");
        }
        return ms.ToArray();
    }

    [Theory]
    [InlineData("truefalse", "判断题")]
    [InlineData("single", "单选题")]
    [InlineData("multi", "多选题")]
    [InlineData("fill", "填空题")]
    [InlineData("simple", "简答题")]
    public void AnExcelSheetImportsItsRows(string type, string sheet)
    {
        // The header has ten columns: question, options A to F, answer, score and explanation. The
        // second data row leaves its score empty.
        string[] head = { "题目", "A", "B", "C", "D", "E", "F", "答案", "分数", "答案解析" };
        byte[] book = Workbook(sheet, head,
            new[] { "导入的第一题" + type, "甲", "乙", "丙", "丁", "", "", "A", "3", "解析一" },
            new[] { "导入的第二题" + type, "甲", "乙", "丙", "丁", "", "", "B", "", "解析二" });
        int before = Count(type);
        Browser b = Browser.LoggedIn();
        b.Get("TK_add_" + type + "_select.aspx");
        b.Post("Button3");
        Assert.Contains("DataIn.aspx?tx=" + Table(type), b.Url.PathAndQuery);

        // The file name alone decides the type check: .xlsx is refused with the xls-only message
        // even though the bytes are identical.
        b.PostFile("Button1", "File1", "questions.xlsx", book);
        Assert.Contains("导入失败，导入文件类型只能是：xls", b.Html);
        // The same bytes under an .xls name import both rows, including the one with an empty
        // score.
        b.PostFile("Button1", "File1", "questions.xls", book);
        Assert.Contains("导入完成！", b.Html);
        Assert.Equal(before + 2, Count(type));
        // A row that cannot be stored (a score that is no number) is reported, not "导入完成".
        b.PostFile("Button1", "File1", "questions.xls", Workbook(sheet, head, new[] { "分数错的题" + type, "甲", "乙", "丙", "丁", "", "", "A", "三分", "" }));
        Assert.DoesNotContain("导入完成！", b.Html);
        Assert.Equal(before + 2, Count(type));
        b.Get("TK_add_" + type + "_select.aspx");
        // Reloading the list shows the imported text, including the row with no score.
        Assert.Contains("导入的第二题" + type, b.Html);
    }

    [Fact]
    public void AnEmptyRequiredFieldGivesThePagesMessage()
    {
        Browser b = Browser.LoggedIn();
        b.Get("TK_add_single.aspx");
        // Each post breaks one rule in turn: an empty question, an empty option A, a fill question
        // without 111, and an empty score.
        b.Post("Button1", "question", "", "score", "1");
        Assert.Contains("题目不能为空！", b.Html);
        b.Post("Button1", "question", "题", "A", "", "score", "1");
        Assert.Contains("选项A不能为空！", b.Html);
        b.Get("TK_add_fill.aspx");
        b.Post("Button1", "question", "没有空格的题", "score", "1");
        Assert.Contains("请设置填写内容，需要填写的内容用111替换！", b.Html);
        b.Get("TK_add_truefalse.aspx");
        b.Post("Button1", "question", "题", "score", "");
        Assert.Contains("分数不能为空！", b.Html);
    }
}
