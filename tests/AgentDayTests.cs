/*
 * These are end-to-end tests that drive the running site through Browser and set up or read its
 * PostgreSQL database through Db. Each test creates its own agent with Db.Agent, logs in and walks
 * one part of the working day: the framed start page and its menus, a break and the return from
 * it, the timer postback, the administrator's view, and logging out with and without a session. To
 * test elapsed times without waiting, tests move stored timestamps back with UPDATE … interval and
 * then post, so the page computes from the moved values.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class AgentDayTests
{
    [Fact]
    public void AgentSeesStartPageMenuOfItsRightsHeaderAndHome()
    {
        int id;
        string agent = Db.Agent(out id, rights: false);
        // The agent is created without rights and then given only report.aspx as openable. The
        // menu must therefore list Report and leave out Log Editor.
        Db.Scalar("INSERT INTO rights_master (form_id, user_id, form_open) SELECT form_id, @p0, true FROM menu_master WHERE form_url = 'report.aspx'", id);
        var browser = new Browser().LogIn(agent, "pw");
        Assert.Contains("src=\"Left.aspx\"", browser.Html);
        browser.Get("Admin/Left.aspx");
        Assert.Contains("href=\"report.aspx\" target=\"main\">Report</a>", browser.Html);
        Assert.DoesNotContain("Log Editor", browser.Html);
        browser.Get("Admin/Header.aspx");
        Assert.Contains("href=\"UserDefault.aspx\" target=\"_top\">Home</a>", browser.Html);
        Assert.Contains("href=\"../logout.aspx\" target=\"_top\">Log out</a>", browser.Html);
        browser.Get("Admin/home.aspx");
        Assert.Equal("ON WORK", browser.Text("lblState"));
        Assert.Matches(@"^Login Time :\d\d:\d\d:\d\d$", browser.Text("loginTime"));
        // Right after login no time has passed. Hours and minutes are shown unpadded, as "0:0".
        Assert.Equal("Total Working Hr : 0:0", browser.Text("WorkingHr"));
        Assert.Contains("id=\"Break_Type\"", browser.Html);
    }

    [Fact]
    public void BreakThenReadyWritesTheBreak()
    {
        int id;
        string agent = Db.Agent(out id);
        var browser = new Browser().LogIn(agent, "pw");
        browser.Get("Admin/home.aspx");
        // The validator's initial value is "0", the value of the "--Select--" entry, so a break
        // needs a real choice.
        Assert.Contains("RequiredFieldValidator1.initialvalue = \"0\"", browser.Html);
        string lunch = Db.Scalar("SELECT break_id FROM agent_break_master WHERE break_name = 'Lunch'").ToString();
        browser.Post("btnBreak", "Break_Type=" + lunch);
        Assert.Equal("Break", browser.Text("lblState"));
        Assert.Contains("value=\"Ready\"", browser.Html);
        Assert.NotEqual("", browser.Text("BreakStartFrom"));
        // The row is returned only when state_time was set. Otherwise Scalar gives null and the
        // comparison fails.
        Assert.Equal("Lunch|Break", Db.Scalar("SELECT user_state || '|' || last_state FROM user_master WHERE user_id = @p0 AND state_time IS NOT NULL", id));
        // The break start moves back 5 minutes and the login 65 minutes. On Ready the break should
        // read 5 and the working time 65 − 5 = 60 minutes, shown as "1:0".
        Db.Scalar("UPDATE user_master SET state_time = state_time - interval '5 minutes' WHERE user_id = @p0", id);
        Db.Scalar("UPDATE ams_log SET start_time = start_time - interval '65 minutes' WHERE user_id = @p0 AND userstate = 'LOGIN'", id);

        // The same button now reads "Ready", so posting it again ends the break.
        browser.Post("btnBreak");
        Assert.Equal("ON WORK", browser.Text("lblState"));
        Assert.Equal("5", browser.Text("TotalBreakTime"));
        Assert.Equal("Total Working Hr : 1:0", browser.Text("WorkingHr"));
        Assert.Equal(5, Db.Scalar("SELECT datediff('minute', start_time, end_time) FROM ams_log WHERE user_id = @p0 AND userstate = 'BREAK' AND break_id = @p1", id, int.Parse(lunch)));
        Assert.Equal("ON WORK", Db.Scalar("SELECT user_state || '' FROM user_master WHERE user_id = @p0", id));
    }

    [Fact]
    public void TimerTickRefreshesWorkingHoursAndHeartbeat()
    {
        int id;
        string agent = Db.Agent(out id);
        var browser = new Browser().LogIn(agent, "pw");
        browser.Get("Admin/home.aspx");
        // Moving the login back 130 minutes gives 2 hours 10 minutes, shown as "2:10" after the
        // tick.
        Db.Scalar("UPDATE ams_log SET start_time = start_time - interval '130 minutes' WHERE user_id = @p0 AND userstate = 'LOGIN'", id);
        // The timer is posted as an event target with no argument, as its client script would post
        // it.
        browser.Post("__EVENTTARGET=Timer1");
        Assert.Equal("Total Working Hr : 2:10", browser.Text("WorkingHr"));
        // The tick also stamps last_update_time, which serves as the agent's heartbeat.
        Assert.NotNull(Db.Scalar("SELECT last_update_time FROM user_master WHERE user_id = @p0", id));
    }

    [Fact]
    public void AdministratorSeesWholeMenuAndHomeWithoutBreakPanel()
    {
        var browser = new Browser().LogIn("admin", "admin");
        browser.Get("Admin/Left.aspx");
        foreach (string menu in new[] { "Live Monitor", "Log Editor", "Agent Break Log", "Projects", "Report" })
            Assert.Contains(">" + menu + "</a>", browser.Html);
        browser.Get("Admin/home.aspx");
        Assert.DoesNotContain("Break_Type", browser.Html);
        browser.Get("Admin/Header.aspx");
        Assert.Contains("href=\"Default.aspx\"", browser.Html);
    }

    [Fact]
    public void LogOutClosesBreakClearsUserAndEndsSession()
    {
        int id;
        string agent = Db.Agent(out id);
        var browser = new Browser().LogIn(agent, "pw");
        browser.Get("Admin/home.aspx");
        browser.Post("btnBreak", "Break_Type=" + Db.Scalar("SELECT break_id FROM agent_break_master WHERE break_name = 'Tea'"));
        browser.Get("Admin/Header.aspx");
        // The logout link is followed from the header. Its leading "../" is stripped because
        // Browser resolves paths against the site root.
        browser.Get(Regex.Match(browser.Html, "href=\"([^\"]*logout.aspx)\"").Groups[1].Value.Replace("../", ""));
        Assert.EndsWith("/login.aspx", browser.Url.AbsolutePath.ToLower());
        // ams_log rows are read in insertion order, so this checks the full sequence written from
        // login to logout.
        Assert.Equal("LOGIN,ON WORK,BREAK,LOGOUT", Db.Scalar("SELECT string_agg(userstate, ',' ORDER BY ams_log_id) FROM ams_log WHERE user_id = @p0", id));
        // After logout user_state is empty and last_state reads "Log Out". The row must also have
        // a logout_time, or Scalar gives null.
        Assert.Equal("|Log Out", Db.Scalar("SELECT user_state || '|' || last_state FROM user_master WHERE user_id = @p0 AND logout_time IS NOT NULL", id));
        browser.Get("Admin/Header.aspx");
        // With the session ended, both pages send the browser to the login message instead of
        // rendering.
        Assert.EndsWith("/Admin/LoginMessage.aspx", browser.Url.AbsolutePath);
        browser.Get("Admin/home.aspx");
        Assert.EndsWith("/LoginMessage.aspx", browser.Url.AbsolutePath);
        Assert.Contains("log in", browser.Html);
    }

    [Fact]
    public void LogOutAfterTheSessionIsLostStillSignsOut()
    {
        int id;
        var browser = new Browser().LogIn(Db.Agent(out id), "pw");
        var site = new System.Uri(Browser.Site);
        // The forms ticket's cookie: .ASPXAUTH on .NET, .MONOAUTH on Mono.
        System.Func<bool> signedIn = () => browser.Cookies.GetCookies(site).Cast<System.Net.Cookie>().Any(c => c.Name.EndsWith("AUTH"));
        Assert.True(signedIn());
        // Expiring only the session cookie leaves the forms ticket in place. logout.aspx must
        // still remove that ticket without a session.
        browser.Cookies.GetCookies(site)["ASP.NET_SessionId"].Expired = true;
        browser.Get("logout.aspx");
        Assert.EndsWith("/login.aspx", browser.Url.AbsolutePath.ToLower());
        Assert.False(signedIn());
    }
}
