/*
 * Page code-behind that sends visitors with no session user id to LoginMessage.aspx and, on first
 * load, points the Home link at Default.aspx or UserDefault.aspx depending on that id.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls.Adapters;

public class Header : System.Web.UI.Page
{
    #region Controls
    protected HtmlHead Head1;
    protected System.Web.UI.WebControls.Image Company_Logo;
    protected LoginName LoginName1;
    protected HyperLink Home;
    protected HyperLink HyperLink1;
    protected HyperLink Logout;
    protected HyperLink ChangePassword;
    protected HtmlForm form1;
    #endregion

    #region Variables
    FunctionClass functionClassObj = new FunctionClass();
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["UserId"] == null)
        {
            // Passing false skips ending the response, so the return is what stops
            // Session["UserId"].ToString() below from running on null.
            Response.Redirect("LoginMessage.aspx", false);
            return;
        }
        if (!Page.IsPostBack)
        {
            // The id is compared as text, so only a value whose string form is exactly "1" gets
            // Default.aspx.
            if (Session["UserId"].ToString() == "1")
                Home.NavigateUrl = "Default.aspx";
            else
                Home.NavigateUrl = "UserDefault.aspx";
        }
    }
}
