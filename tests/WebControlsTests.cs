/*
 * Tests two Sellafen controls without a running site: PageHandler must write nothing for a name it
 * doesn't serve, and GroupListItemCollection.Remove by text must drop only the matching item.
 */
using System.IO;
using System.Web;
using System.Web.Hosting;
using Sellafen.Web.UI.WebControls;
using Xunit;

public class WebControlsTests
{
    [Fact]
    public void PageHandlerAnswersNothingForAnotherName()
    {
        StringWriter sw = new StringWriter();
        HttpContext context = new HttpContext(new SimpleWorkerRequest("/Sellafen", Path.GetTempPath(), "other.ashx", "", sw));
        new PageHandler().ProcessRequest(context);
        context.Response.Flush();
        Assert.Equal("", sw.ToString());
    }

    [Fact]
    public void AListItemIsRemovedByItsText()
    {
        GroupListItemCollection items = new GroupListItemCollection();
        items.Add("语文");
        items.Add("数学");
        items.Remove("语文");
        Assert.Equal(1, items.Count);
        Assert.Equal("数学", items[0].Text);
    }
}
