/*
 * Covers the project master page and the access rights that the admin pages check. ProjectTests
 * runs one project through add, a duplicate refusal that ignores case, edit, search, Word export
 * and delete, using a name made unique by the clock ticks. AccessRightsTests checks that a page
 * registers its menu and admin rights on its first visit, that agents need form_open to enter and
 * form_insert to add, and that visitors without a session are sent away.
 */
using System.Text.RegularExpressions;
using Xunit;

public class ProjectTests
{
    [Fact]
    public void AddRefuseDuplicateEditSearchExportAndDelete()
    {
        string name = "Project " + System.DateTime.Now.Ticks;
        var browser = new Browser().LogIn("admin", "admin");
        browser.Get("Admin/projectmaster.aspx");
        browser.Post("imgBtnAdd");
        // IsActive=on stands for a checked box; posting it empty later clears the flag.
        browser.Post("imgBtnSave", "Project_Name=" + name, "IsActive=on");
        Assert.Contains("alert('Record saved sucessfully!!')", browser.Html);
        Assert.Equal(true, Db.Scalar("SELECT isactive FROM project_master WHERE project_name = @p0", name));

        browser.Post("imgBtnAdd");
        // Only the case differs, so the duplicate check must ignore case and leave a single row.
        browser.Post("imgBtnSave", "Project_Name=" + name.ToUpper());
        Assert.Contains("alert('Record already Exists.')", browser.Html);
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM project_master WHERE project_name = @p0", name));

        browser.Post("imgBtnCancel");
        // Switches the tab container to its second tab, which holds the search grid.
        browser.Post("__EVENTTARGET=TabContainer1|1");
        // Finds the Edit link of the row whose name column follows two numeric columns.
        Match edit = Regex.Match(browser.Html, "__doPostBack\\(&#39;([^&]*dgvSearchGrid[^&]*)&#39;[^<]*</a></td><td>\\d+</td><td>\\d+</td><td>" + name + "</td>");
        Assert.True(edit.Success);
        browser.Post("__EVENTTARGET=" + edit.Groups[1].Value);
        Assert.Contains("value=\"" + name + "\"", browser.Html);
        // The apostrophe in the new name must be stored as typed and shown encoded as &#39; in the
        // value attribute.
        browser.Post("imgBtnSave", "Project_Name=" + name + " B's", "IsActive=");
        Assert.Equal(false, Db.Scalar("SELECT isactive FROM project_master WHERE project_name = @p0", name + " B's"));
        Assert.Contains("value=\"" + name + " B&#39;s\"", browser.Html);

        // Start With on the first 12 characters, "Project " plus four tick digits, narrows the
        // grid before the Word export.
        browser.Post("BtnSearch", "ddSearch=sProject_Name", "Search_Opr1=Start With", "txtSearch=" + name.Substring(0, 12));
        browser.Post("printWord");
        Assert.Equal("AgentBreakMaster.doc", browser.Response.Content.Headers.ContentDisposition.FileName);
        Assert.Contains("<td>" + name + " B", browser.Html);

        browser.Get("Admin/projectmaster.aspx");
        browser.Post("__EVENTTARGET=TabContainer1|1");
        // B[^<]* matches the renamed project however its apostrophe is encoded in the grid.
        browser.Post("__EVENTTARGET=" + Regex.Match(browser.Html, "__doPostBack\\(&#39;([^&]*dgvSearchGrid[^&]*)&#39;[^<]*</a></td><td>\\d+</td><td>\\d+</td><td>" + name + " B[^<]*</td>").Groups[1].Value);
        browser.Post("imgBtnDelete");
        Assert.Contains("alert('Record deleted successfully!!')", browser.Html);
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM project_master WHERE project_name = @p0", name + " B's"));
    }
}

public class AccessRightsTests
{
    [Fact]
    public void PageRegistersItselfWithRightsForFullControlUsers()
    {
        // Removing the menu row makes the admin's visit register LiveMonitor.aspx again, along
        // with a rights row that gives user 1 open and delete.
        Db.Scalar("DELETE FROM menu_master WHERE form_url = 'LiveMonitor.aspx'");
        new Browser().LogIn("admin", "admin").Get("Admin/LiveMonitor.aspx");
        object form = Db.Scalar("SELECT form_id FROM menu_master WHERE form_url = 'LiveMonitor.aspx' AND menu_name = 'LiveMonitor'");
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM rights_master WHERE form_id = @p0 AND user_id = 1 AND form_open AND form_delete", form));
        // Gives the registered row its menu name, type, order and show_in_menu flag.
        Db.Scalar("UPDATE menu_master SET menu_name = 'Live Monitor', menu_type = 'Master', sub_menu_type = 1, show_in_menu = true, order_no = 1 WHERE form_id = @p0", form);
    }

    [Fact]
    public void AgentWithoutRightsOrFormOpenGoesToUnauthorize()
    {
        int id;
        string agent = Db.Agent(out id, rights: false);
        var browser = new Browser().LogIn(agent, "pw");
        browser.Get("Admin/LiveMonitor.aspx");
        Assert.EndsWith("/unauthorize.aspx", browser.Url.AbsolutePath);
        Assert.Contains("not authorized", browser.Html);
        // A rights row with form_insert but with form_open false must still be refused, so entry
        // depends on form_open.
        Db.Scalar("INSERT INTO rights_master (form_id, user_id, form_open, form_insert) SELECT form_id, @p0, false, true FROM menu_master WHERE form_url = 'LiveMonitor.aspx'", id);
        browser.Get("Admin/LiveMonitor.aspx");
        Assert.EndsWith("/unauthorize.aspx", browser.Url.AbsolutePath);
    }

    [Fact]
    public void VisitorWithoutSessionGetsLoginMessageOrUnauthorize()
    {
        var browser = new Browser();
        // Without a session, Left.aspx goes to LoginMessage.aspx, while the pages listed below go
        // to unauthorize.aspx.
        browser.Get("Admin/Left.aspx");
        Assert.EndsWith("/Admin/LoginMessage.aspx", browser.Url.AbsolutePath);
        foreach (string page in new[] { "AddLog.aspx", "AgentBreakMaster.aspx", "projectmaster.aspx", "LiveMonitor.aspx" })
        {
            browser.Get("Admin/" + page);
            Assert.EndsWith("/unauthorize.aspx", browser.Url.AbsolutePath);
        }
    }

    [Fact]
    public void RightsGateAddSaveAndDelete()
    {
        int id;
        string agent = Db.Agent(out id, rights: false);
        // The agent may open the project page but holds no insert right.
        Db.Scalar("INSERT INTO rights_master (form_id, user_id, form_open) SELECT form_id, @p0, true FROM menu_master WHERE form_url = 'projectmaster.aspx'", id);
        var browser = new Browser().LogIn(agent, "pw");
        browser.Get("Admin/projectmaster.aspx");
        Assert.EndsWith("/projectmaster.aspx", browser.Url.AbsolutePath);
        long projects = (long)Db.Scalar("SELECT count(*) FROM project_master");
        foreach (string button in new[] { "imgBtnAdd", "imgBtnSave", "imgBtnDelete" })
        {
            // Save needs a loaded record, so the test opens the search tab and posts a fixed grid
            // event target first.
            if (button == "imgBtnSave")
            {
                browser.Post("__EVENTTARGET=TabContainer1|1");
                browser.Post("__EVENTTARGET=dgvSearchGrid$ctl01$ctl00");
            }
            browser.Post(button, "Project_Name=Denied " + button);
            Assert.Contains("alert('Access Denied.')", browser.Html);
        }
        // None of the denied posts may add a project.
        Assert.Equal(projects, Db.Scalar("SELECT count(*) FROM project_master"));

        // Granting form_insert then lets Add and Save through.
        Db.Scalar("UPDATE rights_master SET form_insert = true WHERE user_id = @p0", id);
        browser.Get("Admin/projectmaster.aspx");
        browser.Post("imgBtnAdd");
        browser.Post("imgBtnSave", "Project_Name=Added by " + agent);
        Assert.Contains("alert('Record saved sucessfully!!')", browser.Html);
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM project_master WHERE project_name = @p0", "Added by " + agent));
    }
}
