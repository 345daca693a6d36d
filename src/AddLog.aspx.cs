/*
 * Maintains AMS_Log records one at a time, at a numbered position within the table ordered by
 * Log_Date, and adds search, print and export tabs. State that must survive a postback is held in
 * hidden labels: lblMode ("Add", "Edit" or ""), lblCurrentPosition, lblRowId, lblUniqueId and the
 * three rights labels. Page_Load rebuilds the base fields TableName, TableOrderBy and
 * currentPosition from them on every request. The image buttons pass command names to the base
 * MyButtonClick, and the MyRefresh override handles those same names. GetData fetches the row at
 * currentPosition into dtMain, DisplayData copies that row into the form, and ButtonEnableDisable
 * enables buttons according to the mode.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public partial class AddLog_Admin : MyDataPage
{
    /// <summary>
    /// Recasts the base Master to Administrator_MasterPage so the page can call its
    /// registerpostback, DisplayError and DisplayMessage; the cast throws if the page runs under a
    /// different master.
    /// </summary>
    public Administrator_MasterPage Master
    {
        get { return (Administrator_MasterPage)base.Master; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Table and sort column are set before anything else, because GetData and the position
        // queries build their SQL from them.
        TableName = "AMS_Log";
        TableOrderBy = "Log_Date";
        // The current position lives in lblCurrentPosition between requests; Convert.ToInt32
        // throws if that label does not hold an integer.
        currentPosition = Convert.ToInt32(lblCurrentPosition.Text);
        if (!IsPostBack)
        {
            // Passes the page file name and the name without extension (for example "AddLog.aspx"
            // and "AddLog") with the session user id; the rights come back in three labels that
            // later code compares with "False".
            IsAuthenticatedUser(System.IO.Path.GetFileName(HttpContext.Current.Request.Url.AbsolutePath), System.IO.Path.GetFileNameWithoutExtension(HttpContext.Current.Request.Url.AbsolutePath), Convert.ToString(Session["UserId"]), ref lblAddRight, ref lblEditRight, ref lblDelRight);
            // Lists are filled on the first request only and kept through view state; both user
            // lists leave out User_Id 1 and disabled users.
            FunctionClassObj.BindDropDown(ref User_Name, "SELECT USER_ID,User_Name FROM User_Master WHERE Disabled_User=0 AND User_Id<>1 ORDER BY 2");
            FunctionClassObj.BindDropDown(ref Break_Type, "SELECT Break_ID,Break_Name FROM Agent_Break_Master ORDER BY 2");
            FunctionClassObj.BindDropDown(ref Search_User, "SELECT USER_ID,User_Name FROM User_Master WHERE Disabled_User=0 AND User_Id<>1 ORDER BY 2");
            FunctionClassObj.BindDropDown(ref Search_Break, "SELECT Break_ID,Break_Name FROM Agent_Break_Master ORDER BY 2");
            GetData();
            DisplayData();
            // With no row at the starting position the mode is cleared, so ButtonEnableDisable
            // leaves only Add enabled.
            if (dtMain.Rows.Count <= 0)
                lblMode.Text = "";
        }

        // Both export buttons are registered with the master on every request, not only the first.
        Master.registerpostback(printExcel);
        Master.registerpostback(printWord);
        // Runs last so the buttons match the mode restored from lblMode or set during this
        // request.
        ButtonEnableDisable(lblMode.Text);
    }
    /// <summary>
    /// Copies the single row of dtMain into the form. lblRowId receives row_id, the time stamp used
    /// by SaveCheck to detect concurrent edits. lblUniqueId receives AMS_LOG_ID, the key used by
    /// update, delete and position lookups.
    /// </summary>
    public override void DisplayData()
    {
        if (dtMain.Rows.Count > 0)
        {
            lblRowId.Text = dtMain.Rows[0]["row_id"].ToString();
            FunctionClassObj.SelectValue(ref User_Name, dtMain.Rows[0]["User_id"].ToString());
            FunctionClassObj.SelectValue(ref User_State, dtMain.Rows[0]["UserState"].ToString());
            FunctionClassObj.SelectValue(ref Break_Type, dtMain.Rows[0]["Break_ID"].ToString());
            Log_Time.Text = FunctionClassObj.DateToMDYDate(dtMain.Rows[0]["Log_Date"].ToString());
            Break_Off_Time.Text = FunctionClassObj.DateToMDYDate(dtMain.Rows[0]["END_Time"].ToString());
            // Dates go into the text boxes, while the hour and minute of the same values are
            // picked out separately into their dropdowns.
            BindHRMin(dtMain.Rows[0]["Log_Date"].ToString(), ref FromHour, ref FromMinut);
            BindHRMin(dtMain.Rows[0]["END_Time"].ToString(), ref BreakHR, ref BreakMin);
            lblUniqueId.Text = dtMain.Rows[0]["AMS_LOG_ID"].ToString();
        }
        else
        {
            // When the position holds no row, it steps to the next record only if AMS_LOG has two
            // or more rows; with exactly one or none the form is cleared instead.
            if (FunctionClassObj.ExecuteScalar("SELECT Count(AMS_LOG_ID) FROM AMS_LOG") > 1)
                MyButtonClick("Next");
            else
                ClearData();
        }
    }
    /// <summary>
    /// Resets every dropdown to its first item and blanks both dates; lblRowId and lblUniqueId keep
    /// their values.
    /// </summary>
    public override void ClearData()
    {
        User_Name.SelectedIndex = Break_Type.SelectedIndex = User_State.SelectedIndex = FromHour.SelectedIndex = FromMinut.SelectedIndex = BreakHR.SelectedIndex = BreakMin.SelectedIndex = 0;
        Break_Off_Time.Text = Log_Time.Text = "";
    }
    /// <summary>
    /// Handles the command names sent by the image buttons. Each early return on a denied right
    /// skips the closing ButtonEnableDisable call.
    /// </summary>
    public override void MyRefresh(string command)
    {
        switch (command)
        {
            case "Add":
                if (lblAddRight.Text == "False")
                {
                    DisplayError("Access Denied.");
                    // A denied Add also calls base.cancel before leaving.
                    base.cancel();
                    return;
                }
                lblMode.Text = "Add";
                User_Name.Focus();
                break;
            case "Delete":
                if (lblDelRight.Text == "False")
                {
                    DisplayError("Access Denied.");
                    return;
                }
                // The shared rowId field is set from the displayed record's row_id just before the
                // base delete runs.
                rowId = Convert.ToInt32(lblRowId.Text);
                base.MyRefresh("Delete");
                AddUserLog("Log : " + lblUniqueId.Text + " Deleted.");
                DisplayMessage("Record deleted successfully!!");
                // Once the table is empty, the mode, row id and position labels are reset so the
                // next request starts at position 0 with only Add enabled.
                if (FunctionClassObj.ExecuteScalar("SELECT Count(AMS_Log_ID) FROM AMS_LOG") == 0)
                {
                    lblMode.Text = "";
                    lblRowId.Text = "0";
                    lblCurrentPosition.Text = "0";
                    DisplayError("No record to delete.");
                }
                break;
            case "Save":
                // Chooses the add right or the edit right from the current mode; the rights check
                // comes before the blank-mode and SaveCheck tests.
                if ((lblMode.Text == "Add" ? lblAddRight : lblEditRight).Text == "False")
                {
                    DisplayError("Access Denied.");
                    return;
                }
                if (lblMode.Text == "") return;
                if (SaveCheck() == false) return;
                string Login_time = null;
                string logout_time = null;
                // Start time is the converted date plus the chosen hour and minute; for example
                // FromHour "09" and FromMinut "30" append " 09:30".
                Login_time = FunctionClassObj.DateToMDY(Log_Time.Text.Trim()).Replace("'", "''") + " " + FromHour.SelectedValue + ":" + FromMinut.SelectedValue;
                // Only a BREAK state takes a separate end time; for any other state End_Time
                // equals Start_Time, and Log_Date always equals Start_Time.
                if (User_State.SelectedValue == "BREAK")
                    logout_time = FunctionClassObj.DateToMDY(Break_Off_Time.Text.Trim()).Replace("'", "''") + " " + BreakHR.SelectedValue + ":" + BreakMin.SelectedValue;
                else
                    logout_time = Login_time;

                if (lblMode.Text == "Add")
                {
                    // The INSERT and SELECT SCOPE_IDENTITY() run as one batch, so the new
                    // AMS_LOG_ID comes back and is stored in lblUniqueId for the log entry and the
                    // position lookup.
                    lblUniqueId.Text = FunctionClassObj.ExecuteScalarString("INSERT INTO " + TableName + "(User_ID,UserState,Break_ID,Log_Date,Start_Time,End_Time) VALUES('" + User_Name.SelectedValue + "','" + User_State.SelectedValue + "','" + Break_Type.SelectedValue + "','" + Login_time + "','" + Login_time + "','" + logout_time + "');SELECT SCOPE_IDENTITY()");
                    AddUserLog("Log : " + lblUniqueId.Text + " Added.");
                }
                else
                {
                    // Edits are keyed by the AMS_LOG_ID held in lblUniqueId, not by the position.
                    FunctionClassObj.ExecuteCommand("UPDATE " + TableName + " SET User_ID = '" + User_Name.SelectedValue + "',UserState='" + User_State.SelectedValue + "',Break_ID='" + Break_Type.SelectedValue + "',Log_Date='" + Login_time + "',Start_Time='" + Login_time + "',End_Time='" + logout_time + "' where AMS_LOG_ID=" + lblUniqueId.Text);
                    AddUserLog("Log : " + lblUniqueId.Text + " Edited.");
                }
                DisplayMessage("Record saved sucessfully!!");
                // Recomputes the saved record's position under the same Log_Date ordering, because
                // a changed date can move it; a record with the earliest Log_Date comes back as 1.
                currentPosition = FunctionClassObj.ExecuteScalar("SELECT row_no FROM (SELECT *,row_number() Over (Order By " + TableOrderBy + ") AS row_no FROM " + TableName + ") AS " + TableName + " WHERE AMS_Log_ID='" + lblUniqueId.Text + "'");
                lblCurrentPosition.Text = Convert.ToString(currentPosition);
                lblMode.Text = "Edit";
                base.GetData();
                DisplayData();
                break;
            // Cancel returns to Edit only when a record is loaded, otherwise to the blank mode.
            case "Cancel":
                if (dtMain.Rows.Count > 0)
                    lblMode.Text = "Edit";
                else
                    lblMode.Text = "";
                break;
            case "First":
            case "Next":
            case "Previous":
            case "Last":
                // Only the label is written here: whatever currentPosition holds now is what
                // Page_Load restores on the next request.
                lblCurrentPosition.Text = Convert.ToString(currentPosition);
                break;
                
        }
        ButtonEnableDisable(lblMode.Text);
    }
    /// <summary>
    /// Returns false and shows an error on the first failed rule. In Edit mode, CheckTimeStamp
    /// compares the stored row_id against the table. A BREAK state also needs a break-off date and
    /// a break type. Other states pass without further checks.
    /// </summary>
    private bool SaveCheck()
    {            
        rowId = Convert.ToInt32(lblRowId.Text);
        if (lblMode.Text == "Edit" && FunctionClassObj.CheckTimeStamp(TableName, rowId) == false)
        {
            DisplayError("Record already Edited/Deleted by some other user.");
            return false;
        }
        if (User_State.SelectedValue == "BREAK")
        {
            if (Break_Off_Time.Text == "")
            {
                DisplayError("Break Time Required.");
                Break_Off_Time.Focus();
                return false;
            }
            // SelectedIndex 0 counts as no break type chosen.
            if (Break_Type.SelectedIndex == 0)
            {
                DisplayError("Break Type Required.");
                Break_Type.Focus();
                return false;
            }
        }        
        return true;
    }
    /// <summary>
    /// Each handler sends one fixed command name to the base MyButtonClick; these names must match
    /// the cases in MyRefresh.
    /// </summary>
    protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e) { base.MyButtonClick("Add"); }
    protected void imgBtnSave_Click(object sender, ImageClickEventArgs e) { base.MyButtonClick("Save"); }
    protected void imgBtnCancel_Click(object sender, ImageClickEventArgs e) { base.MyButtonClick("Cancel"); }
    protected void imgBtnDelete_Click(object sender, ImageClickEventArgs e) { base.MyButtonClick("Delete"); }
    protected void imgBtnFirst_Click(object sender, ImageClickEventArgs e) { base.MyButtonClick("First"); }
    protected void imgBtnPrevious_Click(object sender, ImageClickEventArgs e) { base.MyButtonClick("Previous"); }
    protected void imgBtnNext_Click(object sender, ImageClickEventArgs e) { base.MyButtonClick("Next"); }
    protected void imgBtnLast_Click(object sender, ImageClickEventArgs e) { base.MyButtonClick("Last"); }
    /// <summary>
    /// "Add" enables only Save and Cancel, "Edit" enables every button, and any other mode,
    /// including "", enables only Add.
    /// </summary>
    public void ButtonEnableDisable(string Mode)
    {
        switch (Mode)
        {
            case "Add":
                imgBtnSave.Enabled = imgBtnCancel.Enabled = true;
                imgBtnAdd.Enabled = imgBtnDelete.Enabled = imgBtnFirst.Enabled = false;
                imgBtnPrevious.Enabled = imgBtnNext.Enabled = imgBtnLast.Enabled = false;
                break;
            case "Edit":
                imgBtnSave.Enabled = imgBtnCancel.Enabled = imgBtnAdd.Enabled = imgBtnDelete.Enabled = true;
                imgBtnFirst.Enabled = imgBtnPrevious.Enabled = imgBtnNext.Enabled = imgBtnLast.Enabled = true;
                break;
            default:
                imgBtnAdd.Enabled = true;
                imgBtnSave.Enabled = imgBtnCancel.Enabled = imgBtnDelete.Enabled = false;
                imgBtnFirst.Enabled = imgBtnPrevious.Enabled = imgBtnNext.Enabled = imgBtnLast.Enabled = false;
                break;
        }
    }

    protected void BtnSearch_Click(object sender, EventArgs e)
    {
        searchRecords();
    }   
    protected void ddSearch1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The validator for the second search value is active only while a second column is
        // chosen.
        if (ddSearch1.SelectedValue != "--Select--")
            RequiredFieldValidator2.Enabled = true;
        else
            RequiredFieldValidator2.Enabled = false;
    }
    protected void TabContainer1_ActiveTabChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Selects every column listed in ddSearch except "--Select--". Each item value carries a
    /// one-character type prefix ahead of the column name: the prefix is cut off with Substring(1),
    /// and "n" marks a numeric column. SrNo uses the same ordering as GetData, so a hit's SrNo is
    /// directly usable as a position. Any exception is shown through the master instead of
    /// propagating.
    /// </summary>
    public void searchRecords()
    {
        try
        {
            string columnList = string.Empty;
            int count = 0;
            for (int i = 0; i < (ddSearch.Items.Count); i++)
            {
                if (ddSearch.Items[i].Value != "--Select--")
                {
                    if (columnList == string.Empty)
                        columnList = ddSearch.Items[i].Value.Substring(1);
                    else
                        columnList = columnList + ", " + ddSearch.Items[i].Value.Substring(1);
                    count++;
                }
            }
            string sqlCmd = "SELECT * FROM (SELECT row_number() OVER (ORDER BY " + TableOrderBy + ") SrNo, " + columnList + " FROM " + TableName + ") " + TableName;
            // A WHERE clause is added only when both a search text and a first column are given;
            // the second condition is considered only inside this branch.
            if (txtSearch.Text != string.Empty && ddSearch.SelectedValue != "--Select--")
            {
                sqlCmd += " WHERE " + ddSearch.SelectedValue.Substring(1) + "";
                // A non-numeric value for an "n" column reloads the current record and stops
                // before any query runs.
                if (ddSearch.SelectedValue.Substring(0, 1) == "n" && FunctionClassObj.IsDecimal(txtSearch.Text.Trim()) == false)
                {
                    Master.DisplayError("Search Value should be Numeric");
                    currentPosition = Convert.ToInt32(lblCurrentPosition.Text);
                    GetData();
                    DisplayData();                        
                    txtSearch.Focus();
                    return;
                }
                else if (Search_Opr1.SelectedValue == "Start With")
                    sqlCmd += " Like '" + txtSearch.Text.Trim().Replace("'", "") + "%' ";
                else if (Search_Opr1.SelectedValue == "End With")
                    sqlCmd += " Like '%" + txtSearch.Text.Trim().Replace("'", "") + "' ";
                else if (Search_Opr1.SelectedValue == "Like")
                    sqlCmd += " Like '%" + txtSearch.Text.Trim().Replace("'", "") + "%' ";
                else
                    sqlCmd += Search_Opr1.SelectedValue + " '" + txtSearch.Text.Trim().Replace("'", "") + "' ";

                if (ddSearch1.SelectedValue != "--Select--")
                {
                    // The second condition is joined by the radio list's value, placed directly
                    // between the first condition and the second column.
                    sqlCmd += RadioButtonList1.SelectedValue + " " + ddSearch1.SelectedValue.Substring(1) + "";
                    if (ddSearch1.SelectedValue.Substring(0, 1) == "n" && FunctionClassObj.IsDecimal(txtSearch1.Text.Trim()) == false)
                    {
                        Master.DisplayError("Search Value should be Numeric");
                        currentPosition = Convert.ToInt32(lblCurrentPosition.Text);
                        GetData();
                        DisplayData();
                        txtSearch1.Focus();
                        return;
                    }
                    else if (Search_Opr2.SelectedValue == "Start With")
                        sqlCmd += " Like '" + txtSearch1.Text.Trim().Replace("'", "") + "%' ";
                    else if (Search_Opr2.SelectedValue == "End With")
                        sqlCmd += " Like '%" + txtSearch1.Text.Trim().Replace("'", "") + "' ";
                    else if (Search_Opr2.SelectedValue == "Like")
                        sqlCmd += " Like '%" + txtSearch1.Text.Trim().Replace("'", "") + "%' ";
                    else
                        sqlCmd += Search_Opr2.SelectedValue + " '" + txtSearch1.Text.Trim().Replace("'", "") + "' ";
                }
            }
            dtTemp = FunctionClassObj.GetData(sqlCmd);
            if (dtTemp.Rows.Count == 0)
                Master.DisplayError("No Record Found.");
            else
            {
                // The first hit becomes the current record; with no hits, the position stays as it
                // was.
                lblCurrentPosition.Text = dtTemp.Rows[0]["SrNo"].ToString();
                lblMode.Text = "Edit";
                dgvSearchGrid.DataSource = dtTemp;
                dgvSearchGrid.DataBind();
            }
            currentPosition = Convert.ToInt32(lblCurrentPosition.Text);
            GetData();
            DisplayData();
            TabContainer1.ActiveTabIndex = 1;
        }
        catch (Exception ex)
        {
            Master.DisplayError(ex.Message);
        }
    }
    /// <summary>
    /// Reads AMS_Log_ID from the row's third cell, finds its position with a parameterized query,
    /// loads that record and switches to the first tab.
    /// </summary>
    protected void dgvSearchGrid_ItemCommand(object source, DataGridCommandEventArgs e)
    {
        if (e.CommandName == "Edit")
        {
            currentPosition = FunctionClassObj.ExecuteScalar("SELECT row_no FROM (SELECT AMS_Log_ID,row_number() Over (Order By " + TableOrderBy + ") AS row_no FROM " + TableName + ") AS " + TableName + " WHERE AMS_Log_ID=@p0", Convert.ToInt32(e.Item.Cells[2].Text));
            lblCurrentPosition.Text = Convert.ToString(currentPosition);
            GetData();
            DisplayData();
            TabContainer1.ActiveTabIndex = 0;
        }
    }
    /// <summary>
    /// Hides the grid's first column, renders the grid to HTML in Session["PrintMe"] and registers
    /// a client call to PrintOpen().
    /// </summary>
    protected void printButton_Click(object sender, ImageClickEventArgs e)
    {
        dgvSearchGrid.Columns[0].Visible = false;
        StringWriter stringWrite = new StringWriter();
        HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
        dgvSearchGrid.RenderControl(htmlWrite);
        Session["PrintMe"] = stringWrite.ToString();
        ScriptManager.RegisterClientScriptBlock(this, GetType(), "", "PrintOpen()", true);
    }
    protected void printExcel_Click(object sender, ImageClickEventArgs e)
    {
        // The grid's first column is hidden before export, as it is for printing.
        dgvSearchGrid.Columns[0].Visible = false;
        ExportData(dgvSearchGrid, "AgentBreakMaster.xls", "Excel");
    }
    protected void printWord_Click(object sender, ImageClickEventArgs e)
    {
        dgvSearchGrid.Columns[0].Visible = false;
        ExportData(dgvSearchGrid, "AgentBreakMaster.doc", "Word");
    }

    public void DisplayError(string error)
    {
        Master.DisplayError(error);
    }
    public override void DisplayMessage(string message)
    {
        Master.DisplayMessage(message);
    }

    /// <summary>
    /// Acts only on strings longer than 15 characters. Takes the two characters before the first
    /// ':' as the hour and the two after it as the minute; for "… 14:35:00" that selects "14" and
    /// "35".
    /// </summary>
    private void BindHRMin(string strTime, ref DropDownList Hr, ref DropDownList Min)
    {
        if (strTime.Length > 15)
        {
            FunctionClassObj.SelectValue(ref Hr, strTime.Substring(strTime.IndexOf(':') - 2, 2));
            FunctionClassObj.SelectValue(ref Min, strTime.Substring(strTime.IndexOf(':') + 1, 2));
        }
    }
    protected void SearchBtn_Click(object sender, EventArgs e)
    {
        string condition = "";
        // The From date is compared against the full Start_Time, but the To date against
        // Convert(date, Start_Time), so every entry on the To day is included.
        if (From_Date.Text != "" && To_Date.Text != "")
            condition += " AND Start_Time>='" + FunctionClassObj.DateToMDYDate(From_Date.Text).Replace("'", "''") + "' AND Convert(date,Start_Time) <='" + FunctionClassObj.DateToMDYDate(To_Date.Text).Replace("'", "''") + "'";
        else if (From_Date.Text != "")
            condition += " AND Start_Time>='" + FunctionClassObj.DateToMDYDate(From_Date.Text).Replace("'", "''") + "'";
        else if (To_Date.Text != "")
            condition += " AND Convert(date,Start_Time)<='" + FunctionClassObj.DateToMDYDate(To_Date.Text).Replace("'", "''") + "'";

        // A user or break filter is added only when something past the first item is selected.
        if (Search_User.SelectedIndex > 0)
            condition += " AND UM.User_ID ="+Search_User.SelectedValue;

        if (Search_Break.SelectedIndex > 0)
            condition += " AND AL.Break_Id =" + Search_Break.SelectedValue;

        // The inner join to User_Master drops logs with no matching user, the left join keeps logs
        // without a break type, and User_Id 1 is excluded. This search only fills the grid and
        // leaves the current record unchanged.
        string strQuery = "SELECT * FROM (SELECT row_number() OVER (ORDER BY Log_Date) SrNo,Ams_log_id,User_Name,UserState,Start_Time,End_Time,Break_Name " +
                  "  FROM AMS_LOG AL JOIN USER_MASTER UM ON AL.User_ID=UM.User_Id " +
                  " LEFT JOIN Agent_Break_Master AB ON AB.Break_Id=Al.Break_Id WHERE AL.User_Id<>1 " + condition + ") TableName ";

        dgvSearchGrid.DataSource = FunctionClassObj.GetData(strQuery);
        dgvSearchGrid.DataBind();
    }    

    /// <summary>
    /// Declared without override, so calls on this page run this version, while Save calls
    /// base.GetData. Wraps TableQuery, or a default select that adds row_id and row_no, and keeps
    /// only row_no equal to currentPosition, giving zero or one row. For example, position 3 yields
    /// the third record by Log_Date. rowId becomes that row's row_id, or 0 when nothing matches.
    /// </summary>
    public void GetData()
    {
        if (TableName == "")
        {
            DisplayMessage("Provide Table Name or Table Query in form design");
            return;
        }
        string sqlCmd = "SELECT * FROM (";
        if (!string.IsNullOrEmpty(TableQuery))
            sqlCmd += TableQuery;
        else
            sqlCmd += "SELECT *,Convert(int, time_stamp) as row_id, row_number() over (order by " + TableOrderBy + ") as row_no from " + TableName;
        sqlCmd += ") as " + TableName + " where row_no = " + currentPosition.ToString();
        dtMain = FunctionClassObj.GetData(sqlCmd);
        if (dtMain.Rows.Count > 0)
            rowId = Convert.ToInt32(dtMain.Rows[0]["row_id"].ToString());
        else
            rowId = 0;
    }
}
