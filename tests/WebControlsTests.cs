using System.Collections.Specialized;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using Sellafen.Web.UI.WebControls;
using Xunit;

public class WebControlsTests
{
    static T Filled<T>() where T : ComboBox, new()
    {
        T box = new T();
        box.Items.Add(new ComboItem("One", "1"));
        box.Items.Add("Two");
        GroupItem group = new GroupItem("G");
        group.Items.Add(new GroupListItem("Three", "3"));
        box.Groups.Add(group);
        return box;
    }

    [Fact]
    public void CollectionsKeepOrderAndListItemsFallBackBetweenTextAndValue()
    {
        ComboBox box = Filled<ComboBox>();
        GroupListItemCollection list = box.Groups[0].Items;
        list.Insert(0, new GroupListItem("", "only"));
        Assert.Equal("only", list[0].Text);
        Assert.Equal("Three", list[1].Text);
        list.Remove(list[0]);
        Assert.Equal("3", list[0].Value);
        box.Groups.Insert(0, "F");
        Assert.Equal("G", box.Groups[1].Label);
        Assert.Throws<System.ArgumentNullException>(() => box.Groups.AddRange(null));
    }

    class StatefulBox : ComboBox
    {
        public new void TrackViewState() { base.TrackViewState(); }
        public new object SaveViewState() { return base.SaveViewState(); }
        public new void LoadViewState(object state) { base.LoadViewState(state); }
    }

    [Fact]
    public void ViewStateRoundTripRebuildsItemsAndGroups()
    {
        StatefulBox box = Filled<StatefulBox>();
        box.TrackViewState();
        box.Text = "typed";
        box.Items[0].Selected = true;
        LosFormatter f = new LosFormatter();
        StringWriter sw = new StringWriter();
        f.Serialize(sw, box.SaveViewState());

        StatefulBox back = new StatefulBox();
        back.LoadViewState(f.Deserialize(sw.ToString()));
        Assert.Equal("typed", back.Text);
        Assert.Equal(2, back.Items.Count);
        Assert.Equal("1", back.Items[0].Value);
        Assert.True(back.Items[0].Selected);
        Assert.Equal("G", back.Groups[0].Label);
        Assert.Equal("3", back.Groups[0].Items[0].Value);
    }

    [Fact]
    public void PostedTextSelectsTheMatchingEntryAndRendersInTheTag()
    {
        ComboBox box = Filled<ComboBox>();
        box.ID = "c";
        box.Items[0].Selected = true;
        NameValueCollection post = new NameValueCollection();
        post["c"] = "three";
        Assert.True(((IPostBackDataHandler)box).LoadPostData("c", post));
        Assert.False(box.Items[0].Selected);
        Assert.True(box.Groups[0].Items[0].Selected);

        StringWriter sw = new StringWriter();
        box.RenderControl(new HtmlTextWriter(sw));
        string html = sw.ToString();
        Assert.Contains("IMPLEMENTATION=\"Sellafen/combobox.ashx\"", html);
        Assert.Contains("<SELLAFEN:COMBOBOX name=\"c\" value=\"three\"", html);
        Assert.Contains("<SELLAFEN:GROUP label=\"G\"><SELLAFEN:ITEM value=\"3\" selected=\"selected\">Three</SELLAFEN:ITEM></SELLAFEN:GROUP>", html);
    }

    static string Serve(string folder, string name)
    {
        StringWriter sw = new StringWriter();
        HttpContext context = new HttpContext(new SimpleWorkerRequest(folder, Path.GetTempPath(), name, "", sw));
        new PageHandler().ProcessRequest(context);
        context.Response.Flush();
        Assert.Equal("text/x-component", context.Response.ContentType);
        return sw.ToString();
    }

    [Fact]
    public void PageHandlerServesEachBehaviourByNameAndNothingForOthers()
    {
        Assert.Contains("tagName=\"COMBOBOX\"", Serve("/manage/Sellafen", "combobox.ashx"));
        Assert.Contains("tagName=\"INPUTFILE\"", Serve("/Sellafen", "InputFile.ashx"));
        Assert.Equal("", Serve("/Sellafen", "other.ashx"));
    }
}
