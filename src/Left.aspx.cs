/*
 * Builds the master menu for the logged-in user on first load. It reads shown Menu_Master rows:
 * all of them for user id "1", or only those opened by the user's Rights_Master entries. It then
 * keeps Master rows with Sub_Menu_Type 1 and binds them to dlMaster.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class Left : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.WebControls.DataList dlMaster;
    protected AjaxControlToolkit.AccordionPane AccordionPane1;
    protected AjaxControlToolkit.Accordion Accordion1;
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    FunctionClass functionClassObj = new FunctionClass();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["UserId"] == null)
        {
            // Passing false does not end the response, so the return below is what stops the menu
            // code from running.
            Response.Redirect("LoginMessage.aspx", false);
            return;
        }
        // The menu is queried and bound only on the first request, not on postbacks.
        if (!this.IsPostBack)
        {
            System.Data.DataTable dtRights = new System.Data.DataTable();
            System.Data.DataTable dtMenu = new System.Data.DataTable();
            if (Convert.ToString(Session["UserId"]) == "1")
            {
                dtRights = functionClassObj.GetData("SELECT  Form_Url,Menu_Name,Menu_Type,Sub_Menu_Type FROM Menu_Master WHERE Show_In_Menu =1 ORDER BY Order_No");
            }
            else
            {
                // Doubling single quotes keeps the session user id inside the quoted SQL literal.
                dtRights = functionClassObj.GetData("SELECT  Form_Url,Menu_Name,Menu_Type,Sub_Menu_Type FROM Rights_Master JOIN Menu_Master ON Rights_Master.Form_Id = Menu_Master.Form_Id WHERE Form_Open = 1 AND Show_In_Menu =1 AND User_Id = '" + Convert.ToString(Session["UserId"]).Replace("'", "''") + "' ORDER BY Order_No");
            }
            dtMenu = functionClassObj.FilterRecords(dtRights, "Menu_Type = 'Master'");
            // When no row matches, dlMaster is left unbound.
            if (functionClassObj.FilterRecords(dtMenu, "Sub_Menu_Type = 1").Rows.Count > 0)
            {
                dlMaster.DataSource = functionClassObj.FilterRecords(dtMenu, "Sub_Menu_Type = 1");
                dlMaster.DataBind();
            }
        }
    }
}
