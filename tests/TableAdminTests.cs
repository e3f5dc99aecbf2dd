/*
 * Runs one shared add, show, modify and blank-field check against three admin table pages, one per
 * key shape. Each test passes the table folder, the row's key, a field to change with its new
 * value, a field to blank with the expected message, and the row as name/value pairs.
 */
using Xunit;

public class TableAdminTests
{
    // Opens the table's Add page from the admin menu and adds a row; Show?id= shows every field;
    // Modify?id= loads the row and saves one changed field; a blanked required field gets the
    // page's own message.
    static void AddShowModify(string table, string id, string field, string value, string blank, string message, params string[] row)
    {
        Browser b = Browser.LoggedIn();
        b.Get("left_top.aspx");
        Assert.Contains("manage/" + table + "/Add.aspx", b.Html);
        b.Get("manage/" + table + "/Add.aspx");
        b.Post("btnAdd", row);
        b.Get("Show.aspx?id=" + id);
        // Each control name without its txt prefix names the label on Show, e.g. txtbh with u9101
        // expects id="lblbh">u9101<.
        for (int i = 0; i < row.Length; i += 2)
            Assert.Contains("id=\"lbl" + row[i].Substring(3) + "\">" + row[i + 1] + "<", b.Html);

        b.Get("Modify.aspx?id=" + id);
        b.Post("btnAdd", field, value);
        b.Get("Show.aspx?id=" + id);
        Assert.Contains("id=\"lbl" + field.Substring(3) + "\">" + value + "<", b.Html);

        b.Get("Modify.aspx?id=" + id);
        b.Post("btnAdd", blank, "");
        Assert.Contains(message, b.Html);
    }

    [Fact]
    public void IntKeyedTable()
    {
        AddShowModify("T_Integral", "9101", "txtreason", "补签", "txtbh", "bh不能为空！",
            "txtid", "9101", "txtbh", "u9101", "txtintegral", "15", "txtaddtime", "2024/1/2 3:04:05", "txtreason", "签到");
    }

    [Fact]
    public void StringKeyedTable()
    {
        // The key passed here is the txtElectron value, not txtid, so Show and Modify look the row
        // up by that string.
        AddShowModify("T_Electron", "CARD9201", "txtchargetype", "包月卡", "txtchargetype", "chargetype不能为空！",
            "txtid", "9201", "txtchargetype", "积分卡", "txtElectron", "CARD9201", "txtDayOrIntegral", "2.5",
            "txtEndTime", "2025/6/30 0:00:00", "txtUse", "0");
    }

    [Fact]
    public void KeylessTable()
    {
        AddShowModify("T_mz", "9301", "txtName", "回族", "txtName", "Name不能为空！",
            "txtid", "9301", "txtBh", "MZ9301", "txtName", "汉族", "txtT6C1", "a", "txtT6C2", "b", "txtT6C3", "c",
            "txtT6N1", "1", "txtT6N2", "2", "txtT6N3", "3");
    }
}
