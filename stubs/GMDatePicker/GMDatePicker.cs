// Stand-in for GMDatePicker, a third-party date-picker control that no registry serves.
// Only what the site's pages call: a text box that starts at today's date (en-US short form)
// and posts the typed date back. DateString is its text; Date the parsed date, or
// DateTime.MinValue when the box is left empty.
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace GrayMatterSoft
{
    public class GMDatePicker : WebControl, IPostBackDataHandler
    {
        public string DateString
        {
            get { return (string)ViewState["DateString"] ?? DateTime.Today.ToString("M/d/yyyy", CultureInfo.GetCultureInfo("en-US")); }
            set { ViewState["DateString"] = value; }
        }

        public DateTime Date
        {
            get { return DateString.Trim() == "" ? DateTime.MinValue : DateTime.Parse(DateString, CultureInfo.GetCultureInfo("en-US")); }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, DateString);
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            DateString = postCollection[postDataKey] ?? "";
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }
}
