using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
 
public partial class Admin_LogOut : MyDataPage
{
    /// <summary>
    /// Logout page: an open break is logged first, then the user row is cleared and a LOGOUT entry
    /// is written, then the session ends. Every path, including failures, ends at Login.aspx.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try{
            
            // A missing session value makes this throw, which the empty catch swallows, so nothing
            // is written; the sign-out in finally still runs.
            if(Session["UserState"].ToString()=="Break")
                FunctionClassObj.ExecuteCommand("INSERT INTO AMS_LOG " +
            " (LOG_DATE,User_ID,UserState,Break_ID,Start_Time,End_Time,Ip_Add) VALUES (GETDATE()," +
            Session["UserId"].ToString() + ",'BREAK',0,'" +(FunctionClassObj.ExecuteScalarString("SELECT STATE_TIME FROM USER_MASTER " +
            "WHERE USER_ID=" + Session["UserID"].ToString()) ?? "").Replace("'", "''") + "',GETDATE(),'" + (RequestingComputer() ?? "").Replace("'", "''") + "')");
            
            // Runs after the break row because that row reads STATE_TIME before the user's state
            // is reset here.
            FunctionClassObj.ExecuteCommand("UPDATE User_Master SET User_State='' , Login_Time='',Break_Time=NULL,Logout_Time=GETDATE(),Last_State_Start_Time=GETDATE(),Last_State='Log Out' WHERE USER_ID=" + Session["UserId"].ToString());

            FunctionClassObj.ExecuteCommand("INSERT INTO AMS_LOG " +
            " (LOG_DATE,User_ID,UserState,Break_ID,Start_Time,End_Time,Ip_Add) VALUES (GETDATE()," +
            Session["UserId"].ToString() + ",'LOGOUT',0,GETDATE(),GETDATE(),'" +(RequestingComputer() ?? "").Replace("'", "''") +"')");

        }catch{}
        finally
        {
            // Kept in finally so the sign-out and the redirect happen even when a database call fails.
            FormsAuthentication.SignOut();
            Session["UserId"] = "";
            Session.Abandon();
            Session.RemoveAll();
            Response.Redirect("Login.aspx");
        }      
    }
}
