/*
 * Builds an attendance report per employee and can send it to the browser as an Excel download.
 * Page_Load builds one SQL query from the Type and FromDate query-string values and a filter
 * clause held in Session["sqlQuery"]. GeneratePage then splits the result by user and adds a
 * heading block and a GridView for each user to the shared MyTable. MyTable is finally added to
 * PlaceHolder1. On a postback Page_Load runs before btntoExcel_Click, so the button renders a
 * MyTable that has just been rebuilt for that request.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Drawing;
    using System.Web.UI.WebControls;
    using System.IO;
    using System.Text;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    
    
    public class Admin_PreviewReport : global::MyDataPage, IRequiresSessionState {
        /// <summary>
        /// Created in the constructor, so each request starts with an empty table; GeneratePage
        /// fills it and ExportData renders it.
        /// </summary>
        private global::System.Web.UI.WebControls.Table MyTable;
        
        /// <summary>
        /// Heading text shown on the "Date :" row of every user; set in Page_Load before
        /// GeneratePage reads it.
        /// </summary>
        private string sDate = "";

        private string sTime = "";

        protected global::System.Web.UI.WebControls.Label getdate;
        
        protected global::System.Web.UI.WebControls.Button btntoExcel;
        
        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// GeneratePage replaces this grid and the bound-field fields below with new objects for
        /// each user, so after the loop they refer only to the last user's grid.
        /// </summary>
        private global::System.Web.UI.WebControls.GridView MyGridView;
        
        private global::System.Web.UI.WebControls.BoundField WeekDays;
        
        private global::System.Web.UI.WebControls.BoundField DATE;
        
        private global::System.Web.UI.WebControls.BoundField Login_Time;
        
        private global::System.Web.UI.WebControls.BoundField Logout_Time;
        
        private global::System.Web.UI.WebControls.BoundField Break_Time;
        
        private global::System.Web.UI.WebControls.BoundField LoginMinute;

        /// <summary>
        /// Typed view of Context.Profile, obtained by a cast.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Typed view of Context.ApplicationInstance, obtained by a cast.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Left empty so that RenderControl in ExportData can render MyTable's grids outside the
        /// server form without the page's form check throwing.
        /// </summary>
        public override void VerifyRenderingInServerForm(global::System.Web.UI.Control control) {
        }

        /// <summary>
        /// Does nothing unless Session["sqlQuery"] is set. Type and FromDate must both be in the
        /// query string, because calling ToString on a missing value throws.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            string sQuery = "";
            if (Session["sqlQuery"] != null) {
                // The CTE yields one row per user and calendar day in the period, so days with no
                // log entries still appear in the report.
                sQuery = "WITH CTE  AS ( ";
                if (Request.QueryString["Type"].ToString() == "Weekly") {
                    string sFromDate = Request.QueryString["FromDate"].ToString().Replace("'", "''");
                    // Each branch of the UNION shifts FromDate by n minus its DATEPART(DW)
                    // position, for n from 2 to 7, giving weekday positions 2 to 7 of FromDate's
                    // week. Example: if FromDate is at position 4, n=2 gives FromDate minus 2
                    // days. Under DATEFIRST 7 these positions are Monday to Saturday.
                    sQuery = sQuery + " SELECT DATEADD(DD, 2 - DATEPART(DW,'" + sFromDate + "'), '" + sFromDate + "') DateOne,USER_NAME,User_Id,Project_ID FROM USER_MASTER WHERE USER_ID<>1 UNION " +
                        " SELECT DATEADD(DD, 3 - DATEPART(DW, '" + sFromDate + "'), '" + sFromDate + "') DateOne,USER_NAME,User_Id,Project_ID FROM USER_MASTER WHERE USER_ID<>1 UNION " +
                        " SELECT DATEADD(DD, 4 - DATEPART(DW, '" + sFromDate + "'), '" + sFromDate + "') DateOne,USER_NAME,User_Id,Project_ID FROM USER_MASTER WHERE USER_ID<>1 " +
                        " UNION " +
                        " SELECT DATEADD(DD, 5 - DATEPART(DW, '" + sFromDate + "'), '" + sFromDate + "') DateOne,USER_NAME,User_Id,Project_ID FROM USER_MASTER WHERE USER_ID<>1 " +
                        " UNION " +
                        " SELECT DATEADD(DD, 6 - DATEPART(DW, '" + sFromDate + "'), '" + sFromDate + "') DateOne,USER_NAME,User_Id,Project_ID FROM USER_MASTER WHERE USER_ID<>1 " +
                        " UNION " +
                        " SELECT DATEADD(DD, 7 - DATEPART(DW, '" + sFromDate + "'), '" + sFromDate + "') DateOne,USER_NAME,User_Id,Project_ID FROM USER_MASTER WHERE USER_ID<>1 ) ";
                }
                else
                {
                    string sFromDate = Request.QueryString["FromDate"].ToString().Replace("'", "''");
                    // This is a recursive CTE. The anchor is the first of FromDate's month, built
                    // as the text month/01/year; the recursive part adds one day while the date
                    // stays in that month and is not after GETDATE(). A current month therefore
                    // stops at today.
                    sQuery = sQuery + " SELECT CONVERT(DATETIME,CAST(MONTH('" + sFromDate + "') AS VARCHAR) + '/' + '01/' +  + CAST(YEAR('" + sFromDate + "') AS VARCHAR)) DateOne,USER_NAME,User_Id,Project_ID FROM USER_MASTER WHERE " +
                        "USER_ID<>1   " +
                        "UNION ALL " +
                        "SELECT DateOne + 1,USER_NAME,User_Id,Project_ID FROM CTE  WHERE DateOne + 1 <= GETDATE() AND MONTH(DateOne + 1) = MONTH(DateOne))";
                }
                // The query groups by user and date. Login_Time is the earliest LOGIN start cut to
                // hh:mm, or '0:00' when there is none. A login with no logout gets the placeholder
                // 20:00. LoginMinute is the minutes from the first login to the last logout, or to
                // 20:00 on the login day, minus the break minutes. LoginMinute1 is the same value;
                // it stays in minutes for the total row. The log join matches by dd/mm/yyyy text
                // and by user name. The Session clause follows WHERE 1=1, so it has to begin with
                // a connective such as AND.
                sQuery = sQuery + " SELECT CTE.User_Name,CTE.Project_Id,CTE.USER_ID,DATENAME(WEEKDAY,MAX(cte.DateOne)) WeekDays, DATEPART(" + (Request.QueryString["Type"].ToString() == "Weekly" ? "DW" : "DAY") + ", MAX(cte.DateOne)) dateDay, REPLACE(CONVERT(VARCHAR,cte.DateOne,106),' ','-')[DATE], DatePart(WEEK,MAX(cte.DateOne)) WeekNo,DatePart(MONTH,MAX(cte.DateOne)) MonthNo, ISNULL(CONVERT(VARCHAR(5),MIN(CASE WHEN UserState='LOGIN' THEN Start_time END),108),'0:00') Login_Time, ISNULL(CONVERT(VARCHAR(5),CASE WHEN MIN(CASE WHEN UserState='LOGIN' THEN Start_time END)IS NOT NULL AND MAX(CASE WHEN UserState='LOGOUT' THEN Start_time END) IS NULL THEN '12/12/2000 20:00' ELSE MAX(CASE WHEN UserState='LOGOUT' THEN Start_time END)END,108),'0:00') Logout_Time, CONVERT(DECIMAL(10,2),ISNULL(SUM(CASE WHEN UserState= 'Break' THEN Datediff(MINUTE,Start_time,End_Time) ELSE 0 END),0)) Break_Time , CONVERT(DECIMAL(10,2),ISNULL(datediff(MINUTE,MIN(CASE WHEN UserState='LOGIN' THEN Start_time END),CASE WHEN MIN(CASE WHEN UserState='LOGIN' THEN Start_time END) IS NOT NULL AND  MAX(CASE WHEN UserState='LOGOUT' THEN Start_time END) IS NULL THEN CONVERT(VARCHAR,(MIN(CASE WHEN UserState='LOGIN' THEN Start_time END)),110)+' 20:00' ELSE MAX(CASE WHEN UserState='LOGOUT' THEN Start_time END) END),0) -SUM(CASE WHEN UserState= 'Break' THEN Datediff(MINUTE,Start_time,End_Time) ELSE 0 END)) LoginMinute, CONVERT(DECIMAL(10,2),ISNULL(datediff(MINUTE,MIN(CASE WHEN UserState='LOGIN' THEN Start_time END),CASE WHEN MIN(CASE WHEN UserState='LOGIN' THEN Start_time END) IS NOT NULL AND  MAX(CASE WHEN UserState='LOGOUT' THEN Start_time END) IS NULL THEN CONVERT(VARCHAR,(MIN(CASE WHEN UserState='LOGIN' THEN Start_time END)),110)+' 20:00' ELSE MAX(CASE WHEN UserState='LOGOUT' THEN Start_time END) END),0) -SUM(CASE WHEN UserState= 'Break' THEN Datediff(MINUTE,Start_time,End_Time) ELSE 0 END)) LoginMinute1  FROM CTE  LEFT JOIN ( " +
                " SELECT ams_log.*,UM.PRoject_Id,UM.USER_NAME FROM ams_log  LEFT JOIN USER_MASTER UM ON ams_log.User_Id = UM.User_Id " +
                " LEFT JOIN Agent_Break_Master ABM ON ABM.Break_ID = ams_log.Break_ID " +
                " LEFT JOIN Project_Master PM ON PM.Project_Id = UM.Project_Id " +
                " ) AL" +
                " ON CONVERT(VARCHAR, cte.DateOne ,103) = CONVERT(VARCHAR, AL.start_time ,103) " +
                " AND CTE.user_Name = AL.User_NAme " +
                "WHERE 1=1 " + Session["sqlQuery"].ToString() +
                " GROUP BY REPLACE(CONVERT(VARCHAR, cte.DateOne ,106),' ','-'),CTE.USER_NAME,CTE.Project_Id,CTE.USER_ID " +
                " ORDER BY dateDay,MonthNo,WeekNo,CTE.USER_NAME";
                // dtTemp and dtMain are not declared here; they are used as fields available to
                // this class.
                dtTemp = FunctionClassObj.GetData(sQuery);
                if (Request.QueryString["Type"].ToString() == "Weekly")
                {                    
                    // Needs at least one row with dateDay 7, the last day built for the week. Its
                    // "dd-Mon-yyyy" date has its dashes turned to spaces so it parses, and one day
                    // is added to get the week-ending date shown.
                    sDate = " Week Ending:" + Convert.ToDateTime(FunctionClassObj.FilterRecords(dtTemp, "Dateday=7").Rows[0]["Date"].ToString().Replace('-', ' ')).AddDays(1).ToString("dd MMM yyyy");
                }
                else
                {
                    string sFromDate = Request.QueryString["FromDate"].ToString().Replace("'", "''");
                    // For monthly reports the heading is the month name and year of FromDate, as
                    // SQL Server's DATENAME returns them.
                    sDate = FunctionClassObj.ExecuteScalarString("select DATENAME(MONTH,'" + sFromDate + "')+' '+ DATENAME(yyyy,'" + sFromDate + "')");
                }
                // The second table sets the order of users and which users appear. Only names with
                // Disabled_User=0 are listed, so rows for any other names in dtTemp are never
                // shown.
                GeneratePage(dtTemp, FunctionClassObj.GetData("SELECT distinct USER_NAME FROM USER_MASTER Where Disabled_User=0"));
            }
        }

        /// <summary>
        /// A page instance serves one request, so MyTable never carries rows over from an earlier
        /// request.
        /// </summary>
        public Admin_PreviewReport() {
            MyTable = new Table();           
        }
        
        /// <summary>
        /// For each user in dtUser that has rows in dt, this converts the minute columns to hours,
        /// appends a total row, and adds to MyTable two spacer rows, an "Employee" row, a "Date"
        /// row and a row holding that user's grid.
        /// </summary>
        private void GeneratePage(DataTable dt, DataTable dtUser)
        {
            MyTable.CellPadding = 1;
            MyTable.CellSpacing = 0;
            MyTable.BorderWidth = 0;
            MyTable.BackColor = System.Drawing.Color.White;
            for (int i = 0; dtUser.Rows.Count > i; i++)
            {
                // Quotes in the user name are doubled so the DataTable filter expression stays
                // valid for names that contain apostrophes.
                dtMain = FunctionClassObj.FilterRecords(dt, "User_Name='" + dtUser.Rows[i]["User_Name"].ToString().Replace("'", "''") + "'");
                if (dtMain.Rows.Count > 0)
                {
                    for (int k = 0; dtMain.Rows.Count > k; k++)
                   {
                       // Only today's row can show the 20:00 placeholder for a session that is
                       // still open, because earlier days are already complete.
                       if (dtMain.Rows[k]["Date"].ToString() == DateTime.Now.ToString("dd-MMM-yyyy"))
                       {
                           // Before 20:00 today, a Logout_Time of "20:00" means no logout has
                           // happened yet. The row is then shown as 0:00 with zero minutes, so the
                           // day does not count time up to 20:00 that has not passed.
                           if (DateTime.Now < Convert.ToDateTime(DateTime.Now.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + " 20:00:00", System.Globalization.CultureInfo.InvariantCulture) && dtMain.Rows[k]["Logout_Time"].ToString() == "20:00")
                           {
                               dtMain.Rows[k]["Logout_Time"] = "0:00";
                               dtMain.Rows[k]["LoginMinute"] = 0;
                               dtMain.Rows[k]["LoginMinute1"] = 0;
                               dtMain.AcceptChanges();
                           }
                       }

                        // LoginMinute and Break_Time are overwritten with hours here, while
                        // LoginMinute1 stays in minutes. Example: 510 minutes becomes 8.5.
                        dtMain.Rows[k]["LoginMinute"] = MinuteToHours(FunctionClassObj.StringToDecimal(dtMain.Rows[k]["LoginMinute"].ToString()));
                        dtMain.Rows[k]["Break_Time"] = MinuteToHours(FunctionClassObj.StringToDecimal(dtMain.Rows[k]["Break_Time"].ToString()));
                    }
                    DataRow dr = dtMain.NewRow();
                    dr["WeekDays"] = "Total hours";
                    // The total is summed from the raw minutes and converted once. Example: 510
                    // and 480 minutes give 990, which becomes 16.5 hours. Converting once avoids
                    // adding up values that were each rounded.
                    dr["LoginMinute"] = MinuteToHours(FunctionClassObj.StringToDecimal(dtMain.Compute("SUM(LoginMinute1)", "").ToString()));

                    // The total row sets only WeekDays and LoginMinute, so its other columns stay
                    // empty in the grid.
                    dtMain.Rows.Add(dr);
                    dtMain.AcceptChanges();

                    MyGridView = new GridView();
                    WeekDays = new BoundField();
                    DATE = new BoundField();
                    Login_Time = new BoundField();
                    Logout_Time = new BoundField();
                    Break_Time = new BoundField();
                    LoginMinute = new BoundField();

                    MyGridView.AutoGenerateColumns = false;
                    MyGridView.ForeColor = System.Drawing.Color.FromName("#000000");
                    MyGridView.BorderColor = System.Drawing.Color.FromName("#669999");
                    MyGridView.BorderWidth = 1;
                    MyGridView.CellPadding = 2;
                    MyGridView.Font.Name = "arial";
                    MyGridView.Font.Size = 10;

                    MyGridView.HeaderStyle.BackColor = System.Drawing.Color.FromName(" #95aeb1");
                    MyGridView.HeaderStyle.Font.Bold = true;
                    MyGridView.HeaderStyle.ForeColor = System.Drawing.Color.White;
                    MyGridView.HeaderStyle.BorderWidth = 1;
                    MyGridView.HeaderStyle.BorderColor = System.Drawing.Color.FromName("#669999");
                    MyGridView.RowStyle.ForeColor = System.Drawing.Color.FromName("#000000");
                    MyGridView.RowStyle.BackColor = System.Drawing.Color.FromName("#e9eeef");
                    
                    // The handler reads dtMain by row index. It fires during DataBind, while
                    // dtMain still holds this user's rows.
                    MyGridView.RowDataBound += new GridViewRowEventHandler(MyGridView_RowDataBound);

                    TableRow MyTableRow = new TableRow();
                    TableCell MyTableCell = new TableCell();

                    // Spacer row of height 10 placed before the employee heading.
                    MyTableRow.Height = 10;
                    MyTableRow.Cells.Add(MyTableCell);
                    MyTable.Rows.Add(MyTableRow);
                    MyTableRow.Cells.Add(MyTableCell);
                    MyTable.Rows.Add(MyTableRow);
                    MyTableRow = new TableRow();
                    MyTableCell = new TableCell();
                    // The user name is used as cell text exactly as it is stored.
                    MyTableCell.Text = "Employee : " + dtUser.Rows[i]["User_Name"].ToString();
                    MyTableRow.Cells.Add(MyTableCell);
                    MyTable.Rows.Add(MyTableRow);
                    MyTableRow = new TableRow();
                    MyTableCell = new TableCell();
                    MyTableCell.Text = "Date : " + sDate;
                    MyTableRow.Cells.Add(MyTableCell);
                    MyTable.Rows.Add(MyTableRow);
                    MyTableRow = new TableRow();
                    MyTableCell = new TableCell();
                    // Spacer row between the headings and the grid.
                    MyTableRow.Height = 10;
                    MyTableRow.Cells.Add(MyTableCell);
                    MyTable.Rows.Add(MyTableRow);
                    MyTableRow.Cells.Add(MyTableCell);
                    MyTable.Rows.Add(MyTableRow);
                    MyTableRow = new TableRow();
                    MyTableCell = new TableCell();

                    
                    // Each DataField must match a column alias in the SQL result; the header texts
                    // are what the report shows.
                    WeekDays.HeaderText = "Day";
                    WeekDays.DataField = "WeekDays";
                    DATE.HeaderText = "Date";
                    DATE.DataField = "DATE";
                    Login_Time.HeaderText = "Login Time";
                    Login_Time.DataField = "Login_Time";
                    Logout_Time.HeaderText = "Logout Time";
                    Logout_Time.DataField = "Logout_Time";
                    Break_Time.HeaderText = "Total Break Time";
                    Break_Time.DataField = "Break_Time";
                    LoginMinute.HeaderText = "Total Work Time";
                    LoginMinute.DataField = "LoginMinute";

                    MyGridView.Columns.Add(WeekDays);
                    MyGridView.Columns.Add(DATE);
                    MyGridView.Columns.Add(Login_Time);
                    MyGridView.Columns.Add(Logout_Time);
                    MyGridView.Columns.Add(Break_Time);
                    MyGridView.Columns.Add(LoginMinute);

                    // The style block for each column uses its index, so it depends on the order
                    // in which the columns were added above.
                    MyGridView.Columns[0].ItemStyle.HorizontalAlign = HorizontalAlign.Center;
                    MyGridView.Columns[0].ItemStyle.BorderWidth = 1;
                    MyGridView.Columns[0].ItemStyle.BorderColor = System.Drawing.Color.FromName("#669999");
                    MyGridView.Columns[0].ItemStyle.Width = 100;
                    MyGridView.Columns[1].ItemStyle.HorizontalAlign = HorizontalAlign.Center;
                    MyGridView.Columns[1].ItemStyle.BorderWidth = 1;
                    MyGridView.Columns[1].ItemStyle.BorderColor = System.Drawing.Color.FromName("#669999");
                    MyGridView.Columns[1].ItemStyle.Width = 100;
                    MyGridView.Columns[2].ItemStyle.HorizontalAlign = HorizontalAlign.Center;
                    MyGridView.Columns[2].ItemStyle.BorderWidth = 1;
                    MyGridView.Columns[2].ItemStyle.BorderColor = System.Drawing.Color.FromName("#669999");
                    MyGridView.Columns[2].ItemStyle.Width = 100;
                    MyGridView.Columns[3].ItemStyle.HorizontalAlign = HorizontalAlign.Center;
                    MyGridView.Columns[3].ItemStyle.BorderWidth = 1;
                    MyGridView.Columns[3].ItemStyle.BorderColor = System.Drawing.Color.FromName("#669999");
                    MyGridView.Columns[3].ItemStyle.Width = 100;
                    MyGridView.Columns[4].ItemStyle.HorizontalAlign = HorizontalAlign.Center;
                    MyGridView.Columns[4].ItemStyle.BorderWidth = 1;
                    MyGridView.Columns[4].ItemStyle.BorderColor = System.Drawing.Color.FromName("#669999");
                    MyGridView.Columns[4].ItemStyle.Width = 120;
                    MyGridView.Columns[5].ItemStyle.HorizontalAlign = HorizontalAlign.Center;
                    MyGridView.Columns[5].ItemStyle.BorderWidth = 1;
                    MyGridView.Columns[5].ItemStyle.BorderColor = System.Drawing.Color.FromName("#669999");
                    MyGridView.Columns[5].ItemStyle.Width = 120;

                    // The data is bound here, inside the loop, so each grid takes its rows from
                    // the dtMain of its own user.
                    MyGridView.DataSource = dtMain;
                    MyGridView.DataBind();
                    MyTableCell.Controls.Add(MyGridView);
                    MyTableRow.Cells.Add(MyTableCell);
                    MyTable.Rows.Add(MyTableRow);
                }
            }            
            // MyTable goes into the placeholder once, after all users have been processed.
            PlaceHolder1.Controls.Add(MyTable);
        }

        /// <summary>
        /// dtMain's row order matches the grid's data rows, so e.Row.RowIndex picks the source row.
        /// Header rows are excluded by the RowType check.
        /// </summary>
        void MyGridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if(e.Row.RowType == DataControlRowType.DataRow)
            {
                // Marks the total row added by GeneratePage, found by its "Total hours" label.
                if (dtMain.Rows[e.Row.RowIndex]["WeekDays"].ToString() == "Total hours")
                {
                    e.Row.Font.Bold = true;
                    e.Row.BackColor = System.Drawing.Color.FromName("#95aeb1");
                }
                // Weekend rows are detected by the day name that SQL's DATENAME returned.
                if (dtMain.Rows[e.Row.RowIndex]["WeekDays"].ToString() == "Saturday" || dtMain.Rows[e.Row.RowIndex]["WeekDays"].ToString() == "Sunday")
                {
                    e.Row.BackColor = System.Drawing.Color.FromName("#becdcf");
                }
            }
        }

        protected void btntoExcel_Click(object sender, EventArgs e)
        {
            // MyTable has already been rebuilt by Page_Load in this request. If
            // Session["sqlQuery"] was not set, the file holds an empty table.
            ExportData(MyTable, "Report.xls", "Excel");
        }
        /// <summary>
        /// Renders the table into a string and writes it as an attachment named fileName. Only the
        /// format "Excel" is handled; any other format shows a message instead.
        /// </summary>
        public void ExportData(Table gridViewToExport, String fileName, string fileFormat)
        {
            try
            {
                StringWriter swt = new StringWriter();
                HtmlTextWriter hw = new HtmlTextWriter(swt);
                StringBuilder stringBuilder = new StringBuilder();

                // The response is cleared first, so the download holds only the rendered table and
                // not the page markup produced so far.
                Response.Clear();
                Response.AddHeader("content-disposition", "attachment;filename=" + fileName);
                Response.Charset = "";

                this.Page.EnableViewState = false;

                switch (fileFormat)
                {
                    case "Excel":
                        Response.ContentType = "application/vnd.xls";
                        // The file holds the HTML markup that the Table control renders, sent with
                        // an Excel content type.
                        gridViewToExport.RenderControl(hw);
                        Response.Write(swt.ToString());
                        // Response.End stops the request by raising ThreadAbortException, so the
                        // break after it does not run.
                        Response.End();
                        break;
                    default:
                        DisplayMessage("No suitable file format found!!");
                        break;
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure is shown to the user as a message rather than sent as a file.
                DisplayMessage(ex.Message);
            }
        }
        /// <summary>
        /// Converts minutes to hours, rounded to two decimals. Example: 100 becomes 1.67. Zero or a
        /// negative value, such as breaks longer than the logged span, gives 0.
        /// </summary>
        private decimal MinuteToHours(decimal min)
        {
            if (min > 0)
            {
                return Math.Round(min / 60, 2);
            }
            else
            {
                return 0;
            }
        }
    }
}

#pragma warning restore 1591
