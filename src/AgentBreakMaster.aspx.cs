/*
 * Runs a single-record editor and a search view over AMS_Log rows, leaving out every row whose
 * User_Id is 1. The form shows one row at a time: currentPosition is a 1-based row number in
 * Log_Date order, kept between postbacks in lblCurrentPosition, and GetData loads only that row
 * into dtMain for DisplayData to copy into the controls. MyRefresh handles add, save, delete and
 * first/previous/next/last by changing currentPosition or the table and then reloading. lblMode
 * ("Add", "Edit" or empty) decides which buttons ButtonEnableDisable turns on. Two search paths,
 * searchRecords and SearchBtn_Click, fill dgvSearchGrid, and picking a grid row maps its
 * AMS_Log_ID back to a position for the editor.
 */
#region "Using"

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

#endregion

public partial class Admin_AgentBreakMaster : MyDataPage
{
    /// <summary>
    /// Runs on every request. TableName and TableOrderBy must be set before any GetData call.
    /// currentPosition is restored from lblCurrentPosition, so that label must always hold integer
    /// text or Convert.ToInt32 throws.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
          TableName = "AMS_Log";
          TableOrderBy = "Log_Date";
          currentPosition = Convert.ToInt32(lblCurrentPosition.Text);
        if (!IsPostBack)
        {       
            // Passes the page's file name, its base name and the session user id. The add, edit
            // and delete rights come back into the three labels as text, which MyRefresh later
            // compares with "False".
            this.IsAuthenticatedUser(Path.GetFileName(HttpContext.Current.Request.Url.AbsolutePath), Path.GetFileNameWithoutExtension(HttpContext.Current.Request.Url.AbsolutePath), Convert.ToString(Session["UserId"]), ref lblAddRight, ref lblEditRight, ref lblDelRight);
            // The user lists skip disabled users and User_Id 1, matching the User_Id<>1 filter
            // that every row query on this page applies.
            FunctionClassObj.BindDropDown(ref User_Name, "SELECT USER_ID,User_Name FROM User_Master WHERE Disabled_User=0 AND User_Id<>1 ORDER BY 2");
            FunctionClassObj.BindDropDown(ref Break_Type, "SELECT Break_ID,Break_Name FROM Agent_Break_Master ORDER BY 2");
            FunctionClassObj.BindDropDown(ref Search_User, "SELECT USER_ID,User_Name FROM User_Master WHERE Disabled_User=0 AND User_Id<>1 ORDER BY 2");
            FunctionClassObj.BindDropDown(ref Search_Break, "SELECT Break_ID,Break_Name FROM Agent_Break_Master ORDER BY 2");
            GetData();
            DisplayData();
            // When there is no row at the start position, the empty mode makes ButtonEnableDisable
            // leave only Add enabled.
            if (dtMain.Rows.Count <= 0) lblMode.Text = "";
        }
        Master.registerpostback(printExcel);
        Master.registerpostback(printWord);
        // Runs on each request, so the buttons follow the mode left by the previous request until
        // an event handler refreshes them again.
        ButtonEnableDisable(lblMode.Text);
    }

    #region "DisplayData"

    /// <summary>
    /// Copies the single row in dtMain into the form. lblRowId gets the timestamp-derived row_id
    /// that SaveCheck uses, and lblUniqueId gets the AMS_LOG_ID key that Delete and Save use.
    /// </summary>
    public override void DisplayData()
    {
        if (dtMain.Rows.Count > 0)
        {
            lblRowId.Text = dtMain.Rows[0]["row_id"].ToString();

            //select dropdown values
            FunctionClassObj.SelectValue(ref User_Name, dtMain.Rows[0]["User_id"].ToString());
            FunctionClassObj.SelectValue(ref User_State, dtMain.Rows[0]["UserState"].ToString());
            FunctionClassObj.SelectValue(ref Break_Type, dtMain.Rows[0]["Break_ID"].ToString());

            //select text box values
            Log_Time.Text = FunctionClassObj.DateToMDYDate(dtMain.Rows[0]["Log_Date"].ToString());
            Break_Off_Time.Text = FunctionClassObj.DateToMDYDate(dtMain.Rows[0]["END_Time"].ToString());

            // SQL returns the hour and minute parts without padding, so one-digit values get a
            // leading zero to match the list values; for example LogHR 9 becomes "09" while 14
            // stays "14".
            FunctionClassObj.SelectValue(ref FromHour, dtMain.Rows[0]["LogHR"].ToString().Length == 1 ?
            "0" + dtMain.Rows[0]["LogHR"].ToString() : dtMain.Rows[0]["LogHR"].ToString());

            FunctionClassObj.SelectValue(ref FromMinut, dtMain.Rows[0]["LogMIn"].ToString().Length == 1 ?
            "0" + dtMain.Rows[0]["LogMIn"].ToString() : dtMain.Rows[0]["LogMIn"].ToString());

            FunctionClassObj.SelectValue(ref BreakHR, dtMain.Rows[0]["BrHR"].ToString().Length == 1 ?
            "0" + dtMain.Rows[0]["BrHR"].ToString() : dtMain.Rows[0]["BrHR"].ToString());

            FunctionClassObj.SelectValue(ref BreakMin, dtMain.Rows[0]["BrMIn"].ToString().Length == 1 ?
            "0" + dtMain.Rows[0]["BrMIn"].ToString() : dtMain.Rows[0]["BrMIn"].ToString());
            // Sets BreakHR and BreakMin a second time from the END_Time text, replacing the values
            // just chosen from BrHR and BrMIn whenever that text is longer than 15 characters.
            BindHRMin(dtMain.Rows[0]["END_Time"].ToString(), ref BreakHR, ref BreakMin);

            lblUniqueId.Text = dtMain.Rows[0]["AMS_LOG_ID"].ToString(); 
        }
        else
        {
            ClearData();
        }
    }
    #endregion

    #region "ClearData"
    /// <summary>
    /// The chained assignment puts every dropdown back on its first item and empties both date
    /// boxes.
    /// </summary>
    public override void ClearData()
    {
        //for dropdown

        User_Name.SelectedIndex = Break_Type.SelectedIndex = User_State.SelectedIndex = FromHour.SelectedIndex = FromMinut.SelectedIndex = BreakHR.SelectedIndex = BreakMin.SelectedIndex = 0;
        //for textbox
        Break_Off_Time.Text = Log_Time.Text = "";
    }
    #endregion

    #region "MyRefresh"
    /// <summary>
    /// Each case changes currentPosition, lblMode or the table, then reloads through GetData and
    /// DisplayData. Every early return skips the final ButtonEnableDisable call, leaving the button
    /// states that Page_Load set.
    /// </summary>
    public override void MyRefresh(string command)
    {
        string startTime, endTime;     
        switch (command)
        {
            case "Add":
                {
                    // The right labels hold a boolean as text, so only the exact text "False"
                    // denies access.
                    if (lblAddRight.Text == "False")
                    {
                        DisplayError("Access Denied.");
                        this.cancel();
                        return;
                    }
                    lblMode.Text = "Add";
                    User_Name.Focus();
                    break;
                }
            case "Delete":
                {
                    if (lblDelRight.Text == "False")
                    {
                        DisplayError("Access Denied.");
                        return;
                    }
                   
                    
                    // Deletes by the AMS_LOG_ID on display, not by position. A zero or negative id
                    // skips the delete and the reload.
                    rowId = Convert.ToInt32(lblUniqueId.Text);
                    if (rowId > 0)
                    {
                        FunctionClassObj.ExecuteCommand("DELETE " + TableName + " WHERE Ams_Log_ID = " + rowId.ToString());

                        // Reloads the same position, which now holds the row that followed the
                        // deleted one.
                        GetData();
                        if (dtMain.Rows.Count > 0)
                        {
                            DisplayData();
                        }
                        else
                        {
                            // Reached when the deleted row was the last one. The largest row
                            // number becomes the new last position; for example, deleting row 5 of
                            // 5 moves the form to 4.
                            dtTemp = FunctionClassObj.GetData("SELECT MAX(Row_No) FROM (SELECT Row_Number() OVER (ORDER BY " + TableOrderBy + ") AS Row_No FROM " + TableName + " WHERE User_Id<>1) AS " + TableName + "");
                            // MAX over no rows is NULL, which the DataTable holds as DBNull, and
                            // DBNull.Value.ToString() is an empty string, so this test compares
                            // against "".
                            if (dtTemp.Rows[0][0].ToString() == DBNull.Value.ToString())
                            {
                                currentPosition = 1;
                                ClearData();
                            }
                            else
                            {
                                currentPosition = Convert.ToInt32(dtTemp.Rows[0][0].ToString());
                                GetData();
                                DisplayData();
                            }
                        }
                    }
                    this.AddUserLog("Log : " + lblUniqueId.Text + " Deleted.");
                    DisplayMessage("Record deleted successfully!!");

                    // This count covers all of AMS_LOG without the User_Id<>1 filter. When it is
                    // zero, the mode and position labels go back to their empty state.
                    if (FunctionClassObj.ExecuteScalar("SELECT Count(AMS_Log_ID) FROM AMS_LOG") == 0)
                    {
                        lblMode.Text = "";
                        lblRowId.Text = "0";
                        lblCurrentPosition.Text = "0";
                        DisplayError("No record to delete.");
                    }
                    break;
                }
            case "Save":
                {
                    //before saving start
                    #region "Before Saving"
                    //save authority check
                    if ((lblMode.Text == "Add" ? lblAddRight : lblEditRight).Text == "False")
                    {
                        DisplayError("Access Denied.");
                        return;
                    }
                    //save authority check end
                    if (lblMode.Text == "") return;
                    if (!this.SaveCheck()) return;
                    #endregion                                        
                    
                    //combine hrmin and datetime                
                    startTime = SqlEscape(FunctionClassObj.DateToMDY(Log_Time.Text.Trim())) + " " + FromHour.SelectedValue + ":" + FromMinut.SelectedValue;
                    // startTime joins the reformatted log date with the hour and minute lists, so
                    // "09" and "05" add " 09:05". Only the BREAK state takes its end from the
                    // break-off date and lists. Any other state stores startTime as the end too,
                    // giving a zero-length entry.
                    endTime = User_State.SelectedValue == "BREAK" ? SqlEscape(FunctionClassObj.DateToMDY(Break_Off_Time.Text.Trim())) + " " + BreakHR.SelectedValue + ":" + BreakMin.SelectedValue : startTime;                   

                    #region "Save"
                    if (lblMode.Text == "Add")
                    {
                        // The batch inserts and then selects SCOPE_IDENTITY, so lblUniqueId
                        // receives the new AMS_LOG_ID. Log_Date and Start_Time both get startTime.
                        lblUniqueId.Text = FunctionClassObj.ExecuteScalarString("INSERT INTO " + TableName + "(User_ID,UserState,Break_ID,Log_Date,Start_Time,End_Time) VALUES('" + User_Name.SelectedValue + "','" + User_State.SelectedValue + "','" + Break_Type.SelectedValue + "','" + startTime + "','" + startTime + "','" + endTime + "');SELECT SCOPE_IDENTITY()");

                        this.AddUserLog("Log : " + lblUniqueId.Text + " Added.");
                    }
                    else
                    {
                        // Updates by the AMS_LOG_ID that DisplayData placed in lblUniqueId.
                        FunctionClassObj.ExecuteCommand("UPDATE " + TableName + " SET User_ID = '" + User_Name.SelectedValue + "',UserState='" + User_State.SelectedValue + "',Break_ID='" + Break_Type.SelectedValue + "',Log_Date='" + startTime + "',Start_Time='" + startTime + "',End_Time='" + endTime + "' where AMS_LOG_ID=" + lblUniqueId.Text + "");                        
                        this.AddUserLog("Log : " + lblUniqueId.Text + " Edited.");
                    }
                    DisplayMessage("Record saved sucessfully!!");
                    // Recomputes the saved row's position in Log_Date order, because a new or
                    // changed Log_Date can move it. The form then stays on that row in Edit mode.
                    currentPosition = FunctionClassObj.ExecuteScalar("SELECT row_no FROM (SELECT *,row_number() Over (Order By " + TableOrderBy + ") AS row_no FROM " + TableName + " WHERE User_Id<>1) AS " + TableName + " WHERE AMS_Log_ID='" + lblUniqueId.Text + "'");
                    lblCurrentPosition.Text = Convert.ToString(currentPosition);
                    lblMode.Text = "Edit";
                    #endregion
                    break;
                }
            case "Cancel":
                {
                    // Only resets the mode; the controls keep whatever was typed until the next
                    // reload.
                    if (dtMain.Rows.Count > 0)
                        lblMode.Text = "Edit";
                    else
                        lblMode.Text = "";
                    break;
                }
            case "First":
                {
                    currentPosition = 1;
                    GetData();
                    DisplayData();
                    lblCurrentPosition.Text = Convert.ToString(currentPosition);
                    break;
                }
            case "Next":
                {
                    // Steps forward and, if that position holds no row, steps back. At row 7 of 7,
                    // position 8 returns nothing and the form stays on 7.
                    currentPosition = currentPosition + 1;
                    GetData();
                    if (dtMain.Rows.Count == 0)
                    {
                        currentPosition = currentPosition - 1;
                        GetData();
                    }
                    if (currentPosition < 0) currentPosition = 0;
                    DisplayData();
                    lblCurrentPosition.Text = Convert.ToString(currentPosition);
                    break;
                }
            case "Previous":
                {
                    // row_number starts at 1, so from position 1 the attempt at 0 returns nothing
                    // and the position goes back to 1.
                    currentPosition = currentPosition - 1;
                    GetData();
                    if (dtMain.Rows.Count == 0)
                    {
                        currentPosition = currentPosition + 1;
                        GetData();
                    }
                    DisplayData();
                    lblCurrentPosition.Text = Convert.ToString(currentPosition);
                    break;
                }
            case "Last":
                {
                    // An empty table yields NULL here, checked the same way as in Delete. The form
                    // is then cleared and the method returns before the button refresh.
                    dtTemp = FunctionClassObj.GetData("select max(row_no) from (select row_number() over (order by " + TableOrderBy + ") as row_no from " + TableName + " WHERE User_Id<>1) as " + TableName);
                    if (dtTemp.Rows[0][0].ToString() == DBNull.Value.ToString())
                    {
                        ClearData();
                        return;
                    }
                    currentPosition = Convert.ToInt32(dtTemp.Rows[0][0].ToString());
                    GetData();
                    DisplayData();
                    lblCurrentPosition.Text = Convert.ToString(currentPosition);
                    break;
                }
        }
        ButtonEnableDisable(lblMode.Text);
    }

    /// <summary>
    /// Function to use for optimistic concurrency check before saving
    /// </summary>        
    private bool SaveCheck()
    {
        // lblRowId holds row_id, the integer form of time_stamp loaded with the record.
        // CheckTimeStamp receives it only in Edit mode.
        rowId = Convert.ToInt32(lblRowId.Text);
        if (lblMode.Text == "Edit")
            if (!FunctionClassObj.CheckTimeStamp(TableName, rowId))
            {
                DisplayError("Record already Edited/Deleted by some other user.");
                return false;
            }

        // A BREAK entry needs an end date and a break type other than the first list item.
        if (User_State.SelectedValue == "BREAK" && Break_Off_Time.Text == "")
        {
            DisplayError("Break Time Required.");
            Break_Off_Time.Focus();
            return false;
        }

        if (User_State.SelectedValue == "BREAK" && Break_Type.SelectedIndex == 0)
        {
            DisplayError("Break Type Required.");
            Break_Type.Focus();
            return false;
        }
        return true;
    }

    private static string SqlEscape(string value)
    {
        // Doubles each single quote so the value can sit inside a quoted SQL literal. A null value
        // is returned as null.
        return value == null ? null : value.Replace("'", "''");
    }
    #endregion

    #region "Button Click"

    /// <summary>
    /// Add and Save go through MyButtonClick, while the other buttons call MyRefresh directly.
    /// </summary>
    protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
    {
        this.MyButtonClick("Add");
    }
    protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
    {
        this.MyButtonClick("Save");
    }

    protected void imgBtnCancel_Click(object sender, ImageClickEventArgs e)
    {
        this.MyRefresh("Cancel");
    }

    protected void imgBtnDelete_Click(object sender, ImageClickEventArgs e)
    {
        this.MyRefresh("Delete");
    }

    protected void imgBtnFirst_Click(object sender, ImageClickEventArgs e)
    {
        this.MyRefresh("First");
    }

    protected void imgBtnPrevious_Click(object sender, ImageClickEventArgs e)
    {
        this.MyRefresh("Previous");
    }

    protected void imgBtnNext_Click(object sender, ImageClickEventArgs e)
    {
        this.MyRefresh("Next");
    }

    /// <summary>
    /// Handles more than one button. Only imgBtnLast moves to the last record; any other sender
    /// switches the tab container to its second tab.
    /// </summary>
    protected void imgBtnLast_Click(object sender, ImageClickEventArgs e)
    {
        ImageButton b = (ImageButton)sender;
        if (b.ID == imgBtnLast.ID)
        {
            this.MyRefresh("Last");
        }
        else
        {
            TabContainer1.ActiveTabIndex = 1;            }
    }
    /// <summary>
    /// Add mode allows only Save and Cancel. Edit enables all eight buttons. Any other mode,
    /// including empty, leaves only Add enabled.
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
    #endregion

    /// <summary>
    /// The second criterion's validator is active only while a second column is chosen.
    /// </summary>
    protected void ddSearch1_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddSearch1.SelectedValue != "--Select--")
        {
            RequiredFieldValidator2.Enabled = true;
        }
        else
        {
            RequiredFieldValidator2.Enabled = false;
        }
    }
    protected void TabContainer1_ActiveTabChanged(object sender, EventArgs e)
    {
        switch (TabContainer1.ActiveTabIndex)
        {
            case 0:
                break;
            case 1:
                break;
        }
    }
    
    #region "Search Records"

    /// <summary>
    /// Builds a query over all searchable columns listed in ddSearch, optionally filtered by one or
    /// two criteria. It fills the grid and moves the editor to the first match.
    /// </summary>
    public void searchRecords()
    {
        try
        {
            string ColumnList = string.Empty;
            int count = 0;
            // Each ddSearch value has a one-letter type prefix before the column name.
            // Substring(1) strips the prefix, so a value nAMS_Log_ID adds AMS_Log_ID to the column
            // list.
            for (int i = 0; i < ddSearch.Items.Count; i++)
            {
                if (ddSearch.Items[i].Value != "--Select--")
                {
                    if (ColumnList == string.Empty)
                    {
                        ColumnList = ddSearch.Items[i].Value.Substring(1);
                    }
                    else
                    {
                        ColumnList = ColumnList + ", " + ddSearch.Items[i].Value.Substring(1);
                    }
                    count = count + 1;
                }
            }

            string strSql;
            // SrNo uses the same ordering and User_Id filter as GetData, so a match's SrNo equals
            // its editor position.
            strSql = "SELECT * FROM (SELECT row_number() OVER (ORDER BY " + TableOrderBy + ") SrNo, " + ColumnList + " FROM " + TableName + " WHERE User_Id<>1) " + TableName + "";

            if (txtSearch.Text != string.Empty && ddSearch.SelectedValue != "--Select--")
            {
                strSql = strSql + " WHERE " + ddSearch.SelectedValue.Substring(1);

                // A prefix of "n" marks a numeric column. Non-numeric search text stops the search
                // and reloads the current record.
                if (ddSearch.SelectedValue.Substring(0, 1) == "n")
                {
                    if (!FunctionClassObj.IsDecimal(txtSearch.Text.Trim()))
                    {
                        Master.DisplayError("Search Value should be Numeric");
                        currentPosition = Convert.ToInt32(lblCurrentPosition.Text);
                        GetData();
                        DisplayData();
                        txtSearch.Focus();
                        return;
                    }
                }

                // Start With, End With and Like become LIKE patterns with % after, before or
                // around the text. Any other operator value is inserted as it is. Single quotes
                // are removed from the search text.
                if (Search_Opr1.SelectedValue == "Start With")
                    strSql = strSql + " Like '" + txtSearch.Text.Trim().Replace("'", "") + "%' ";
                else if (Search_Opr1.SelectedValue == "End With")
                    strSql = strSql + " Like '%" + txtSearch.Text.Trim().Replace("'", "") + "' ";
                else if (Search_Opr1.SelectedValue == "Like")
                    strSql = strSql + " Like '%" + txtSearch.Text.Trim().Replace("'", "") + "%' ";
                else
                    strSql = strSql + " " + Search_Opr1.SelectedValue + " '" + txtSearch.Text.Trim().Replace("'", "") + "' ";

                if (ddSearch1.SelectedValue != "--Select--")
                {
                    // Every comparison appended above ends with a space, so the radio list's value
                    // can follow directly as the connector before the second column.
                    strSql = strSql + RadioButtonList1.SelectedValue + " " + ddSearch1.SelectedValue.Substring(1);

                    if (ddSearch1.SelectedValue.Substring(0, 1) == "n")
                    {
                        if (!FunctionClassObj.IsDecimal(txtSearch1.Text.Trim()))
                        {
                            Master.DisplayError("Search Value should be Numeric");
                            currentPosition = Convert.ToInt32(lblCurrentPosition.Text);
                            GetData();
                            DisplayData();
                            txtSearch1.Focus();
                            return;
                        }
                    }

                    if (Search_Opr2.SelectedValue == "Start With")
                        strSql = strSql + " Like '" + txtSearch1.Text.Trim().Replace("'", "") + "%' ";
                    else if (Search_Opr2.SelectedValue == "End With")
                        strSql = strSql + " Like '%" + txtSearch1.Text.Trim().Replace("'", "") + "' ";
                    else if (Search_Opr2.SelectedValue == "Like")
                        strSql = strSql + " Like '%" + txtSearch1.Text.Trim().Replace("'", "") + "%' ";
                    else
                        strSql = strSql + " " + Search_Opr2.SelectedValue + " '" + txtSearch1.Text.Trim().Replace("'", "") + "' ";
                }


            }

            dtTemp = FunctionClassObj.GetData(strSql);

            if (dtTemp.Rows.Count == 0)
            {
                Master.DisplayError("No Record Found.");
            }
            else
            {
                // The first matching row's SrNo becomes the editor position. When nothing matches,
                // the label keeps the old position.
                lblCurrentPosition.Text = dtTemp.Rows[0]["SrNo"].ToString();
                lblMode.Text = "Edit";
                dgvSearchGrid.DataSource = dtTemp;
                dgvSearchGrid.DataBind();
            }
            // Runs in both cases, reloading the editor from whatever position the label now holds.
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
    /// Cells[2] must hold the AMS_Log_ID. The query maps that id to its row number, which becomes
    /// the new position before the reload and the switch back to the first tab.
    /// </summary>
    protected void dgvSearchGrid_ItemCommand(object source, DataGridCommandEventArgs e)
    {
        if (e.CommandName == "Edit")
        {
            currentPosition = FunctionClassObj.ExecuteScalar("SELECT row_no FROM (SELECT AMS_Log_ID,row_number() Over (Order By " + TableOrderBy + ") AS row_no FROM " + TableName + " WHERE User_Id<>1) AS " + TableName + " WHERE AMS_Log_ID=@p0", Convert.ToInt32(e.Item.Cells[2].Text));
            lblCurrentPosition.Text = Convert.ToString(currentPosition);
            GetData();
            DisplayData();
            lblMode.Text = "Edit";
            ButtonEnableDisable(lblMode.Text);
            TabContainer1.ActiveTabIndex = 0;
        }
    }

    #endregion

    #region "Export Data"

    protected void printButton_Click(object sender, ImageClickEventArgs e)
    {
        // Column 0 is hidden before rendering, so it is left out of the printed or exported
        // output.
        dgvSearchGrid.Columns[0].Visible = false;
        StringWriter stringWrite = new StringWriter();
        HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
        dgvSearchGrid.RenderControl(htmlWrite);
        // The rendered grid HTML is kept in Session["PrintMe"], and the client script PrintOpen()
        // is registered to run on the page.
        Session["PrintMe"] = stringWrite.ToString();
        ScriptManager.RegisterClientScriptBlock(this, GetType(), "", "PrintOpen()", true);
    }
    protected void printExcel_Click(object sender, ImageClickEventArgs e)
    {
        dgvSearchGrid.Columns[0].Visible = false;
        ExportData(dgvSearchGrid, "Log.xls", "Excel");
    }

    protected void printWord_Click(object sender, ImageClickEventArgs e)
    {
        dgvSearchGrid.Columns[0].Visible = false;
        ExportData(dgvSearchGrid, "Log.doc", "Word");
    }

    #endregion

    #region "DisplayError and Message"

    public void DisplayError(string error)
    {
        Master.DisplayError(error);
    }
    public override void DisplayMessage(string message)
    {
        Master.DisplayMessage(message);
    }
    #endregion

    #region"Findout Hr.Min"
    /// <summary>
    /// Takes the two characters before the first colon as the hour and the two after it as the
    /// minute, so text containing "14:05:00" selects "14" and "05". Text of 15 characters or fewer
    /// is ignored.
    /// </summary>
    void BindHRMin(string strTime, ref DropDownList Hr, ref DropDownList Min)
    {
        if (strTime.Length > 15)
        {
            FunctionClassObj.SelectValue(ref Hr, strTime.Substring(strTime.IndexOf(':')-2, 2));
            FunctionClassObj.SelectValue(ref Min, strTime.Substring(strTime.IndexOf(':') + 1, 2));
        }
    }
    #endregion

    /// <summary>
    /// With both dates, the filter compares the date part of Start_Time and includes both ends. A
    /// From date alone compares the full Start_Time with that date, which counts from the start of
    /// the day.
    /// </summary>
    protected void SearchBtn_Click(object sender, EventArgs e)
    {
        string WhereCondition = "";
         string SQL;
        if (From_Date.Text != "" && To_Date.Text != "")
            WhereCondition += " AND Convert(date,Start_Time)>='" + SqlEscape(FunctionClassObj.DateToMDYDate(From_Date.Text)) + "' AND Convert(date,Start_Time) <='" + SqlEscape(FunctionClassObj.DateToMDYDate(To_Date.Text)) + "'";
        else if (From_Date.Text != "")
            WhereCondition += " AND Start_Time>='" + SqlEscape(FunctionClassObj.DateToMDYDate(From_Date.Text)) + "'";
        else if (To_Date.Text != "")
            WhereCondition += " AND Convert(date,Start_Time)<='" + SqlEscape(FunctionClassObj.DateToMDYDate(To_Date.Text)) + "'";

        // Index 0 is the unselected first item, so each filter applies only from index 1.
        if (Search_User.SelectedIndex > 0)
            WhereCondition += " AND UM.User_ID =" + Search_User.SelectedValue ;
        if (Search_Break.SelectedIndex > 0)
            WhereCondition += " AND AL.Break_Id =" + Search_Break.SelectedValue;

        // The break table is left-joined, so rows without a matching Break_Id still appear with a
        // null Break_Name. Users are inner-joined, so a row whose User_ID has no User_Master entry
        // is left out.
        SQL = "SELECT * FROM (SELECT row_number() OVER (ORDER BY Log_Date) SrNo,Ams_log_id,User_Name,UserState,Start_Time,End_Time,Break_Name " +
                "  FROM AMS_LOG AL JOIN USER_MASTER UM ON AL.User_ID=UM.User_Id " +
                " LEFT JOIN Agent_Break_Master AB ON AB.Break_Id=Al.Break_Id WHERE AL.User_Id<>1 " + WhereCondition + ") TableName ";
        dgvSearchGrid.DataSource =FunctionClassObj.GetData(SQL);
        dgvSearchGrid.DataBind();
    }

    #region "GetData"

    /// <summary>
    /// Function to getting data from database server and store it in dtMain
    /// </summary>
    public new void GetData()
    {
        // An empty table name stops the load with a message and leaves dtMain as it was.
        if (TableName == "")
        {
            DisplayMessage("Provide Table Name or Table Query in form design");
            return;

        }

        string sqlCmd = "SELECT * FROM (";
        // A TableQuery replaces the built query. " WHERE User_Id<>1" is appended after it, so it
        // must expose User_Id and row_no and must not end in a WHERE clause of its own.
        if (!string.IsNullOrEmpty(TableQuery))
        {
            sqlCmd += TableQuery;
        }
        else
        {
            // Adds row_id from time_stamp, row_no in TableOrderBy order, and the hour and minute
            // parts of Start_Time and End_Time that DisplayData pads.
            sqlCmd += "SELECT *,Convert(int, time_stamp) as row_id, row_number() over (order by " + TableOrderBy + ") as row_no," +
                "Datepart(HH,Start_Time) LogHR,Datepart(minute,Start_Time) LogMin, Datepart(HH,End_Time) BRHR,Datepart(minute,End_Time) BrMin " +
                "from " + TableName;
        }

        // Keeps only the row whose row_no equals currentPosition, so dtMain holds at most one row.
        sqlCmd += " WHERE User_Id<>1) as " + TableName + " where row_no = " + currentPosition.ToString();
        dtMain = FunctionClassObj.GetData(sqlCmd);
        if (dtMain.Rows.Count > 0)
        {
            // rowId is zero when no row matched.
            rowId = Convert.ToInt32(dtMain.Rows[0]["row_id"].ToString());
        }
        else
        {
            rowId = 0;
        }
    }

    #endregion
}
