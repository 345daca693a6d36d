using System;
using System.Data;
using System.Web;

public partial class Admin_LiveMonitor : MyDataPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Passes this page's file name, with and without extension, and the session user id; the
        // three right labels go by reference.
        base.IsAuthenticatedUser(System.IO.Path.GetFileName(HttpContext.Current.Request.Url.AbsolutePath),
                                System.IO.Path.GetFileNameWithoutExtension(HttpContext.Current.Request.Url.AbsolutePath),
                                Convert.ToString(Session["UserId"]),
                                ref lblAddRight, ref lblEditRight, ref lblDelRight);

        // Runs on every load, postbacks included, so the grid always shows fresh data.
        GetData();
    }

    private void GetData()
    {
        // Lists today's log rows for every user except id 1, with times in hh:mm:ss (style 108); a
        // user gets one row per distinct state and state-time pair.
        dtTemp = FunctionClassObj.GetData("SELECT Row_Number() OVER(ORDER BY User_Name ) [Sr. No.],User_Name [User Name],CONVERT(VARCHAR,MIN(Log_Date),108) [Logged in at],User_State [Current Status],CONVERT(VARCHAR,State_Time,108) [Time in Last Status] FROM USER_MASTER UM JOIN AMS_Log AL ON UM.User_Id=AL.User_ID WHERE UM.USER_ID<>1 AND CONVERT(DATE,Log_Date)=CONVERT(DATE,GETDATE()) GROUP BY USER_NAME,User_State,CONVERT(VARCHAR,State_Time,108) ORDER BY USER_NAME ");
        GridView1.DataSource = dtTemp;
        GridView1.DataBind();
    }
}
