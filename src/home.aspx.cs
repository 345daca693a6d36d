/*
 * Code-behind for a user's status page that tracks login time, breaks and working hours against
 * the AMS_LOG and User_Master tables. Page_Load needs a session user id, fills the break-type list
 * and today's figures, and restores an open break from User_Master. btnBreak_Click switches
 * between break and work, using the button's own text to tell which way. Starting a break writes
 * it to User_Master, and ending it logs the interval to AMS_LOG. Timer1_Tick refreshes the clock
 * and working hours and stamps Last_Update_time.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.SessionState;
using System.Web.Configuration;


public partial class Admin_Home : MyDataPage, IRequiresSessionState
{
    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal, so O'Neil
    /// becomes O''Neil; null is returned unchanged.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["UserId"] == null)
        {
            // The one-argument Redirect ends the response, so the code below never runs without a
            // session user id.
            Response.Redirect("../LoginMessage.aspx");
        }

        if (!IsPostBack)
        {
            // The hh pattern gives a 12-hour clock, and the string carries no AM/PM marker.
            lblTime.Text = DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss");
            // Only user id "1" gets the panel hidden and the timer off; every other user gets
            // both.
            if (Session["UserId"].ToString() != "1")
            {
                Panel1.Visible = true;

                Timer1.Enabled = true;
            }
            else
            {
                Panel1.Visible = false;

                Timer1.Enabled = false;
            }

            FunctionClassObj.BindDropDown(ref Break_Type, "SELECT BREAK_ID,BREAK_NAME FROM Agent_Break_Master ORDER BY 2");

            // Comparing dates as style-103 strings (dd/mm/yyyy) matches any time on today's date,
            // and DATEDIFF counts whole minute boundaries.
            TotalBreakTime.Text = FunctionClassObj.ExecuteScalarString("SELECT SUM(DATEDIFF(Minute,start_time,End_Time)) FROM AMS_LOG WHERE UserState='BREAK' AND CONVERT(VARCHAR,Log_Date,103)=CONVERT(VARCHAR,GETDATE(),103) AND USer_Id=" + Session["UserId"].ToString());

            lblState.Text = Session["UserState"].ToString();

            loginTime.Text = "Login Time :" + FunctionClassObj.ExecuteScalarString("SELECT CONVERT(VARCHAR,Min(Start_Time),108) FROM AMS_LOG WHERE UserState='Login' AND CONVERT(VARCHAR,Log_Date,103)=CONVERT(VARCHAR,GETDATE(),103) AND USer_Id=" + Session["UserId"].ToString());

            // Minutes from today's first LOGIN start to now, minus today's break minutes, printed
            // as hours:minutes. A 09:00 login at 13:30 with 30 minutes of breaks gives 270 - 30 =
            // 240, shown as "4:0" because minutes are not zero-padded.
            WorkingHr.Text = "Total Working Hr : " + FunctionClassObj.ExecuteScalarString("select CONVERT(VARCHAR,(DATEDIFF(MINUTE,MIN(CASE WHEN UserState='LOGIN' THEN START_TIME END) ,GETDATE())-ISNULL(SUM(CASE WHEN UserState= 'Break' THEN Datediff(MINUTE,Start_time,End_Time) ELSE 0 END),0))/60)+':'+CONVERT(VARCHAR,(DATEDIFF(MINUTE,MIN(CASE WHEN UserState='LOGIN' THEN START_TIME END) ,GETDATE())-ISNULL(SUM(CASE WHEN UserState= 'Break' THEN Datediff(MINUTE,Start_time,End_Time) ELSE 0 END),0))%60)  from AMS_LOG WHERE CONVERT(VARCHAR,Log_Date,103)=CONVERT(VARCHAR,GETDATE(),103) AND USer_Id=" + Session["UserId"].ToString());


            // A page reopened mid-break gets its button and start time back, and its break type is
            // found by mapping the break name stored in User_State back to its id.
            if (lblState.Text == "Break")
            {
                btnBreak.Text = "Ready";
                BreakStartFrom.Text = FunctionClassObj.ExecuteScalarString("SELECT State_Time FROM USer_Master WHERE User_Id=" + Session["UserId"].ToString());
                FunctionClassObj.SelectValue(ref Break_Type, FunctionClassObj.ExecuteScalarString("SELECT Break_Id FROM Agent_Break_Master Where Break_Name='" + SqlText(FunctionClassObj.ExecuteScalarString("SELECT User_State FROM USer_Master WHERE USER_ID='" + Session["UserId"].ToString() + "'")) + "'"));

            }
        }

    }

    protected void btnBreak_Click(object sender, EventArgs e)
    {
        // The button text is kept in view state across postbacks, so it records whether a break is
        // running.
        if (btnBreak.Text == "Break")
        {
            btnBreak.Text = "Ready";
            BreakStartFrom.Text = FunctionClassObj.ExecuteScalarString("SELECT GETDATE()");
            // User_State gets the break's display name and State_Time gets the start; the else
            // branch reads State_Time back as this break's start.
            FunctionClassObj.ExecuteCommand("UPDATE User_Master SET User_State='" + SqlText(Break_Type.SelectedItem.Text) + "' , State_Time=GETDATE(),Last_State_Start_Time=GETDATE(),Last_State='Break',Last_Update_time=GETDATE() WHERE USER_ID=" + Session["UserId"].ToString() );
            Session["UserState"] = "Break";
            lblState.Text = "Break";

        }
        else
        {
            btnBreak.Text = "Break";
            Session["UserState"] = "ON WORK";
            lblState.Text = "ON WORK";


            // Writes the finished break as a BREAK row running from the stored STATE_TIME to now.
            // It runs before the totals below are recomputed, so they include this break.
            FunctionClassObj.ExecuteCommand("INSERT INTO AMS_LOG  (LOG_DATE,User_ID,UserState,Break_ID,Start_Time,End_Time,Ip_Add) VALUES (GETDATE()," + Session["UserId"].ToString() + ",'BREAK'," + FunctionClassObj.StringToInt(Break_Type.SelectedValue) + ",'" + SqlText(FunctionClassObj.ExecuteScalarString("SELECT STATE_TIME FROM USER_MASTER WHERE USER_ID=" + Session["UserID"].ToString())) + "',GETDATE(),'" + SqlText(this.RequestingComputer()) + "')");

            this.UpdateStates(Session["UserId"].ToString(), "ON WORK", "0", "GETDATE()", "GETDATE()", this.RequestingComputer());

            TotalBreakTime.Text = FunctionClassObj.ExecuteScalarString("SELECT SUM(DATEDIFF(Minute,start_time,End_Time)) FROM AMS_LOG WHERE UserState='BREAK' AND CONVERT(VARCHAR,Log_Date,103)=CONVERT(VARCHAR,GETDATE(),103) AND USer_Id=" + Session["UserId"].ToString() );

            WorkingHr.Text = "Total Working Hr : " + FunctionClassObj.ExecuteScalarString("select CONVERT(VARCHAR,(DATEDIFF(MINUTE,MIN(CASE WHEN UserState='LOGIN' THEN START_TIME END) ,GETDATE())-ISNULL(SUM(CASE WHEN UserState= 'Break' THEN Datediff(MINUTE,Start_time,End_Time) ELSE 0 END),0))/60)+':'+CONVERT(VARCHAR,(DATEDIFF(MINUTE,MIN(CASE WHEN UserState='LOGIN' THEN START_TIME END) ,GETDATE())-ISNULL(SUM(CASE WHEN UserState= 'Break' THEN Datediff(MINUTE,Start_time,End_Time) ELSE 0 END),0))%60)  from AMS_LOG WHERE CONVERT(VARCHAR,Log_Date,103)=CONVERT(VARCHAR,GETDATE(),103) AND USer_Id=" + Session["UserId"].ToString() );

            // Clearing the selection means the next break starts with no type chosen.
            Break_Type.SelectedIndex = -1;
            BreakStartFrom.Text = "";
        }
    }

    protected void Timer1_Tick(object sender, EventArgs e)
    {
        lblTime.Text = DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss");

        WorkingHr.Text = "Total Working Hr : " + FunctionClassObj.ExecuteScalarString("select CONVERT(VARCHAR,(DATEDIFF(MINUTE,MIN(CASE WHEN UserState='LOGIN' THEN START_TIME END) ,GETDATE())-ISNULL(SUM(CASE WHEN UserState= 'Break' THEN Datediff(MINUTE,Start_time,End_Time) ELSE 0 END),0))/60)+':'+CONVERT(VARCHAR,(DATEDIFF(MINUTE,MIN(CASE WHEN UserState='LOGIN' THEN START_TIME END) ,GETDATE())-ISNULL(SUM(CASE WHEN UserState= 'Break' THEN Datediff(MINUTE,Start_time,End_Time) ELSE 0 END),0))%60)  from AMS_LOG WHERE CONVERT(VARCHAR,Log_Date,103)=CONVERT(VARCHAR,GETDATE(),103) AND USer_Id=" + Session["UserId"].ToString());


        // Each tick stamps the user's row with the current database time.
        FunctionClassObj.ExecuteScalar("Update User_Master Set Last_Update_time=GETDATE() WHERE User_Id=" + FunctionClassObj.StringToInt(Session["UserId"].ToString()));
    }
}
