/*
 * Builds agents with known ams_log rows, runs report.aspx for a report type, a date and an
 * optional user or project filter, follows the preview link it opens, and checks the table for
 * each employee. Report asserts the preview URL before fetching it. Table cuts one employee's
 * table out of the page and removes the cell attributes, so the row checks compare plain <td>
 * cells. Hours are decimal: 09:00 to 17:15 less a 0.50 break is 7.75, and a day with no logout
 * shows 10:00 to 20:00 as 10.00.
 */
using System.Text.RegularExpressions;
using Xunit;

public class ReportTests
{
    /// <summary>
    /// Inserts one row whose log_date and start_time are start and whose end_time is end, or start
    /// when end is null, then returns start.
    /// </summary>
    static string Log(int agent, string state, string start, string end = null)
    {
        Db.Scalar("INSERT INTO ams_log (log_date, user_id, userstate, break_id, start_time, end_time) VALUES (@p1::timestamp, @p0, @p2, 0, @p1::timestamp, @p3::timestamp)", agent, start, state, end ?? start);
        return start;
    }

    // An agent of its own project with a week of known rows: Tuesday 09:00-17:15 with a 30 minute
    // break, Wednesday from 10:00 without a logout.
    static string AgentWithWeek(out int agent, string project)
    {
        string name = Db.Agent(out agent, project: project);
        Log(agent, "LOGIN", "12/08/2026 09:00");
        Log(agent, "BREAK", "12/08/2026 12:00", "12/08/2026 12:30");
        Log(agent, "LOGOUT", "12/08/2026 17:15");
        Log(agent, "LOGIN", "12/09/2026 10:00");
        return name;
    }

    static Browser Report(string type, string date, string user = null, string project = null)
    {
        var browser = new Browser().LogIn("admin", "admin");
        browser.Get("Admin/report.aspx");
        // A value of 0 for user or project means no filter; the page answers with a window.open
        // script rather than with the report.
        browser.Post("btnSearch", "From_Date=" + date, "rbDisposed=" + type, "User_Name=" + (user ?? "0"), "Project_Name=" + (project ?? "0"));
        string open = Regex.Match(browser.Html, "window.open\\('([^']*)'\\)").Groups[1].Value;
        // The slashes in the date must come back URL-encoded as %2f.
        Assert.Equal("PreviewReport.aspx?Type=" + type + "&FromDate=" + date.Replace("/", "%2f"), open);
        browser.Get("Admin/" + open);
        return browser;
    }

    static string Table(Browser browser, string name)
    {
        // Takes everything from the employee heading to the first following </table>, lazily and
        // across lines, and rewrites each <td ...> as <td>. Returns an empty string when the
        // heading is missing.
        return Regex.Replace(Regex.Match(browser.Html, "Employee : " + name + "</td>.*?</table>", RegexOptions.Singleline).Value, "<td[^>]*>", "<td>");
    }

    [Fact]
    public void WeeklyReportListsDaysWithHoursAndTotal()
    {
        int agent;
        string name = AgentWithWeek(out agent, "Weekly " + System.DateTime.Now.Ticks);
        var browser = Report("Weekly", "12/10/2026", agent.ToString());
        string table = Table(browser, name);
        // 12/10/2026 is a Thursday, so the week ends on Sunday 13 Dec 2026.
        Assert.Contains("Date :  Week Ending:13 Dec 2026", table);
        Assert.Contains("<td>Tuesday</td><td>08-Dec-2026</td><td>09:00</td><td>17:15</td><td>0.50</td><td>7.75</td>", table);
        Assert.Contains("<td>Wednesday</td><td>09-Dec-2026</td><td>10:00</td><td>20:00</td><td>0</td><td>10.00</td>", table);
        // Days without rows still appear, with zero times and hours.
        Assert.Contains("<td>Monday</td><td>07-Dec-2026</td><td>0:00</td><td>0:00</td><td>0</td><td>0</td>", table);
        // The Saturday row carries its own background colour.
        Assert.Matches("background-color:#becdcf;color:#000000;\">\\s*<td>Saturday</td>", table);
        // The total adds 7.75 and 10.00 to give 17.75.
        Assert.Contains("<td>Total hours</td><td>&nbsp;</td><td>&nbsp;</td><td>&nbsp;</td><td>&nbsp;</td><td>17.75</td>", table);
        // The admin account gets no table.
        Assert.DoesNotContain("Employee : admin", browser.Html);
    }

    [Fact]
    public void MonthlyAndDayReportsWithProjectFilter()
    {
        int agent, other;
        string project = "Monthly " + System.DateTime.Now.Ticks;
        string name = AgentWithWeek(out agent, project);
        string otherName = AgentWithWeek(out other, "Other " + System.DateTime.Now.Ticks);
        string projectId = Db.Scalar("SELECT project_id FROM project_master WHERE project_name = @p0", project).ToString();

        // Filtering by the first agent's project must drop the second agent, whose rows are
        // identical.
        var browser = Report("Monthly", "12/10/2026", null, projectId);
        string table = Table(browser, name);
        Assert.Contains("Date : December 2026", table);
        Assert.Contains("<td>Tuesday</td><td>08-Dec-2026</td><td>09:00</td><td>17:15</td><td>0.50</td><td>7.75</td>", table);
        // The monthly table starts at the first day of the month.
        Assert.Contains("<td>Tuesday</td><td>01-Dec-2026</td>", table);
        Assert.Contains("<td>Total hours</td><td>&nbsp;</td><td>&nbsp;</td><td>&nbsp;</td><td>&nbsp;</td><td>17.75</td>", table);
        Assert.DoesNotContain("Employee : " + otherName, browser.Html);

        // The Day report for 12/09/2026 and the second agent must show only Wednesday.
        browser = Report("Day", "12/09/2026", other.ToString());
        table = Table(browser, otherName);
        Assert.Contains("<td>Wednesday</td><td>09-Dec-2026</td><td>10:00</td><td>20:00</td><td>0</td><td>10.00</td>", table);
        Assert.DoesNotContain("08-Dec-2026", table);
        Assert.DoesNotContain("Employee : " + name, browser.Html);

        // The Excel export sends the same rows as a Report.xls attachment.
        browser.Post("btntoExcel");
        Assert.Equal("Report.xls", browser.Response.Content.Headers.ContentDisposition.FileName);
        Assert.Contains("<td>Wednesday</td><td>09-Dec-2026</td><td>10:00</td><td>20:00</td><td>0</td><td>10.00</td>", Regex.Replace(browser.Html, "<td[^>]*>", "<td>"));
    }

    [Fact]
    public void MonthlyReportOfAnEarlierYearKeepsToItsMonthAndNameWithApostrophe()
    {
        int agent;
        // The name gets an apostrophe, which the report must still match.
        string name = Db.Agent(out agent, project: "Year " + System.DateTime.Now.Ticks) + "'s";
        Db.Scalar("UPDATE user_master SET user_name = @p1 WHERE user_id = @p0", agent, name);
        Log(agent, "LOGIN", "11/10/2025 09:00");
        Log(agent, "LOGOUT", "11/10/2025 17:00");
        // A 3 hour session in November 2026 must not leak into the November 2025 report, so the
        // total stays 8.00.
        Log(agent, "LOGIN", "11/10/2026 09:00");
        Log(agent, "LOGOUT", "11/10/2026 12:00");
        string table = Table(Report("Monthly", "11/10/2025", agent.ToString()), name);
        Assert.Contains("Date : November 2025", table);
        Assert.Contains("<td>Monday</td><td>10-Nov-2025</td><td>09:00</td><td>17:00</td><td>0</td><td>8.00</td>", table);
        // The month runs to its last day, Sunday 30 Nov 2025.
        Assert.Contains("<td>Sunday</td><td>30-Nov-2025</td>", table);
        Assert.DoesNotContain("-2026", table);
        Assert.Contains("<td>Total hours</td><td>&nbsp;</td><td>&nbsp;</td><td>&nbsp;</td><td>&nbsp;</td><td>8.00</td>", table);
    }

    [Fact]
    public void LiveMonitorListsTodaysAgentsWithoutAdministrator()
    {
        int agent;
        string name = Db.Agent(out agent);
        var browser = new Browser().LogIn(name, "pw");
        browser.Get("Admin/home.aspx");
        // The agent starts a Tea break from home.aspx; the earliest log time and the state time
        // are then read back in the format the monitor shows.
        browser.Post("btnBreak", "Break_Type=" + Db.Scalar("SELECT break_id FROM agent_break_master WHERE break_name = 'Tea'"));
        string login = Db.Scalar("SELECT to_char(min(log_date), 'HH24:MI:SS') FROM ams_log WHERE user_id = @p0", agent).ToString();
        string state = Db.Scalar("SELECT to_char(state_time, 'HH24:MI:SS') FROM user_master WHERE user_id = @p0", agent).ToString();
        browser = new Browser().LogIn("admin", "admin");
        browser.Get("Admin/LiveMonitor.aspx");
        Assert.Contains("<th scope=\"col\">Sr. No.</th><th scope=\"col\">User Name</th><th scope=\"col\">Logged in at</th><th scope=\"col\">Current Status</th><th scope=\"col\">Time in Last Status</th>", browser.Html);
        // Each row holds a serial number, the name, the earliest login time, the break name as the
        // current status, and the state time.
        Assert.Matches("<td>\\d+</td><td>" + name + "</td><td>" + login + "</td><td>Tea</td><td>" + state + "</td>", browser.Html);
        Assert.DoesNotContain("<td>admin</td>", browser.Html);
    }
}
