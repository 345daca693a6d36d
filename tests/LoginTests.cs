/*
 * Checks the login page's form fields, where admin and agent logins land, what each login writes
 * to ams_log and user_master, and that wrong credentials are refused.
 */
using Xunit;

public class LoginTests
{
    [Fact]
    public void LoginPageShowsItsForm()
    {
        string html = new Browser().Get("");
        Assert.Contains("name=\"UserName\"", html);
        Assert.Contains("type=\"password\" name=\"Password\"", html);
        Assert.Contains("value=\"Login\"", html);
    }

    [Fact]
    public void AdministratorLandsOnDefaultWithLoginRows()
    {
        // An admin login must add two rows for user_id 1, one LOGIN and one ON WORK.
        long before = (long)Db.Scalar("SELECT count(*) FROM ams_log WHERE user_id = 1 AND userstate IN ('LOGIN', 'ON WORK')");
        var browser = new Browser().LogIn("admin", "admin");
        Assert.EndsWith("/Admin/Default.aspx", browser.Url.AbsolutePath);
        Assert.Equal(before + 2, (long)Db.Scalar("SELECT count(*) FROM ams_log WHERE user_id = 1 AND userstate IN ('LOGIN', 'ON WORK')"));
        // Returning to login.aspx while logged in sends admin back to Default.aspx.
        browser.Get("login.aspx");
        Assert.EndsWith("/Admin/Default.aspx", browser.Url.AbsolutePath);
    }

    [Fact]
    public void AgentLandsOnUserDefaultAndItsStateIsKept()
    {
        int id;
        string agent = Db.Agent(out id);
        // The upper-cased name must still log the agent in.
        var browser = new Browser().LogIn(agent.ToUpper(), "pw");
        Assert.EndsWith("/Admin/UserDefault.aspx", browser.Url.AbsolutePath);
        Assert.Equal("LOGIN,ON WORK", Db.Scalar("SELECT string_agg(userstate, ',' ORDER BY ams_log_id) FROM ams_log WHERE user_id = @p0", id));
        // Concatenating with '' makes the state come back as text.
        Assert.Equal("ON WORK", Db.Scalar("SELECT user_state || '' FROM user_master WHERE user_id = @p0", id));
    }

    [Fact]
    public void AgentLeftOnBreakGetsThatBreakWrittenAtNextLogin()
    {
        int id;
        string agent = Db.Agent(out id);
        // A Break left open from 10:00 until the 10:20 update must be written as a 20 minute BREAK
        // row at the next login.
        Db.Scalar("UPDATE user_master SET last_state = 'Break', last_state_start_time = '12/01/2026 10:00', last_update_time = '12/01/2026 10:20' WHERE user_id = @p0", id);
        new Browser().LogIn(agent, "pw");
        Assert.Equal(20, Db.Scalar("SELECT datediff('minute', start_time, end_time) FROM ams_log WHERE user_id = @p0 AND userstate = 'BREAK'", id));
    }

    [Fact]
    public void WrongPasswordOrUnknownUserIsRefused()
    {
        var browser = new Browser().LogIn("admin", "wrong");
        Assert.Contains("Invalid User Name or Password !!", browser.Html);
        browser.LogIn("nobody", "admin");
        Assert.Contains("Invalid User Name or Password !!", browser.Html);
        // After a refused login the browser stays on login.aspx.
        Assert.EndsWith("/login.aspx", browser.Url.AbsolutePath);
    }
}
