using System.Web.UI;

/// <summary>
/// Master page of the administration editors (AddLog, AgentBreakMaster, projectmaster): holds the
/// ScriptManager, shows messages, and lets export buttons post back in full from an UpdatePanel.
/// </summary>
public class Administrator_MasterPage : MasterPage
{
    protected ScriptManager ScriptManager1;

    public void registerpostback(Control control)
    {
        ScriptManager1.RegisterPostBackControl(control);
    }

    public void DisplayError(string error)
    {
        Alert(error);
    }

    public void DisplayMessage(string message)
    {
        Alert(message);
    }

    private void Alert(string text)
    {
        ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "", "alert('" + text.Replace("'", "") + "')", true);
    }
}
