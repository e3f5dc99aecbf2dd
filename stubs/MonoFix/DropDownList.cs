// Works round a Mono 6.8 fault in DropDownList: with Enabled=false Mono renders the list without
// the disabled attribute and takes its posted value, where .NET renders it disabled and ignores
// what is posted. web.config maps asp:DropDownList here.
using System.Collections.Specialized;

namespace MonoFix
{
    public class DropDownList : System.Web.UI.WebControls.DropDownList
    {
        public override bool SupportsDisabledAttribute
        {
            get { return true; }
        }

        protected override bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            return IsEnabled && base.LoadPostData(postDataKey, postCollection);
        }
    }
}
