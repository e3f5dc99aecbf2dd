/*
 * A test-side client for the running site, plus direct SQLite access to its data folder. Page
 * calls share one cookie container and keep the last response in Html and its final address in
 * Url. Post, PostBack and PostFile rebuild the form from that Html, so each must follow the Get or
 * post that produced the form it means to submit. Relative paths resolve against Url, so after a
 * redirect they start from the page actually shown. The static helpers open the site's databases
 * under Web/db by file name to seed rows, copy subject databases and read single values, and they
 * read mails the SMTP sink left in Mail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Mono.Data.Sqlite;

/// <summary>
/// Drives the site started by tests/run over HTTP as a browser would: cookies, redirects and
/// form post-backs with the page's own hidden fields (__VIEWSTATE, __EVENTVALIDATION).
/// </summary>
public class Browser
{
    /// <summary>
    /// The trailing slash matters, because the first relative Get resolves against this address.
    /// </summary>
    public static readonly string Root = Environment.GetEnvironmentVariable("WELRILIO_URL") ?? "http://127.0.0.1:8080/";
    /// <summary>
    /// Empty when unset, and then db paths become relative to the working directory.
    /// </summary>
    public static readonly string Web = Environment.GetEnvironmentVariable("WELRILIO_WEB") ?? "";
    /// <summary>
    /// Folder of .eml files; Mails returns an empty list when it does not exist.
    /// </summary>
    public static readonly string Mail = Environment.GetEnvironmentVariable("WELRILIO_MAIL") ?? "";

    readonly CookieContainer cookies = new CookieContainer();
    /// <summary>
    /// Body of the last response, error responses included; every form helper parses this.
    /// </summary>
    public string Html = "";
    /// <summary>
    /// Null until the first request, then the final address after redirects.
    /// </summary>
    public Uri Url;

    /// <summary>
    /// Posts the login page's own form so its hidden fields go along; nothing checks that the login
    /// succeeded.
    /// </summary>
    public static Browser LoggedIn(string bh = "admin", string pwd = "admin")
    {
        Browser b = new Browser();
        b.Get("admin_login.aspx");
        b.Post("Button3", "TextBox1", bh, "TextBox2", pwd);
        return b;
    }

    public string Get(string path)
    {
        // The first request resolves against Root and later ones against the current page, so ../
        // paths depend on where the last response ended.
        return Send(new Uri(Url ?? new Uri(Root), path), null, null);
    }

    /// <summary>Posts the current page's form: its fields as they stand, changed by name/value pairs, and the button (or null).</summary>
    public string Post(string button, params string[] changes)
    {
        return Submit(button, null, changes);
    }

    /// <summary>An AutoPostBack: the control's change event.</summary>
    public string PostBack(string target, params string[] changes)
    {
        return Submit(null, target, changes);
    }

    /// <summary>Posts the form as multipart/form-data with a file in the named input.</summary>
    public string PostFile(string button, string input, string fileName, byte[] content, params string[] changes)
    {
        Dictionary<string, string> fields = Fields(button, null, changes);
        // A fresh Guid per request keeps the boundary out of field values.
        string boundary = "----b" + Guid.NewGuid().ToString("N");
        MemoryStream body = new MemoryStream();
        // Text parts are UTF-8; the file part is written as raw bytes below.
        Action<string> write = s => { byte[] b = Encoding.UTF8.GetBytes(s); body.Write(b, 0, b.Length); };
        foreach (KeyValuePair<string, string> f in fields)
            write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n" + f.Value + "\r\n");
        write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + input + "\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
        body.Write(content, 0, content.Length);
        // The closing boundary carries a trailing -- to end the body.
        write("\r\n--" + boundary + "--\r\n");
        return Send(Action(), body.ToArray(), "multipart/form-data; boundary=" + boundary);
    }

    string Submit(string button, string target, string[] changes)
    {
        // Names and values are URL-encoded as UTF-8, so the $ in control names such as
        // DataGrid1$ctl01$chkid becomes %24.
        string data = string.Join("&", Fields(button, target, changes).Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value)));
        return Send(Action(), Encoding.UTF8.GetBytes(data), "application/x-www-form-urlencoded");
    }

    Uri Action()
    {
        // A page with no form gives an empty action, which resolves to the current address.
        Match form = Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"", RegexOptions.IgnoreCase);
        return new Uri(Url, HttpUtility.HtmlDecode(form.Groups[1].Value));
    }

    /// <summary>The form's fields as a browser would post them.</summary>
    Dictionary<string, string> Fields(string button, string target, string[] changes)
    {
        Dictionary<string, string> fields = new Dictionary<string, string>();
        // Inputs are read in page order; a later input with the same name overwrites an earlier
        // one.
        foreach (Match m in Regex.Matches(Html, "<input[^>]*>", RegexOptions.IgnoreCase))
        {
            string type = Attr(m.Value, "type") ?? "text", name = Attr(m.Value, "name");
            // Buttons are skipped so only the clicked one is added below, as a browser sends; file
            // inputs are left to PostFile.
            if (name == null || type == "submit" || type == "button" || type == "image" || type == "file") continue;
            // Unchecked boxes and radios are not sent; a checked box with no value sends on.
            if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(m.Value, "checked", RegexOptions.IgnoreCase)) continue;
            fields[name] = Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : "");
        }
        foreach (Match m in Regex.Matches(Html, "<textarea[^>]*>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            if (Attr(m.Value, "name") != null) fields[Attr(m.Value, "name")] = HttpUtility.HtmlDecode(m.Groups[1].Value.TrimStart('\r', '\n'));
        foreach (Match m in Regex.Matches(Html, "<select([^>]*)>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
        {
            string name = Attr(m.Groups[1].Value, "name");
            MatchCollection options = Regex.Matches(m.Groups[2].Value, "<option([^>]*)>", RegexOptions.IgnoreCase);
            Match chosen = options.Cast<Match>().FirstOrDefault(o => o.Value.Contains("selected"));
            // With nothing selected a drop-down posts its first option, while a list box with a
            // size attribute posts nothing.
            if (chosen == null && !m.Groups[1].Value.Contains("size=") && options.Count > 0) chosen = options[0];
            if (name != null && chosen != null) fields[name] = Attr(chosen.Value, "value") ?? "";
        }
        // __EVENTTARGET names the control whose change event the server raises.
        if (target != null) fields["__EVENTTARGET"] = target;
        for (int i = 0; i < changes.Length; i += 2)
        {
            // Changes come as name/value pairs applied over the page's values; a null value
            // removes the field, and an odd-length array throws on its last name.
            if (changes[i + 1] == null) fields.Remove(changes[i]); else fields[changes[i]] = changes[i + 1];
        }
        if (button != null)
        {
            Match b = Regex.Match(Html, "<input[^>]*name=\"" + Regex.Escape(button) + "\"[^>]*>", RegexOptions.IgnoreCase);
            // The clicked button's value is sent; a name not found on the page still posts, with
            // an empty value.
            fields[button] = b.Success ? Attr(b.Value, "value") ?? "" : "";
        }
        return fields;
    }

    static string Attr(string tag, string name)
    {
        // Only double-quoted attributes are found, and the whitespace required before the name
        // keeps type from matching inside data-type.
        Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
        return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
    }

    string Send(Uri url, byte[] body, string contentType)
    {
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
        req.CookieContainer = cookies;
        req.Timeout = 60000;
        if (body != null)
        {
            req.Method = "POST";
            req.ContentType = contentType;
            using (Stream s = req.GetRequestStream()) s.Write(body, 0, body.Length);
        }
        HttpWebResponse res;
        // Error statuses are read like any other page instead of throwing, so tests can assert on
        // error text.
        try { res = (HttpWebResponse)req.GetResponse(); }
        catch (WebException ex) when (ex.Response != null) { res = (HttpWebResponse)ex.Response; }
        // The body in the charset the response declares, as a browser reads it.
        Match charset = Regex.Match(res.ContentType ?? "", "charset=([\\w-]+)");
        using (res)
        using (StreamReader r = new StreamReader(res.GetResponseStream(), charset.Success ? Encoding.GetEncoding(charset.Groups[1].Value) : Encoding.UTF8))
        {
            // The address after redirects becomes the base for later relative paths and form
            // actions.
            Url = res.ResponseUri;
            Html = r.ReadToEnd();
        }
        return Html;
    }

    /// <summary>Runs a statement on a database of the started site (file name under db/), with ? values.</summary>
    public static DataTable Query(string db, string sql, params object[] values)
    {
        // Each call opens its own connection to the file, closed by the using.
        using (SqliteConnection conn = new SqliteConnection("Data Source=" + Path.Combine(Web, "db", db)))
        {
            DataTable table = new DataTable();
            SqliteDataAdapter da = new SqliteDataAdapter(sql, conn);
            // Values bind to the ? placeholders in order.
            foreach (object v in values) da.SelectCommand.Parameters.Add(new SqliteParameter { Value = v });
            // Fill also serves inserts and updates, leaving the table empty.
            da.Fill(table);
            return table;
        }
    }

    /// <summary>A member account put in by SQL (registering is another job), password "admin" like the seeded admin's.</summary>
    public static void AddMember(string bh, string popedom = "用户", string email = "")
    {
        // Pwd is copied from the admin row, so the new member shares admin's password; points
        // start at 0 and KM0001.asax is the active database.
        Query("OnlineDB.asax", "insert into T_member(Bh,Pwd,Name,email,Mark,popedom,UserType,ActiveDB,Integral,LoginCount,endtime) " +
            "select ?,Pwd,?,?,'有效',?,'普通用户','KM0001.asax',0,0,'2099-12-31 23:59:59' from T_member where Bh='admin'", bh, bh, email, popedom);
    }

    /// <summary>A subject of sub-class SUB002 with its own database copied from demo.asax (adding one through the pages is another job).</summary>
    public static void AddSubject(string bh, string name)
    {
        Query("OnlineDB.asax", "insert into T_subject (bh, name, dbname, show, topbh) values (?, ?, ?, 1, 'SUB002')", bh, name, bh + ".asax");
        // Overwrite is on, so a file left by an earlier run is replaced with a fresh copy.
        File.Copy(Path.Combine(Web, "db", "demo.asax"), Path.Combine(Web, "db", bh + ".asax"), true);
    }

    public static string Scalar(string db, string sql)
    {
        DataTable t = Query(db, sql);
        // Null only when no row comes back; a NULL value gives an empty string.
        return t.Rows.Count == 0 ? null : t.Rows[0][0].ToString();
    }

    /// <summary>The mails the SMTP sink has received, as stored (headers and decoded body).</summary>
    public static List<string> Mails()
    {
        List<string> mails = new List<string>();
        if (!Directory.Exists(Mail)) return mails;
        // Sorted by file name, so tests index mails in that order.
        foreach (string f in Directory.GetFiles(Mail, "*.eml").OrderBy(f => f))
        {
            string text = File.ReadAllText(f);
            // Headers end at the first blank line.
            int split = text.IndexOf("\r\n\r\n");
            string body = text.Substring(split + 4).Trim();
            // When base64 appears anywhere in the headers, the body is decoded as UTF-8 after its
            // line breaks are removed.
            if (text.Substring(0, split).Contains("base64")) body = Encoding.UTF8.GetString(Convert.FromBase64String(body.Replace("\r\n", "")));
            mails.Add(text.Substring(0, split) + "\r\n\r\n" + body);
        }
        return mails;
    }
}
