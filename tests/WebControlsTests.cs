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
        // A request for other.ashx under /Sellafen is not a name PageHandler serves.
        HttpContext context = new HttpContext(new SimpleWorkerRequest("/Sellafen", Path.GetTempPath(), "other.ashx", "", sw));
        new PageHandler().ProcessRequest(context);
        // Flush pushes any buffered output into sw, so the empty result means nothing was written
        // at all.
        context.Response.Flush();
        Assert.Equal("", sw.ToString());
    }
}
