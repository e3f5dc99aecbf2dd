// Stand-in for the CuteEditor HTML editor: a plain textarea that posts its Text back.
// SecurityPolicyFile and AutoConfigure are kept (the pages set them) but change nothing here.
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CuteEditor
{
    /// <summary>Toolbar presets the pages choose from.</summary>
    public enum AutoConfigure
    {
        Default, Full, Full_noform, Compact, Simple, Minimal, None, Medium, Mid, Mini, Tiny,
        Advanced, Everything, OfficeXP, Office2003, SimpleOL, LitServiceMin, LitServiceMid,
        NoToolsPlease, FullFunction, GeneralUser, RestrictedUser, AboveNormalUser, MinimumUser, Disabled
    }

    public class Editor : WebControl, IPostBackDataHandler
    {
        public Editor() : base(HtmlTextWriterTag.Textarea) { }

        public string Text
        {
            get { return (string)ViewState["Text"] ?? ""; }
            set { ViewState["Text"] = value; }
        }

        public string SecurityPolicyFile
        {
            get { return (string)ViewState["SecurityPolicyFile"] ?? ""; }
            set { ViewState["SecurityPolicyFile"] = value; }
        }

        public AutoConfigure AutoConfigure
        {
            get { return (AutoConfigure)(ViewState["AutoConfigure"] ?? AutoConfigure.Default); }
            set { ViewState["AutoConfigure"] = value; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Rows, "10");
            writer.AddAttribute(HtmlTextWriterAttribute.Cols, "80");
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.WriteEncodedText(Text);
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            Text = postCollection[postDataKey];
            return false;
        }

        public void RaisePostDataChangedEvent() { }
    }
}
