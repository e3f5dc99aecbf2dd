// Stand-in for Meta.Web.Controls.DropDownCalendar: a text box holding a date (yyyy-MM-dd)
// that posts its Value back.
using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Meta.Web.Controls
{
    public class DropDownCalendar : WebControl, IPostBackDataHandler
    {
        public DropDownCalendar() : base(HtmlTextWriterTag.Input) { }

        public DateTime Value
        {
            get { return (DateTime)(ViewState["Value"] ?? DateTime.Today); }
            set { ViewState["Value"] = value; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Value.ToString("yyyy-MM-dd"));
            base.AddAttributesToRender(writer);
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            DateTime date;
            if (DateTime.TryParse(postCollection[postDataKey], out date)) Value = date;
            return false;
        }

        public void RaisePostDataChangedEvent() { }
    }
}
