/*
 * Handles sign-in for a Web Forms page. A session that is already signed in is redirected at once.
 * Otherwise the posted user name and password are checked against the User_Master table, session
 * keys are set, the user's state changes are recorded, and the browser is sent to a home page.
 * User id "1" goes to ~/Admin/Default.aspx and every other id goes to ~/Admin/UserDefault.aspx.
 * Rejected credentials and errors are shown through ShowError and ErrorMessage.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class login : MyDataPage ,System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlLink Link1;
    protected System.Web.UI.HtmlControls.HtmlLink Link2;
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.WebControls.Image Company_Logo;
    protected System.Web.UI.WebControls.Label LblCompanyName;
    protected System.Web.UI.WebControls.Label ErrorMessage;
    protected System.Web.UI.HtmlControls.HtmlGenericControl ShowError;
    protected System.Web.UI.WebControls.TextBox UserName;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldAdminUserName;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender3;
    protected System.Web.UI.WebControls.TextBox Password;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldAdminPassword;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender4;
    protected System.Web.UI.WebControls.Label lblMessage1;
    protected System.Web.UI.WebControls.Button Login;
    protected System.Web.UI.WebControls.Button Cancel;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    /// <summary>
    /// The redirects pass endResponse false, so the rest of Page_Load still runs after a redirect
    /// is queued.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (Session["UserId"] != null)
        {
            if (Session["UserId"].ToString() == "1")
            {
                Response.Redirect("~/Admin/Default.aspx", false);
            }
            else
            {
                Response.Redirect("~/Admin/UserDefault.aspx", false);
            }
        }
        // Pressing Enter in the form triggers the Login button.
        this.Page.Form.DefaultButton = Login.UniqueID;
        UserName.Focus();
        if (!IsPostBack)
        {
            // The title is built from the company label only on the first request, not on
            // postbacks.
            this.Title = " :: " + LblCompanyName.Text + " : Login :: Developed By Example Labs";
        }
    }
    /// <summary>
    /// Looks up an enabled user by name, with single quotes stripped from the input. It then
    /// compares the decrypted stored password to the typed one as exact, case-sensitive strings.
    /// Only the first matching row is used.
    /// </summary>
    protected void AdminLogin_Click(object sender, EventArgs e)
    {
        try
        {
            dtTemp = FunctionClassObj.GetData("SELECT User_Id,CONVERT(Varchar(30),DECRYPTBYPASSPHRASE('YOUR_PASSPHRASE',User_Pwd)) Password,Last_State,Last_State_Start_Time,Last_Update_time FROM User_Master WHERE Disabled_User = 0 AND User_Name = '" + UserName.Text.Trim().Replace("'", "") + "'");
            if (dtTemp.Rows.Count > 0)
            {
                // A wrong password and an unknown name produce the same message.
                if (dtTemp.Rows[0]["Password"].ToString() != Password.Text)
                {
                    DisplayMessage("Invalid User Name or Password !!");
                    return;
                }
                Session["UserId"] = dtTemp.Rows[0]["User_Id"].ToString();
                Session["UserName"] = UserName.Text.Trim().Replace("'", "");
                Session["UserState"] = "ON WORK";

                // When the last recorded state was "Break", that break is logged to AMS_LOG with
                // its start time, last update time and the requester's address. Single quotes in
                // the address are doubled, and a null address becomes empty.
                if (dtTemp.Rows[0]["Last_State"].ToString() == "Break")
                {
                    FunctionClassObj.ExecuteCommand("INSERT INTO AMS_LOG  (LOG_DATE,User_ID,UserState,Break_ID,Start_Time,End_Time,Ip_Add) VALUES (GETDATE()," + dtTemp.Rows[0]["User_Id"].ToString() + ",'BREAK',0,'" + dtTemp.Rows[0]["Last_State_Start_Time"].ToString() + "','" + dtTemp.Rows[0]["Last_Update_time"].ToString() + "','" + (RequestingComputer() ?? "").Replace("'", "''") + "')");
                }
                // Records LOGIN and then ON WORK, in that order, which matches the UserState set
                // in the session.
                UpdateStates(dtTemp.Rows[0]["User_Id"].ToString(), "LOGIN", "0", "GETDATE()", "GETDATE()", RequestingComputer());
                UpdateStates(dtTemp.Rows[0]["User_Id"].ToString(), "ON WORK", "0", "GETDATE()", "GETDATE()", RequestingComputer());
                // Issues a non-persistent forms authentication cookie for the trimmed name before
                // the home page is chosen.
                FormsAuthentication.RedirectFromLoginPage(UserName.Text.Trim().Replace("'", ""), false);
                if (dtTemp.Rows[0]["User_Id"].ToString() == "1")
                {
                    Response.Redirect("~/Admin/Default.aspx", false);
                }
                else
                {
                    Response.Redirect("~/Admin/UserDefault.aspx", false);
                }
            }
            else
            {
                DisplayMessage("Invalid User Name or Password !!");
            }
        }
        catch (Exception ex)
        {
            // Any exception, including a database failure, is shown as its message text instead of
            // propagating.
            ShowError.Visible = true;
            ErrorMessage.Text = "Error : " + ex.Message;
        }
    }
    /// <summary>
    /// Makes the error area visible and puts msg in it.
    /// </summary>
    protected void DisplayMessage(string msg)
    {
        ShowError.Visible = true;
        ErrorMessage.Text = msg;
    }
}
