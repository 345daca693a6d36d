/*
 * Edits the rows of Project_Master one record at a time: add, save, cancel, delete and
 * first/previous/next/last navigation, plus a search tab that builds a filtered query and lists
 * the matches in a grid. Toolbar clicks pass a command word to the inherited MyButtonClick, and
 * the overridden MyRefresh handles the same command words. The state of the record on screen is
 * kept in label text so that it survives postbacks. Page_Load sets TableName and TableOrderBy and
 * restores currentPosition from its label before any event handler runs. lblMode ("Add", "Edit" or
 * empty) decides which toolbar buttons are enabled.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;

public class Admin_ProjectMaster : MyDataPage
{
    protected ImageButton imgBtnAdd;
    protected ImageButton imgBtnSave;
    protected ImageButton imgBtnCancel;
    protected ImageButton imgBtnDelete;
    protected ImageButton imgBtnFirst;
    protected ImageButton imgBtnPrevious;
    protected ImageButton imgBtnNext;
    protected ImageButton imgBtnLast;
    protected ImageButton ImageButton1;
    protected CollapsiblePanelExtender CollapsiblePanelExtender1;
    protected DropDownList ddSearch;
    protected DropDownList Search_Opr1;
    protected TextBox txtSearch;
    protected RadioButtonList RadioButtonList1;
    protected DropDownList ddSearch1;
    protected DropDownList Search_Opr2;
    protected TextBox txtSearch1;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected Button BtnSearch;
    protected Panel Panel2;
    protected UpdatePanel UpdatePanel2;
    /// <summary>
    /// Holds the Project_ID of the displayed record. The UPDATE filters on it, and after an insert
    /// it is set to the new identity.
    /// </summary>
    protected Label lblBreakId;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox Project_Name;
    protected CheckBox IsActive;
    protected ValidatorCalloutExtender ValidatorCalloutExtender1;
    /// <summary>
    /// Position of the displayed record in the Project_Name ordering, the same numbering as
    /// row_number() in the queries. It is kept as text and parsed on every load.
    /// </summary>
    protected Label lblCurrentPosition;
    /// <summary>
    /// The row_id column of the displayed record, used for the timestamp check and for delete.
    /// </summary>
    protected Label lblRowId;
    protected Label lblMode;
    /// <summary>
    /// The three right labels are filled by IsAuthenticatedUser and are later compared with the
    /// string "False".
    /// </summary>
    protected Label lblAddRight;
    protected Label lblEditRight;
    protected Label lblDelRight;
    protected TabPanel TabPanel1;
    protected ImageButton printButton;
    protected ImageButton printExcel;
    protected ImageButton printWord;
    protected DataGrid dgvSearchGrid;
    protected TabPanel TabPanel2;
    protected TabContainer TabContainer1;
    protected UpdatePanel UpdatePanel1;
    protected UpdateProgress UpdateProgress1;

    /// <summary>
    /// Typed view of the master page, so the page can call its registerpostback, DisplayError and
    /// DisplayMessage.
    /// </summary>
    public Administrator_MasterPage Master
    {
        get { return (Administrator_MasterPage)base.Master; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Set on every request, including postbacks, because the queries built in this page read
        // these fields.
        TableName = "Project_Master";
        TableOrderBy = "Project_Name";

        currentPosition = Convert.ToInt32(lblCurrentPosition.Text);

        if (!IsPostBack)
        {

            // Rights are checked only on the first load. The label texts carry the results through
            // later postbacks.
            IsAuthenticatedUser(Path.GetFileName(HttpContext.Current.Request.Url.AbsolutePath), Path.GetFileNameWithoutExtension(HttpContext.Current.Request.Url.AbsolutePath), Convert.ToString(Session["UserId"]), ref lblAddRight, ref lblEditRight, ref lblDelRight);

            GetData();
            DisplayData();

            // With no rows the mode stays blank, so only Add is enabled.
            if (dtMain.Rows.Count <= 0)
                lblMode.Text = "";
        }
        
        Master.registerpostback(printExcel);
        Master.registerpostback(printWord);
        

        //Button Enable Disable Condition
        ButtonEnableDisable(lblMode.Text);
    }
    /// <summary>
    /// Shows the first row of dtMain. When dtMain is empty but Project_Master holds more than one
    /// project, it moves Next instead. For example, with a count of 1 and an empty dtMain, the form
    /// is simply cleared.
    /// </summary>
    public override void DisplayData()
    {

        if (dtMain.Rows.Count > 0)
        {
            lblRowId.Text = dtMain.Rows[0]["row_id"].ToString();
            Project_Name.Text = dtMain.Rows[0]["Project_Name"].ToString();
            // IsActive comes back as text and is turned into a bool before it sets the checkbox.
            IsActive.Checked = FunctionClassObj.StringToBool(dtMain.Rows[0]["IsActive"].ToString());
            lblBreakId.Text = dtMain.Rows[0]["Project_ID"].ToString();

        }
        else
        {
            if (FunctionClassObj.ExecuteScalar("SELECT Count(Project_ID) FROM Project_Master") > 1)
                MyButtonClick("Next");
            else
                ClearData();
        }
    }

    public override void ClearData()
    {
        Project_Name.Text = string.Empty;
        // A new record starts out active.
        IsActive.Checked=true;
    }
    //Refresh operations
    public override void MyRefresh(string command)
    {
        switch (command)
        {
            case "Add":
                // Without the add right, Add is cancelled and returns before the mode changes. The
                // buttons then keep their current state.
                if (lblAddRight.Text == "False")
                {
                    DisplayError("Access Denied.");
                    this.cancel();
                    return;
                }
                lblMode.Text = "Add";
                Project_Name.Focus();
                break;
            case "Delete":
                if (lblDelRight.Text == "False")
                {
                    DisplayError("Access Denied.");
                    return;
                }
                // rowId is loaded from the label before the inherited delete runs.
                rowId = Convert.ToInt32(lblRowId.Text);
                base.MyRefresh("Delete");
                // The log uses the name still on screen, which is the name of the deleted record.
                this.AddUserLog("Project Name : " + Project_Name.Text + " Deleted.");
                this.DisplayMessage("Record deleted successfully!!");
                // If the table is now empty, the labels are reset to 0 and the mode to blank, so
                // only Add stays enabled.
                if (FunctionClassObj.ExecuteScalar("SELECT Count(Project_Id) FROM Project_Master ") == 0)
                {
                    lblMode.Text = "";
                    lblRowId.Text = "0";
                    lblCurrentPosition.Text = "0";

                    DisplayError("No record to delete.");
                }
                break;
            case "Save":
                // In Add mode the add right is checked; in any other mode, the edit right. A blank
                // mode passes this check first and then returns at the next test.
                if ((lblMode.Text == "Add" ? lblAddRight : lblEditRight).Text == "False")
                {
                    DisplayError("Access Denied.");
                    return;
                }
                
                if (lblMode.Text == "")
                    return;
                

                if (!SaveCheck())
                    return;

                if (lblMode.Text == "Add")
                {
                    // Apostrophes in the name are doubled. IsActive.Checked is written as the text
                    // True or False. SELECT SCOPE_IDENTITY() returns the new Project_ID into
                    // lblBreakId.
                    lblBreakId.Text = FunctionClassObj.ExecuteScalarString("INSERT INTO " + TableName + "(Project_Name,IsActive) VALUES('" + Project_Name.Text.Trim().Replace("'", "''") + "','" + IsActive.Checked + "');SELECT SCOPE_IDENTITY()");
                    this.AddUserLog("Project Name : " + Project_Name.Text + " Added.");
                }
                else
                {
                    FunctionClassObj.ExecuteCommand("UPDATE " + TableName + " SET Project_Name = '" + Project_Name.Text.Trim().Replace("'", "''") + "',IsActive='"+IsActive.Checked+"' where Project_Id="+lblBreakId.Text+"");

                    this.AddUserLog("Project Name : " + Project_Name.Text + " Edited.");
                }

                this.DisplayMessage("Record saved sucessfully!!");
                // Finds where the saved name falls in the Project_Name ordering, so navigation
                // lands on it. For example, with A and C stored, saving B gives row_no 2.
                // SaveCheck rejects duplicate names, so the name matches one row.
                currentPosition = FunctionClassObj.ExecuteScalar("SELECT row_no FROM (SELECT *,row_number() Over (Order By " + TableOrderBy + ") AS row_no FROM " + TableName + ") AS " + TableName + " WHERE " + TableOrderBy + " = '" + Project_Name.Text.Trim().Replace("'", "''") + "'");
                lblCurrentPosition.Text = Convert.ToString(currentPosition);
                lblMode.Text = "Edit";
                GetData();
                DisplayData();
                break;
            // Cancel returns to Edit only when a record is loaded.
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
                // Copies the inherited currentPosition into the label, so the next postback
                // restores the new position.
                lblCurrentPosition.Text = Convert.ToString(currentPosition);
                break;

        }
        ButtonEnableDisable(lblMode.Text);
    }
    /// <summary>
    /// Shows an error and returns false when the save must stop. The timestamp is checked only in
    /// Edit mode. The duplicate-name check receives both the mode and rowId.
    /// </summary>
    private bool SaveCheck()
    {
        rowId = Convert.ToInt32(lblRowId.Text);

        if (lblMode.Text == "Edit" && !FunctionClassObj.CheckTimeStamp(TableName, rowId))
        {
            DisplayError("Record already Edited/Deleted by some other user.");
            return false;
        }

        if (FunctionClassObj.CheckExisting(TableName, "Project_Name = '" + Project_Name.Text.Trim().Replace("'", "''") + "'", lblMode.Text, rowId))
        {
                DisplayError("Record already Exists.");
                return false;
        }
            
        return true;

    }
    protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
    {
        MyButtonClick("Add");
    }
    protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
    {
        MyButtonClick("Save");
    }
    protected void imgBtnCancel_Click(object sender, ImageClickEventArgs e)
    {
        MyButtonClick("Cancel");
    }
    protected void imgBtnDelete_Click(object sender, ImageClickEventArgs e)
    {
        MyButtonClick("Delete");
    }
    protected void imgBtnFirst_Click(object sender, ImageClickEventArgs e)
    {
        MyButtonClick("First");
    }
    protected void imgBtnPrevious_Click(object sender, ImageClickEventArgs e)
    {
        MyButtonClick("Previous");
    }
    protected void imgBtnNext_Click(object sender, ImageClickEventArgs e)
    {
        MyButtonClick("Next");
    }
    protected void imgBtnLast_Click(object sender, ImageClickEventArgs e)
    {
        MyButtonClick("Last");
    }

    /// <summary>
    /// In Add mode only Save and Cancel are enabled. In Edit mode every button is enabled. In any
    /// other mode only Add is enabled.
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
        this.searchRecords();
    }


    protected void ddSearch1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The second search value is required only when a second column has been chosen.
        if (ddSearch1.SelectedValue != "--Select--")
            RequiredFieldValidator2.Enabled = true;
        else
            RequiredFieldValidator2.Enabled = false;
    }
    protected void TabContainer1_ActiveTabChanged(object sender, EventArgs e)
    {
        // Opening the search tab (index 1) clears the first search box and runs the search. With
        // no filter text, it lists every row.
        if (TabContainer1.ActiveTabIndex == 1)
        {
            this.txtSearch.Text = string.Empty;
            this.searchRecords();
        }
    }

    /// <summary>
    /// Each ddSearch value is a one-character type prefix followed by a column name. Substring(1)
    /// strips the prefix, and the prefix "n" triggers a numeric check. For example, "nProject_ID"
    /// gives the column Project_ID and requires a number.
    /// </summary>
    public void searchRecords()
    {
        try
        {
            string columnname = string.Empty;
            int count = 0;

            // Builds the select list from every ddSearch item except the "--Select--" placeholder.
            for (int i = 0; i < ddSearch.Items.Count; i++)
            {
                if (ddSearch.Items[i].Value != "--Select--")
                {
                    if (columnname == string.Empty)
                        columnname = ddSearch.Items[i].Value.Substring(1);
                    else
                        columnname = columnname + ", " + ddSearch.Items[i].Value.Substring(1);

                    count = count + 1;
                }
            }

            // row_number() is computed in the inner query, before the outer WHERE filters. SrNo
            // therefore stays the record's position in the full ordering, the same number that
            // navigation uses.
            string selectqry = "SELECT * FROM (SELECT row_number() OVER (ORDER BY " + TableOrderBy + ") SrNo, " + columnname + " FROM " + TableName + ") " + TableName + "";
            // A filter is added only when a column is chosen and the first box has text. Otherwise
            // all rows are returned.
            if ((ddSearch.SelectedValue != "--Select--" && txtSearch.Text != string.Empty))
            {

                selectqry = selectqry + " WHERE " + ddSearch.SelectedValue.Substring(1);
                // When a numeric column gets non-numeric text, the current record is shown again
                // and the search stops.
                if (ddSearch.SelectedValue.Substring(0, 1) == "n" && !FunctionClassObj.IsDecimal(txtSearch.Text.Trim()))
                {
                    Master.DisplayError("Search Value should be Numeric");
                    currentPosition = Convert.ToInt32(lblCurrentPosition.Text);
                    GetData();
                    DisplayData();
                    txtSearch.Focus();
                    return;
                }

                // Start With, End With and Like become LIKE patterns. Any other operator value is
                // written as it stands into the SQL, for example "=". Apostrophes are removed from
                // the value.
                if (Search_Opr1.SelectedValue == "Start With")
                    selectqry = selectqry + " Like '" + txtSearch.Text.Trim().Replace("'", "") + "%' ";
                else if (Search_Opr1.SelectedValue == "End With")
                    selectqry = selectqry + " Like '%" + txtSearch.Text.Trim().Replace("'", "") + "' ";
                else if (Search_Opr1.SelectedValue == "Like")
                    selectqry = selectqry + " Like '%" + txtSearch.Text.Trim().Replace("'", "") + "%' ";
                else
                    selectqry = selectqry + Search_Opr1.SelectedValue + " '" + txtSearch.Text.Trim().Replace("'", "") + "' ";

                // A second condition is considered only inside an active first filter. The radio
                // list value is written between the two conditions.
                if ((ddSearch1.SelectedValue.ToString() != "--Select--"))
                {
                    selectqry = selectqry + RadioButtonList1.SelectedValue + " " + ddSearch1.SelectedValue.Substring(1);

                    if (ddSearch1.SelectedValue.Substring(0, 1) == "n" && !FunctionClassObj.IsDecimal(txtSearch1.Text.Trim()))
                    {
                        Master.DisplayError("Search Value should be Numeric");
                        currentPosition = Convert.ToInt32(lblCurrentPosition.Text);
                        GetData();
                        DisplayData();
                        txtSearch1.Focus();
                        return;
                    }

                    if (Search_Opr2.SelectedValue == "Start With")
                        selectqry = selectqry + " Like '" + txtSearch1.Text.Trim().Replace("'", "") + "%' ";
                    else if (Search_Opr2.SelectedValue == "End With")
                        selectqry = selectqry + " Like '%" + txtSearch1.Text.Trim().Replace("'", "") + "' ";
                    else if (Search_Opr2.SelectedValue == "Like")
                        selectqry = selectqry + " Like '%" + txtSearch1.Text.Trim().Replace("'", "") + "%' ";
                    else
                        selectqry = selectqry + Search_Opr2.SelectedValue + " '" + txtSearch1.Text.Trim().Replace("'", "") + "' ";

                }
            }
            dtTemp = FunctionClassObj.GetData(selectqry);

            // With no match, only the error is shown and the position stays unchanged.
            if (dtTemp.Rows.Count == 0)

                Master.DisplayError("No Record Found.");

            else
            {
                // The first match's SrNo becomes the current position, so the form opens on the
                // first hit.
                lblCurrentPosition.Text = dtTemp.Rows[0]["SrNo"].ToString();
                lblMode.Text = "Edit";
                dgvSearchGrid.DataSource = dtTemp;
                dgvSearchGrid.DataBind();
            }

            // Runs whether or not a match was found, so the form always shows the record at the
            // resulting position.
            currentPosition = Convert.ToInt32(lblCurrentPosition.Text);
            GetData();
            DisplayData();
            TabContainer1.ActiveTabIndex = 1;
        }
        catch (Exception e)
        {
            // Any exception during the search is shown as a message and is not thrown further.
            Master.DisplayError(e.Message);
        }
    }
    protected void dgvSearchGrid_ItemCommand(object source, DataGridCommandEventArgs e)
    {
        if (e.CommandName == "Edit")
        {
            // Cell 1 of the grid row holds SrNo, which becomes the current position before the
            // page returns to the form tab.
            lblCurrentPosition.Text = e.Item.Cells[1].Text;
            currentPosition = Convert.ToInt32(lblCurrentPosition.Text);
            GetData();
            DisplayData();
            TabContainer1.ActiveTabIndex = 0;
        }
    }

    protected void printButton_Click(object sender, ImageClickEventArgs e)
    {
        // Column 0 is hidden before rendering, so it is left out of the printed HTML.
        dgvSearchGrid.Columns[0].Visible = false;
        using (StringWriter sw = new StringWriter())
        {
            HtmlTextWriter hw = new HtmlTextWriter(sw);
            //Get the HTML for the control.
            dgvSearchGrid.RenderControl(hw);
            // The rendered grid HTML is stored in session under "PrintMe", and the client function
            // PrintOpen() is called.
            this.Session["PrintMe"] = sw.ToString();
            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "", "PrintOpen()", true);
        }
    }
    protected void printExcel_Click(object sender, ImageClickEventArgs e)
    {
        dgvSearchGrid.Columns[0].Visible = false;
        // The Excel export also hides column 0 first, then passes the grid, a file name and the
        // format to ExportData.
        this.ExportData(dgvSearchGrid, "AgentBreakMaster.xls", "Excel");
    }

    protected void printWord_Click(object sender, ImageClickEventArgs e)
    {
        dgvSearchGrid.Columns[0].Visible = false;
        this.ExportData(dgvSearchGrid, "AgentBreakMaster.doc", "Word");
    }
    /// <summary>
    /// Passes errors to the master page, so every message appears in one place.
    /// </summary>
    public void DisplayError(string error)
    {
        Master.DisplayError(error);
    }

    public override void DisplayMessage(string message)
    {
        Master.DisplayMessage(message);
    }
}
