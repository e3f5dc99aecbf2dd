/*
 * Checks that StateDefine.GetStateTable returns exactly two rows in order: ID "1" named 显示, then
 * ID "2" named 隐藏, with both IDs held as strings.
 */
using System.Data;
using SWArtical.FrameWork;
using Xunit;

public class LibraryTests
{
    [Fact]
    public void StateTableHoldsOneRowPerStateInValueOrder()
    {
        DataTable dt = StateDefine.GetStateTable();
        Assert.Equal(2, dt.Rows.Count);
        Assert.Equal("1", dt.Rows[0]["ID"]);
        Assert.Equal("显示", dt.Rows[0]["Name"]);
        Assert.Equal("2", dt.Rows[1]["ID"]);
        Assert.Equal("隐藏", dt.Rows[1]["Name"]);
    }
}
