/*
 * Drives the site over HTTP for the tests. Every request goes through Send, which stores the
 * answer in Page, Url, Response and Body and fails the test on an error status. Fields, Text,
 * Option, Choice, PostBack and Tree read that stored page, and Post rebuilds the form from it, so
 * a page must be fetched before it is posted back. Each instance has its own cookies and therefore
 * its own login, and the tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// What a browser does with a Web Forms page: GET it, post it back with its fields (__VIEWSTATE,
// __EVENTVALIDATION, the inputs' values) and the control used, keeping the cookies.
public class Browser
{
    /// <summary>
    /// Relative paths such as Login.aspx resolve against this base, so it needs a trailing slash or
    /// its last segment would be replaced.
    /// </summary>
    public static readonly string Site = Environment.GetEnvironmentVariable("FSS_URL") ?? "http://127.0.0.1:8080/";
    public const string P = "ctl00$ContentPlaceHolder1$"; // names of the controls on the user master page
    /// <summary>
    /// The cookie container keeps the session and authentication cookies between requests.
    /// Redirects are followed, so Url ends on the final page.
    /// </summary>
    readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
    { BaseAddress = new Uri(Site), Timeout = TimeSpan.FromMinutes(5) };
    public string Page = "";
    public Uri Url;
    public HttpResponseMessage Response;
    public byte[] Body;

    public string Get(string path)
    {
        return Send(new HttpRequestMessage(HttpMethod.Get, path));
    }

    // posts the form back with its own fields, then the name/value pairs given; file: (field, name, bytes)
    public string Post(string target, params string[] pairs)
    {
        return PostFile(target, null, pairs);
    }

    public string PostFile(string target, Tuple<string, string, byte[]> file, params string[] pairs)
    {
        var fields = Fields();
        fields["__EVENTTARGET"] = target;
        fields["__EVENTARGUMENT"] = "";
        // The target is split at its first bar. For example, P + "GrvUsers|Edit$0" gives the
        // target ctl00$ContentPlaceHolder1$GrvUsers and the argument Edit$0.
        if (target.Contains("|"))
        {
            fields["__EVENTTARGET"] = target.Split('|')[0];
            fields["__EVENTARGUMENT"] = target.Substring(target.IndexOf('|') + 1);
        }
        // Pairs are a name followed by a value and override the page's own fields; an odd count
        // throws on the last name.
        for (int i = 0; i < pairs.Length; i += 2) fields[pairs[i]] = pairs[i + 1];
        // The action is decoded because the page writes & as &amp;, then resolved against the
        // current URL. With no form it is empty, and the post goes back to the same URL.
        var action = WebUtility.HtmlDecode(Regex.Match(Page, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
        HttpContent content = new FormUrlEncodedContent(fields);
        if (file != null)
        {
            // With a file, the same fields go as multipart form data, and the file part carries
            // the field name and the file name.
            var multipart = new MultipartFormDataContent();
            foreach (var f in fields) multipart.Add(new StringContent(f.Value), "\"" + f.Key + "\"");
            multipart.Add(new ByteArrayContent(file.Item3), "\"" + file.Item1 + "\"", "\"" + file.Item2 + "\"");
            content = multipart;
        }
        return Send(new HttpRequestMessage(HttpMethod.Post, new Uri(Url, action)) { Content = content });
    }

    string Send(HttpRequestMessage request)
    {
        Response = http.SendAsync(request).Result;
        Url = Response.RequestMessage.RequestUri;
        Body = Response.Content.ReadAsByteArrayAsync().Result;
        Page = System.Text.Encoding.UTF8.GetString(Body);
        Assert.True(Response.IsSuccessStatusCode, Url + " answered " + Response.StatusCode + ": " + Page);
        return Page;
    }

    public Dictionary<string, string> Fields()
    {
        var fields = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Page, "<input[^>]*>"))
        {
            string type = Attribute(m.Value, "type") ?? "text", name = Attribute(m.Value, "name");
            if (name == null) continue;
            // Collects fields as a browser would: hidden, text and password inputs always, and
            // check boxes and radio buttons only when checked. Buttons are never included, so the
            // caller names the button that acts. A checked box without a value sends on.
            if (type == "hidden" || type == "text" || type == "password" || ((type == "checkbox" || type == "radio") && m.Value.Contains("checked")))
                fields[name] = Attribute(m.Value, "value") ?? (type == "checkbox" ? "on" : "");
        }
        foreach (Match m in Regex.Matches(Page, "<select name=\"([^\"]*)\".*?</select>", RegexOptions.Singleline))
        {
            var option = Regex.Match(m.Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            // With no option marked selected, the first one is sent, as a browser does.
            if (!option.Success) option = Regex.Match(m.Value, "<option value=\"([^\"]*)\"");
            if (option.Success) fields[m.Groups[1].Value] = WebUtility.HtmlDecode(option.Groups[1].Value);
        }
        return fields;
    }

    static string Attribute(string tag, string name)
    {
        var m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }

    // the text of the span whose id ends with id
    public string Text(string id)
    {
        // The optional prefix ending in _ lets lblMsg match ctl00_ContentPlaceHolder1_lblMsg. The
        // span's content comes back undecoded.
        var m = Regex.Match(Page, "<span id=\"([^\"]*_)?" + id + "\"[^>]*>(.*?)</span>", RegexOptions.Singleline);
        return m.Success ? m.Groups[2].Value : null;
    }

    // "target|argument" of the __doPostBack link of the control whose text is text (a tree view's node)
    public string PostBack(string control, string text)
    {
        var m = Regex.Match(WebUtility.HtmlDecode(Page), "__doPostBack\\('([^']*" + control + ")','([^']*)'\\)\">" + Regex.Escape(text) + "</a>");
        Assert.True(m.Success, text + " is not a link of " + control);
        return m.Groups[1].Value + "|" + m.Groups[2].Value;
    }

    // the value of the radio button or check box of a list whose label is text
    public string Choice(string list, string text)
    {
        // Check boxes of a list render without a value, so their name is returned, to be posted
        // with on; radio buttons return their value.
        var m = Regex.Match(Page, "name=\"([^\"]*" + Regex.Escape(list) + "[^\"]*)\"( value=\"([^\"]*)\")?[^>]*/>\\s*<label[^>]*>" + Regex.Escape(text) + "</label>");
        Assert.True(m.Success, text + " is not a choice of " + list);
        return m.Groups[3].Success ? m.Groups[3].Value : m.Groups[1].Value;
    }

    // a tree view's folders with their subfolders (sorted): "Video[Holiday,Work] Music[] Data[]"
    public string Tree(string id)
    {
        var nodes = Regex.Matches(Page, id + "_([0-9_]+)_txt\"[^>]*>([^<]*)</a>").Cast<Match>();
        // Top-level nodes are those whose number has no _, kept in page order. Every node whose
        // number starts with a parent's number plus _ is listed inside that parent, grandchildren
        // included. For example, nodes 0 Data, 0_0 B and 0_0_0 A give Data[A,B].
        return string.Join(" ", nodes.Where(n => !n.Groups[1].Value.Contains("_")).Select(f => f.Groups[2].Value + "["
            + string.Join(",", nodes.Where(n => n.Groups[1].Value.StartsWith(f.Groups[1].Value + "_")).Select(n => n.Groups[2].Value).OrderBy(x => x)) + "]"));
    }

    // a registered, logged-in user; the names are unique to the test run
    public static Browser User(string name, out string login)
    {
        // Eight hex characters of a new GUID make the login unique.
        login = name + Guid.NewGuid().ToString("N").Substring(0, 8);
        var b = new Browser();
        b.Get("Register.aspx");
        // The first name is set to the login too, which UserIdOf and the report tests rely on to
        // find the user.
        b.Post("", "txtLoginId", login, "txtPassword", "pw", "txtFirstName", login, "txtLastName", "Tester",
            "txtMailId", login + "@example.org", "txtPhoneNo", "555", "btnRegister", "Register");
        Assert.Equal("Registered successfully, you can log in now", b.Text("lblMsg"));
        b.LogIn(login, "pw");
        return b;
    }

    public void LogIn(string login, string password)
    {
        // The GET supplies the form's fields and ends any live session, as Login's Page_Load does
        // on a first load.
        Get("Login.aspx");
        Post("", "txtLoginId", login, "txtPassword", password, "btnLogin", "Login");
    }

    public static Browser Admin()
    {
        var b = new Browser();
        b.LogIn("admin", "admin");
        return b;
    }

    // the upload page's steps: folder, type, permission (and users to share with), Save, Submit
    public void Upload(string folder, string type, string permission, string fileName, byte[] content, params string[] shareWithMails)
    {
        Get("User/frmUploadFile.aspx");
        Post(P + "RBListFolder", P + "RBListFolder", Choice("RBListFolder", folder));
        var share = new List<string> { P + "ddlFileTypeId", Option("ddlFileTypeId", type) };
        // Only a non-public permission gets its own postback first, so the page that Choice reads
        // next is the one after that change.
        if (permission != "Public") Post(P + "ddlPermission", P + "ddlPermission", permission);
        foreach (var mail in shareWithMails) share.AddRange(new[] { Choice("Cbx_MailId1", mail), "on" });
        share.AddRange(new[] { P + "ddlPermission", permission, P + "btnSave", "Save" });
        PostFile("", Tuple.Create(P + "FileUpload1", fileName, content), share.ToArray());
        Assert.Equal("", Text("lblMsg"));
        // The same fields are posted again with btnSubmit in place of btnSave, which fill the last
        // two entries.
        share[share.Count - 2] = P + "btnSubmit";
        share[share.Count - 1] = "Submit";
        Post("", share.ToArray());
        Assert.Equal("", Text("lblMsg"));
    }

    // a user's id, from the scrutinizer report's list of users (whose texts are the first names)
    public static string UserIdOf(string firstName)
    {
        var admin = Admin();
        admin.Get("Admin/frmLoginScrutinizerReport.aspx");
        return admin.Option("ddlUserName", firstName);
    }

    public string Option(string select, string text)
    {
        // Searches the whole page for an option with exactly this text; select only names the list
        // in the failure message.
        var m = Regex.Match(Page, "<option[^>]*value=\"([^\"]*)\">" + Regex.Escape(text) + "</option>");
        Assert.True(m.Success, text + " is not an option of " + select);
        return m.Groups[1].Value;
    }
}
