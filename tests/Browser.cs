/*
 * Each instance keeps one HttpClient over one cookie container, so the session and
 * forms-authentication cookies carry from request to request as in a single browser. Read stores
 * every response in Html, Url and Response. Post always works from the last stored Html: Fields
 * collects the form's current values, changes override them by control ID, the clicked control is
 * added the way ASP.NET reads clicks, and the form goes to its action resolved against the last
 * Url. Text and Selected read results out of Html with regular expressions. Db talks to PostgreSQL
 * directly, and Agent creates test users.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Npgsql;

/// <summary>Uses the started site as a browser does: cookies, forms with their hidden fields, postbacks.</summary>
public class Browser
{
    public const string Site = "http://127.0.0.1:8080/";
    public readonly CookieContainer Cookies = new CookieContainer();
    readonly HttpClient http;

    public Browser()
    {
        // HttpClientHandler follows redirects, so Url is the address of the final page. Tests use
        // this to check redirects to the login pages.
        http = new HttpClient(new HttpClientHandler { CookieContainer = Cookies }) { BaseAddress = new Uri(Site) };
        // ASP.NET picks some of its output by the User-Agent header. Sending a desktop browser's
        // string gets the markup a browser would receive.
        http.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36");
    }
    public string Html = "";
    public Uri Url;
    public HttpResponseMessage Response;

    public string Get(string url)
    {
        // .Result blocks until the response is read, so each call is synchronous.
        return Read(http.GetAsync(url).Result);
    }

    string Read(HttpResponseMessage response)
    {
        Response = response;
        Url = response.RequestMessage.RequestUri;
        Html = response.Content.ReadAsStringAsync().Result;
        return Html;
    }

    /// <summary>Submits the page's form with its current values, the changes, and the clicked control
    /// (a button's name, an image button's name, or "__EVENTTARGET=id|argument" for a link).</summary>
    public string Post(string clicked, params string[] changes)
    {
        var fields = Fields();
        foreach (string change in changes)
        {
            int eq = change.IndexOf('=');
            // Only the first '=' splits a change, so a value may itself contain '='. The ID is
            // widened to the field's full name, for example "Break_Type" to a name ending in
            // "$Break_Type".
            fields[Name(change.Substring(0, eq), fields)] = change.Substring(eq + 1);
        }
        if (clicked.StartsWith("__EVENTTARGET="))
        {
            // Substring(14) skips "__EVENTTARGET=". For example, "GridView1|Page$2" gives the
            // target "GridView1" and the argument "Page$2".
            string[] target = clicked.Substring(14).Split('|');
            // This finds the full UniqueID in a __doPostBack call whose first argument ends with
            // the ID, allowing quotes escaped as \' inside script. When none is found, the ID is
            // posted as given.
            Match link = Regex.Match(Html, "__doPostBack\\(\\\\?'([^'\\\\]*" + Regex.Escape(target[0]) + ")\\\\?'");
            fields["__EVENTTARGET"] = link.Success ? link.Groups[1].Value : target[0];
            fields["__EVENTARGUMENT"] = target.Length > 1 ? target[1] : "";
        }
        else
        {
            // The tag matches only when type comes before name. An image button is sent as name.x
            // and name.y coordinates instead of a value, which is how ASP.NET recognizes an
            // ImageButton click.
            Match button = Regex.Match(Html, "<input[^>]*type=\"(submit|image)\"[^>]*name=\"([^\"]*" + Regex.Escape(clicked) + ")\"[^>]*?(?:value=\"([^\"]*)\")?");
            if (button.Groups[1].Value == "image") { fields[button.Groups[2].Value + ".x"] = "1"; fields[button.Groups[2].Value + ".y"] = "1"; }
            else fields[button.Groups[2].Value] = WebUtility.HtmlDecode(button.Groups[3].Value);
        }
        // The action is HTML-decoded (for example &amp;) and resolved relative to the current
        // page's Url.
        string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
        return Read(http.PostAsync(new Uri(Url, action), new FormUrlEncodedContent(fields)).Result);
    }

    // A control's full name ends with its ID.
    static string Name(string id, Dictionary<string, string> fields)
    {
        // A UniqueID joins container IDs with '$'. When no field matches, the ID itself becomes a
        // new field name.
        return fields.Keys.FirstOrDefault(k => k == id || k.EndsWith("$" + id)) ?? id;
    }

    Dictionary<string, string> Fields()
    {
        var fields = new Dictionary<string, string>();
        // The match is greedy, from the first <form to the last </form>.
        string form = Regex.Match(Html, "<form.*</form>", RegexOptions.Singleline).Value;
        foreach (Match input in Regex.Matches(form, "<input[^>]*>"))
        {
            string type = Attr(input.Value, "type") ?? "text", name = Attr(input.Value, "name");
            // Buttons are skipped here so that only the clicked one is sent, as in a browser.
            if (name == null || type == "submit" || type == "image" || type == "button") continue;
            if ((type == "checkbox" || type == "radio") && !input.Value.Contains("checked")) continue;
            // A checked checkbox with no value attribute sends "on", as browsers do.
            fields[name] = Attr(input.Value, "value") ?? (type == "checkbox" ? "on" : "");
        }
        foreach (Match select in Regex.Matches(form, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            var options = Regex.Matches(select.Groups[2].Value, "<option[^>]*>").Cast<Match>().Select(m => m.Value).ToList();
            // With no option marked selected, the first option is sent, as a browser would. A
            // select with no options sends nothing.
            string chosen = options.FirstOrDefault(o => o.Contains("selected")) ?? options.FirstOrDefault();
            if (chosen != null) fields[select.Groups[1].Value] = Attr(chosen, "value");
        }
        return fields;
    }

    static string Attr(string tag, string name)
    {
        // Only double-quoted attributes preceded by whitespace are found. A missing attribute
        // gives null.
        Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }

    /// <summary>The text of the element with that id.</summary>
    public string Text(string id)
    {
        // The ID may carry a ClientID prefix such as "ctl00_". The text stops at the first "</",
        // so for an element with children only the text before the first closing tag is returned.
        Match m = Regex.Match(Html, "id=\"(?:[\\w]*_)?" + id + "\"[^>]*>(.*?)</", RegexOptions.Singleline);
        return WebUtility.HtmlDecode(m.Groups[1].Value).Trim();
    }

    public string Selected(string id)
    {
        Match select = Regex.Match(Html, "<select[^>]*id=\"(?:\\w*_)?" + id + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline);
        // Returns the value of the option marked selected, or null when none is marked.
        return Attr(Regex.Match(select.Groups[1].Value, "<option[^>]*selected[^>]*>").Value, "value");
    }

    public Browser LogIn(string user, string password)
    {
        Get("login.aspx");
        // The login form's Login button is posted with the UserName and Password fields set.
        Post("Login", "UserName=" + user, "Password=" + password);
        return this;
    }
}

/// <summary>The site's database, read and written with PostgreSQL's SQL.</summary>
public static class Db
{
    const string Connection = "Host=127.0.0.1;Database=ams;Username=ams;Password=ams";

    public static object Scalar(string sql, params object[] values)
    {
        using (var connection = new NpgsqlConnection(Connection))
        using (var command = new NpgsqlCommand(sql, connection))
        {
            connection.Open();
            for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("p" + i, values[i]);
            return command.ExecuteScalar();
        }
    }

    static int agents;

    /// <summary>A new agent with a unique name and password "pw", its rights on every menu page, and a project.</summary>
    public static string Agent(out int id, bool rights = true, string project = "Support")
    {
        // Ticks modulo 100000000 plus a per-process counter make the name unique across runs and
        // within one run.
        string name = "agent" + DateTime.Now.Ticks % 100000000 + "_" + ++agents;
        // Scalar gives null when no project has that name. Only then is the project inserted, and
        // its new id is returned.
        object projectId = Scalar("SELECT project_id FROM project_master WHERE project_name = @p0", project)
            ?? Scalar("INSERT INTO project_master (project_name, isactive) VALUES (@p0, true) RETURNING project_id", project);
        // The password is stored through the database function encryptbypassphrase rather than as
        // plain text.
        id = (int)Scalar("INSERT INTO user_master (user_name, user_pwd, project_id) VALUES (@p0, encryptbypassphrase('YOUR_PASSPHRASE', 'pw'), @p1) RETURNING user_id", name, projectId);
        if (rights)
            Scalar("INSERT INTO rights_master (form_id, user_id, form_open, form_insert, form_update, form_delete) SELECT form_id, @p0, true, true, true, true FROM menu_master", id);
        return name;
    }
}
