/*
 * Drives the log editor pages through Browser posts and checks each outcome both in the returned
 * HTML and in the ams_log and user_log tables via Db.Scalar. Each theory runs once against
 * AddLog.aspx and once against AgentBreakMaster.aspx, so both pages must keep the same control
 * names, alerts and grid layout. Rows are built with BreakRow and reopened with Open, which lists
 * the agent's rows and then posts the grid's edit target. An edit or delete works only after Open
 * has loaded a row. NavigationTests reuses Open and walks rows by log date.
 */
using System.Text.RegularExpressions;
using Xunit;

public class LogEditorTests
{
    /// <summary>
    /// Builds the form fields for a Lunch break on 12/10/2026 running from 10:15 to
    /// 10:&lt;minute&gt;; for example "45" gives a 30 minute break and "55" a 40 minute one.
    /// Break_Type holds the id looked up in agent_break_master, not the break name.
    /// </summary>
    static string[] BreakRow(int agent, string minute)
    {
        return new[] { "User_Name=" + agent, "User_State=BREAK", "Log_Time=12/10/2026", "FromHour=10", "FromMinut=15",
            "Break_Off_Time=12/10/2026", "BreakHR=10", "BreakMin=" + minute, "Break_Type=" + Db.Scalar("SELECT break_id FROM agent_break_master WHERE break_name = 'Lunch'") };
    }

    // Lists the agent's rows with the date/user search and opens the row with Edit.
    internal static void Open(Browser browser, int agent)
    {
        browser.Post("SearchBtn", "Search_User=" + agent);
        // Takes the first __doPostBack target in the page whose name contains dgvSearchGrid; the
        // quotes are HTML-encoded as &#39; in the markup, hence the pattern. With no match the
        // group is empty and an empty event target is posted.
        browser.Post("__EVENTTARGET=" + Regex.Match(browser.Html, "__doPostBack\\(&#39;([^&]*dgvSearchGrid[^&]*)&#39;").Groups[1].Value);
    }

    [Theory]
    [InlineData("AddLog.aspx")]
    [InlineData("AgentBreakMaster.aspx")]
    public void AddEditAndDeleteALogRow(string page)
    {
        int agent;
        Db.Agent(out agent);
        var browser = new Browser().LogIn("admin", "admin");
        browser.Get("Admin/" + page);
        // The page must be in Add mode before Save, which the label check confirms.
        browser.Post("imgBtnAdd");
        Assert.Equal("Add", browser.Text("lblMode"));
        browser.Post("imgBtnSave", BreakRow(agent, "45"));
        Assert.Contains("alert('Record saved sucessfully!!')", browser.Html);
        Assert.Equal(agent.ToString(), browser.Selected("User_Name"));
        Assert.Equal("45", browser.Selected("BreakMin"));
        // 10:15 to 10:45 is 30 minutes; the log_date filter also checks that the row is dated by
        // its from date, hour and minute.
        Assert.Equal(30, Db.Scalar("SELECT datediff('minute', start_time, end_time) FROM ams_log WHERE user_id = @p0 AND log_date = '12/10/2026 10:15'", agent));
        string id = Db.Scalar("SELECT ams_log_id FROM ams_log WHERE user_id = @p0", agent).ToString();
        // The save must also leave exactly one user_log entry under user_id 1 that names the new
        // row's ams_log_id.
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM user_log WHERE user_id = 1 AND log_desc = @p0", "Log : " + id + " Added."));

        Open(browser, agent);
        Assert.Equal("45", browser.Selected("BreakMin"));
        // Changing only the end minute to 55 must update the same row: 10:15 to 10:55 is 40
        // minutes.
        browser.Post("imgBtnSave", BreakRow(agent, "55"));
        Assert.Equal(40, Db.Scalar("SELECT datediff('minute', start_time, end_time) FROM ams_log WHERE user_id = @p0", agent));

        Open(browser, agent);
        browser.Post("imgBtnDelete");
        Assert.Contains("alert('Record deleted successfully!!')", browser.Html);
        // Delete removes the agent's only row, so the count drops to zero.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM ams_log WHERE user_id = @p0", agent));
    }

    [Theory]
    [InlineData("AddLog.aspx")]
    [InlineData("AgentBreakMaster.aspx")]
    public void AnAfternoonRowOpenedAndSavedKeepsItsTimes(string page)
    {
        int agent;
        Db.Agent(out agent);
        // The row is inserted straight into the table so that it has an afternoon start and a
        // 22:25 end.
        Db.Scalar("INSERT INTO ams_log (log_date, user_id, userstate, break_id, start_time, end_time) VALUES ('12/13/2026 14:05', @p0, 'BREAK', @p1, '12/13/2026 14:05', '12/13/2026 22:25')",
            agent, Db.Scalar("SELECT break_id FROM agent_break_master WHERE break_name = 'Tea'"));
        var browser = new Browser().LogIn("admin", "admin");
        browser.Get("Admin/" + page);
        Open(browser, agent);
        // The hour list must show 22, the 24-hour value of the end time.
        Assert.Equal("22", browser.Selected("BreakHR"));
        // Saving without changing any field must write the same times back, which is checked as
        // 14:05-22:25.
        browser.Post("imgBtnSave");
        Assert.Contains("alert('Record saved sucessfully!!')", browser.Html);
        Assert.Equal("14:05-22:25", Db.Scalar("SELECT to_char(start_time, 'HH24:MI-') || to_char(end_time, 'HH24:MI') FROM ams_log WHERE user_id = @p0", agent));
    }

    [Theory]
    [InlineData("AddLog.aspx")]
    [InlineData("AgentBreakMaster.aspx")]
    public void SaveRefusals(string page)
    {
        int agent;
        Db.Agent(out agent);
        var browser = new Browser().LogIn("admin", "admin");
        browser.Get("Admin/" + page);
        browser.Post("imgBtnAdd");
        // The empty Break_Off_Time triggers the first refusal.
        browser.Post("imgBtnSave", "User_Name=" + agent, "User_State=BREAK", "Log_Time=12/10/2026", "Break_Off_Time=");
        Assert.Contains("alert('Break Time Required.')", browser.Html);
        // A Break_Type of 0 counts as no break type chosen.
        browser.Post("imgBtnSave", "Break_Off_Time=12/10/2026", "Break_Type=0");
        Assert.Contains("alert('Break Type Required.')", browser.Html);
        browser.Post("imgBtnSave", BreakRow(agent, "45"));
        Open(browser, agent);
        // Changing ip_add behind the opened row must make the page refuse the 10:50 save as an
        // edit by another user, so the stored break stays 10:45 minus 10:15, 30 minutes.
        Db.Scalar("UPDATE ams_log SET ip_add = 'elsewhere' WHERE user_id = @p0", agent);
        browser.Post("imgBtnSave", BreakRow(agent, "50"));
        Assert.Contains("alert('Record already Edited/Deleted by some other user.')", browser.Html);
        Assert.Equal(30, Db.Scalar("SELECT datediff('minute', start_time, end_time) FROM ams_log WHERE user_id = @p0", agent));
    }

    [Theory]
    [InlineData("AddLog.aspx")]
    [InlineData("AgentBreakMaster.aspx")]
    public void SearchTabListsRowsAndEditOpensOne(string page)
    {
        int agent;
        Db.Agent(out agent);
        var browser = new Browser().LogIn("admin", "admin");
        browser.Get("Admin/" + page);
        browser.Post("imgBtnAdd");
        browser.Post("imgBtnSave", BreakRow(agent, "45"));
        string id = Db.Scalar("SELECT ams_log_id FROM ams_log WHERE user_id = @p0", agent).ToString();

        // Combines two conditions: user id equal to the agent, and user state like rea, which
        // matches BREAK. After the search, User_Name must still be selected on the form.
        browser.Post("BtnSearch", "ddSearch=nUser_ID", "Search_Opr1==", "txtSearch=" + agent, "ddSearch1=sUserState", "Search_Opr2=Like", "txtSearch1=rea");
        Assert.Matches("<td>" + id + "</td><td>" + agent + "</td><td>BREAK</td>", browser.Html);
        Assert.Equal(agent.ToString(), browser.Selected("User_Name"));
        // End With on the id's last digit must still list the row; --Select-- leaves the second
        // condition out.
        browser.Post("BtnSearch", "ddSearch=nAMS_LOG_ID", "Search_Opr1=End With", "txtSearch=" + id.Substring(id.Length - 1), "ddSearch1=--Select--");
        Assert.Contains("<td>" + id + "</td>", browser.Html);
        // A non-numeric value for nUser_ID must be refused with an alert.
        browser.Post("BtnSearch", "ddSearch=nUser_ID", "Search_Opr1==", "txtSearch=abc");
        Assert.Contains("alert('Search Value should be Numeric')", browser.Html);
        browser.Post("BtnSearch", "ddSearch=sUserState", "Search_Opr1==", "txtSearch=nothing");
        Assert.Contains("alert('No Record Found.')", browser.Html);

        // An empty From_Date with a To_Date of 12/10/2026 still lists the 10:15 row, so the
        // To_Date bound covers its whole day.
        browser.Post("SearchBtn", "From_Date=", "To_Date=12/10/2026", "Search_User=" + agent);
        Assert.Contains("<td>" + id + "</td>", browser.Html);
        browser.Post("SearchBtn", "From_Date=12/10/2026", "To_Date=01/05/2027", "Search_User=" + agent);
        // Finds the Edit link of the row with this id and a log time of 12/10/2026 10:15:00; the
        // second group, the number before the id, is not used.
        Match edit = Regex.Match(browser.Html, "__doPostBack\\(&#39;([^&]*dgvSearchGrid[^&]*)&#39;[^<]*</a></td><td>(\\d+)</td><td>" + id + "</td><td>[^<]*</td><td>BREAK</td><td>12/10/2026 10:15:00</td>");
        Assert.True(edit.Success, browser.Html);

        // Posting that link's event target opens the row with its saved values.
        browser.Post("__EVENTTARGET=" + edit.Groups[1].Value);
        Assert.Equal(agent.ToString(), browser.Selected("User_Name"));
        Assert.Equal("45", browser.Selected("BreakMin"));
    }

    /// <summary>
    /// Runs only against AddLog.aspx. printButton must emit a PrintOpen() call together with its
    /// function, and Print.aspx then shows the grid rows without Edit links. printExcel must answer
    /// with an AgentBreakMaster.xls attachment that holds the rows as a table with no form.
    /// </summary>
    [Fact]
    public void PrintExcelAndWordSendTheGrid()
    {
        int agent;
        Db.Agent(out agent);
        Db.Scalar("INSERT INTO ams_log (log_date, user_id, userstate, break_id, start_time, end_time) VALUES ('12/09/2026 09:00', @p0, 'LOGIN', 0, '12/09/2026 09:00', '12/09/2026 09:00')", agent);
        var browser = new Browser().LogIn("admin", "admin");
        browser.Get("Admin/AddLog.aspx");
        browser.Post("SearchBtn", "Search_User=" + agent);
        browser.Post("printButton");
        Assert.Contains("PrintOpen()", browser.Html);
        Assert.Contains("function PrintOpen()", browser.Html);
        browser.Get("Admin/Print.aspx");
        Assert.Contains("<td>LOGIN</td><td>12/09/2026 09:00:00</td>", browser.Html);
        Assert.DoesNotContain(">Edit<", browser.Html);
        // The grid is searched again before the Excel export because the browser left the page for
        // Print.aspx.
        browser.Get("Admin/AddLog.aspx");
        browser.Post("SearchBtn", "Search_User=" + agent);
        browser.Post("printExcel");
        Assert.Equal("AgentBreakMaster.xls", browser.Response.Content.Headers.ContentDisposition.FileName);
        Assert.Contains("<td>LOGIN</td>", browser.Html);
        Assert.DoesNotContain("<form", browser.Html);
    }
}

public class NavigationTests
{
    /// <summary>
    /// Walks through the rows with the First, Previous, Next and Last buttons and reads the
    /// Log_Time shown after each step.
    /// </summary>
    [Theory]
    [InlineData("AddLog.aspx")]
    [InlineData("AgentBreakMaster.aspx")]
    public void FirstPreviousNextAndLastFollowLogDate(string page)
    {
        int agent;
        Db.Agent(out agent);
        // Clears rows outside 1991 to 2089 so that the four rows inserted next, two in 1990 and
        // two in 2090, are the earliest and latest by log date whatever else the table holds.
        Db.Scalar("DELETE FROM ams_log WHERE log_date < '1991-01-01' OR log_date > '2089-01-01'");
        foreach (string date in new[] { "01/01/1990 08:00", "01/02/1990 08:00", "01/01/2090 08:00", "01/02/2090 08:00" })
            Db.Scalar("INSERT INTO ams_log (log_date, user_id, userstate, break_id, start_time, end_time) VALUES (@p0::timestamp, @p1, 'LOGIN', 0, @p0::timestamp, @p0::timestamp)", date, agent);
        var browser = new Browser().LogIn("admin", "admin");
        browser.Get("Admin/" + page);
        LogEditorTests.Open(browser, agent);
        // First gives 01/01/1990, Next gives 01/02/1990 and Previous returns to the first; Last
        // gives 01/02/2090, and Previous from there gives 01/01/2090.
        browser.Post("imgBtnFirst");
        Assert.Equal("01/01/1990", Value(browser, "Log_Time"));
        browser.Post("imgBtnNext");
        Assert.Equal("01/02/1990", Value(browser, "Log_Time"));
        browser.Post("imgBtnPrevious");
        Assert.Equal("01/01/1990", Value(browser, "Log_Time"));
        browser.Post("imgBtnLast");
        Assert.Equal("01/02/2090", Value(browser, "Log_Time"));
        browser.Post("imgBtnPrevious");
        Assert.Equal("01/01/2090", Value(browser, "Log_Time"));
    }

    /// <summary>
    /// Reads the value attribute of the first input whose id ends in _ plus the given id, so
    /// prefixed control ids still match. Returns an empty string when either match fails.
    /// </summary>
    static string Value(Browser browser, string id)
    {
        string input = Regex.Match(browser.Html, "<input[^>]*id=\"\\w*_" + id + "\"[^>]*>").Value;
        return Regex.Match(input, "value=\"([^\"]*)\"").Groups[1].Value;
    }
}
