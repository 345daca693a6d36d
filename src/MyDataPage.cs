/*
 * Base page for single-record data-entry forms. A derived page sets TableName, TableOrderBy or
 * TableQuery. MyButtonClick then moves currentPosition, calls GetData to fetch the one row whose
 * row_no matches, and calls the overridable DisplayData, ClearData and MyRefresh hooks. GetData
 * keeps dtMain and rowId in step with currentPosition, and the delete path in MyRefresh relies on
 * that rowId to find the row again. Other helpers check per-form rights, export grids as
 * downloads, write generated .aspx pages, log user actions and encrypt config sections, with all
 * database work going through FunctionClassObj.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Configuration;
using System.Configuration;
using System.Net;
using System.Net.Mail;

public class MyDataPage : System.Web.UI.Page
{
    /// <summary>
    /// Holds the single row fetched by GetData for currentPosition; it is empty when no row has
    /// that row_no.
    /// </summary>
    public DataTable dtMain = new DataTable();
    /// <summary>
    /// Scratch table reused for MAX(row_no) lookups and for the user list in IsAuthenticatedUser;
    /// each use overwrites it.
    /// </summary>
    public DataTable dtTemp = new DataTable();
    public FunctionClass FunctionClassObj = new FunctionClass();
    /// <summary>
    /// 1-based row_no of the shown record, numbered by TableOrderBy; while it is 0, GetData matches
    /// no row because row_number() starts at 1.
    /// </summary>
    public int currentPosition = 0;
    /// <summary>
    /// Integer form of the shown row's time_stamp, read from the row_id column; 0 means no row is
    /// loaded, and Delete does nothing then.
    /// </summary>
    public int rowId = 0;
    private string _BranchIds;

    /// <summary>
    /// ORDER BY expression spliced into row_number(), so positions follow this order; the generated
    /// query and the MAX(row_no) lookups both need it.
    /// </summary>
    public string TableOrderBy;
    public string TableName;
    public string _Fin_Year;
    /// <summary>
    /// When set, replaces the generated inner query in GetData; it must itself yield row_no and
    /// row_id columns, because the outer filter and the rowId read use them.
    /// </summary>
    public string TableQuery;

    public GetIPAddress getIPAddressObj = new GetIPAddress();

    public MyDataPage()
    {
    }
    /// <summary>
    /// Wraps either TableQuery or a generated select in an outer query and keeps only the row whose
    /// row_no equals currentPosition. The generated select adds row_id, which is time_stamp cast to
    /// int, and row_no, which comes from row_number() over TableOrderBy. For example, with
    /// TableName Item, TableOrderBy Code and currentPosition 3, the third row by Code is returned
    /// and rowId becomes its row_id.
    /// </summary>
    public virtual void GetData()
    {
        // Without a table name the query has no source or alias, so the method alerts and leaves
        // dtMain and rowId unchanged.
        if (this.TableName == "")
        {
            DisplayMessage("Provide Table Name or Table Query in form design");
            return;
        }
        string sqlCmd = "SELECT * FROM (";
        if (!string.IsNullOrEmpty(TableQuery))
            sqlCmd += TableQuery;
        else
            sqlCmd += "SELECT *,Convert(int, time_stamp) as row_id, row_number() over (order by " + this.TableOrderBy + ") as row_no from " + this.TableName;

        // The alias is needed because SQL Server requires a derived table in FROM to be named.
        sqlCmd += ") as " + this.TableName + " where row_no = " + this.currentPosition;

        dtMain = FunctionClassObj.GetData(sqlCmd);

        // rowId follows the fetched row so that Delete targets it; an empty result resets it to 0.
        if (dtMain.Rows.Count > 0)
            rowId = Convert.ToInt32(dtMain.Rows[0]["row_id"].ToString());
        else
            rowId = 0;
    }
    /// <summary>
    /// Hook for derived pages to copy dtMain into the form's controls; it runs after each
    /// navigation fetch.
    /// </summary>
    public virtual void DisplayData()
    {
    }
    /// <summary>
    /// Hook to blank the form's controls; it runs before Add and when the table turns out to be
    /// empty.
    /// </summary>
    public virtual void ClearData()
    {
    }

    /// <summary>
    /// Runs after each MyButtonClick action with the same command name, so derived pages can
    /// refresh their controls; only Delete does work in this class.
    /// </summary>
    public virtual void MyRefresh(string command)
    {

        switch (command)
        {
            case "Add":
                break;
            case "Edit":
                break;
            case "Delete":
                if (rowId > 0)
                {
                    // When FunctionClassObj.CheckTimeStamp returns false for this table and rowId,
                    // nothing is deleted and the form is left as it is.
                    if (!FunctionClassObj.CheckTimeStamp(TableName, rowId))
                        return;
                    // The row is found by its time_stamp converted to int, which matches how
                    // row_id is built in GetData.
                    string sqlCmd = "DELETE " + this.TableName + " WHERE Convert(Int, time_stamp) = " + this.rowId.ToString();
                    FunctionClassObj.ExecuteCommand(sqlCmd);
                    // Refetching at the same position shows the row that moved up into the deleted
                    // row's place, if there is one.
                    GetData();
                    if (dtMain.Rows.Count > 0)
                    {
                        DisplayData();
                        return;
                    }
                    // Deleting the last row leaves currentPosition past the end, so the highest
                    // remaining row_no is looked up instead. For example, after deleting row 5 of
                    // 5, MAX gives 4 and that row is shown.
                    dtTemp = FunctionClassObj.GetData("SELECT MAX(Row_No) FROM (SELECT Row_Number() OVER (ORDER BY " + TableOrderBy + ") AS Row_No FROM " + TableName + ") AS " + TableName);
                    // A NULL maximum, read back as DBNull, means no rows are left, so the position
                    // resets to 1 and the form is cleared.
                    if (dtTemp.Rows[0][0].ToString() == System.DBNull.Value.ToString())
                    {
                        this.currentPosition = 1;
                        ClearData();
                        return;
                    }
                    currentPosition = Convert.ToInt32(dtTemp.Rows[0][0].ToString());
                    GetData();
                    DisplayData();
                }
                break;
            case "Save":
                break;
            case "Cancel":
                break;
            case "First":
                break;
            case "Next":
                break;
            case "Previous":
                break;
            case "Last":
                break;
        }
    }
    /// <summary>
    /// Entry point for the form's toolbar commands. Each case adjusts currentPosition, refetches
    /// and redisplays, then hands the same command to MyRefresh so a derived page can react.
    /// Commands that are not listed, such as Edit, do nothing here.
    /// </summary>
    public void MyButtonClick(string command)
    {
        switch (command)
        {
            case "Add":
                // Add clears the form first so the derived MyRefresh starts from blank controls;
                // no row is fetched.
                ClearData();
                MyRefresh("Add");
                return;
            case "Delete":
                MyRefresh("Delete");
                return;
            case "Save":
                MyRefresh("Save");
                return;
            case "Cancel":
                cancel();
                return;
            case "First":
                currentPosition = 1;
                GetData();
                DisplayData();
                MyRefresh("First");
                return;
            case "Next":
                // Stepping past the last row returns no data, so the step is undone and the last
                // row is refetched. For example, at row 7 of 7, position 8 is empty and position 7
                // is loaded again.
                currentPosition += 1;
                GetData();
                if (dtMain.Rows.Count == 0)
                {
                    currentPosition -= 1;
                    GetData();
                }
                if (currentPosition < 0)
                    currentPosition = 0;
                DisplayData();
                MyRefresh("Next");
                return;
            case "Previous":
                // Moving before row 1 asks for row_no 0, which never exists, so the position goes
                // back to 1 and row 1 is refetched.
                currentPosition -= 1;
                GetData();
                if (dtMain.Rows.Count == 0)
                {
                    currentPosition += 1;
                    GetData();
                }
                DisplayData();
                MyRefresh("Previous");
                return;
            case "Last":
                // Uses the same row_number() ordering as GetData, so the maximum found matches a
                // valid position filter.
                dtTemp = FunctionClassObj.GetData("select max(row_no) from (select row_number() over (order by " + TableOrderBy + ") as row_no from " + TableName + ") as " + TableName);
                // With no rows at all, the form is cleared and MyRefresh is not called.
                if (dtTemp.Rows[0][0].ToString() == System.DBNull.Value.ToString())
                {
                    ClearData();
                    return;
                }
                currentPosition = Convert.ToInt32(dtTemp.Rows[0][0].ToString());
                GetData();
                DisplayData();
                MyRefresh("Last");
                return;
        }
    }

    /// <summary>
    /// Reloads the row at currentPosition from the database, which discards unsaved edits in the
    /// controls, and redisplays it before notifying MyRefresh.
    /// </summary>
    public void cancel()
    {
        GetData();
        DisplayData();
        MyRefresh("Cancel");
    }
    public virtual void DisplayMessage(string msg)
    {
        // Apostrophes are removed because the text is placed inside a single-quoted JavaScript
        // string; registering through ScriptManager also covers partial-page postbacks.
        msg = msg.Replace("'", "");
        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "", "alert('" + msg + "')", true);
    }

    /// <summary>
    /// Doubles each apostrophe so the value can sit inside a single-quoted SQL literal, so O'Neil
    /// becomes O''Neil; null passes through as null.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? value : value.Replace("'", "''");
    }

    /// <summary>
    /// Rebuilds paraDt from the grid's editable controls. It makes one data row per grid row and
    /// reads each cell's child control at index 1 by its type. The value goes to the column named
    /// by that control's ID.
    /// </summary>
    public void UpdateDtWithGridView(GridView paraGV, DataTable paraDt)
    {
        // Existing rows are discarded, and the check below adds one row per grid row, so the table
        // ends with exactly as many rows as the grid.
        paraDt.Rows.Clear();
        if (paraGV.Rows.Count > 0)
        {
            for (int i = 0; i < paraGV.Rows.Count; i++)
            {
                if (paraDt.Rows.Count < paraGV.Rows.Count)
                    paraDt.Rows.Add(paraDt.NewRow());

                for (int j = 0; j < paraGV.Rows[i].Controls.Count; j++)
                {
                    // The short type name, for example TextBox from
                    // System.Web.UI.WebControls.TextBox, picks how the value is read below.
                    string s = paraGV.Rows[i].Controls[j].Controls[1].GetType().ToString();
                    s = s.Substring(s.LastIndexOf(".") + 1);
                    string columnName = paraGV.Rows[i].Controls[j].Controls[1].ID;
                    string s1 = "";
                    // Other control types leave s1 empty, and empty values are not written.
                    switch (s)
                    {
                        case "TextBox":
                            // Text box values are trimmed and stripped of apostrophes;
                            // UpdateDtWithGridView1 keeps the apostrophes.
                            s1 = ((TextBox)paraGV.Rows[i].Controls[j].Controls[1]).Text.Trim().Replace("'", "");
                            break;
                        case "DropDownList":
                            s1 = ((DropDownList)paraGV.Rows[i].Controls[j].Controls[1]).SelectedValue;
                            break;
                        case "CheckBox":
                            // A check box is stored as the text True or False.
                            s1 = ((CheckBox)paraGV.Rows[i].Controls[j].Controls[1]).Checked.ToString();
                            break;
                    }
                    string s2 = "";
                    try
                    {
                        // Reading the column's current value works as a probe: a missing column
                        // throws, leaves s2 empty, and the cell is skipped.
                        s2 = paraDt.Rows[i][columnName].GetType().ToString();
                        s2 = s2.Substring(s2.LastIndexOf(".") + 1);
                    }
                    catch
                    {
                    }
                    // Values are assigned as strings and the DataTable converts them to the column
                    // type; a value that fails to convert is dropped by the empty catch.
                    if (s2 != "" && s1 != "")
                        try
                        {
                            paraDt.Rows[i][columnName] = s1;
                        }
                        catch
                        {
                        }
                }
            }
        }
    }
    // this method update DT with supply gridview
    //no data will not update
    public void UpdateDtWithGridView1(GridView paraGV, DataTable paraDt)
    {
        // Does the same row-by-row copy as UpdateDtWithGridView, except that text keeps its
        // apostrophes and a failed conversion at the assignment is not caught, so it reaches the
        // caller.
        paraDt.Rows.Clear();
        if (paraGV.Rows.Count > 0)
        {
            for (int i = 0; i < paraGV.Rows.Count; i++)
            {
                if (paraDt.Rows.Count < paraGV.Rows.Count)
                    paraDt.Rows.Add(paraDt.NewRow());

                for (int j = 0; j < paraGV.Rows[i].Controls.Count; j++)
                {
                    string s = paraGV.Rows[i].Controls[j].Controls[1].GetType().ToString();
                    s = s.Substring(s.LastIndexOf(".") + 1);
                    string columnName = paraGV.Rows[i].Controls[j].Controls[1].ID;
                    string s1 = "";
                    switch (s)
                    {
                        case "TextBox":
                            s1 = ((TextBox)paraGV.Rows[i].Controls[j].Controls[1]).Text.Trim();
                            break;
                        case "DropDownList":
                            s1 = ((DropDownList)paraGV.Rows[i].Controls[j].Controls[1]).SelectedValue;
                            break;
                        case "CheckBox":
                            s1 = ((CheckBox)paraGV.Rows[i].Controls[j].Controls[1]).Checked.ToString();
                            break;
                    }
                    string s2 = "";
                    try
                    {
                        s2 = paraDt.Rows[i][columnName].GetType().ToString();
                        s2 = s2.Substring(s2.LastIndexOf(".") + 1);
                    }
                    catch
                    {
                    }
                    if (s2 != "" && s1 != "")
                        paraDt.Rows[i][columnName] = s1;
                }
            }
        }
    }
    /// <summary>
    /// Looks up the form's id by its URL and registers the form on first sight. It then fills the
    /// three labels with the user's insert, update and delete rights and records the page in
    /// Session["LastPage"]. A user with no Rights_Master row, or with Form_Open False, is
    /// redirected to unauthorize.aspx.
    /// </summary>
    public void IsAuthenticatedUser(string Form_Name, string Form_Desc, string User_Id, ref Label lblAddRight, ref Label lblEditRight, ref Label lblDelRight)
    {
        // An ExecuteScalar result of 0 is taken to mean that no Menu_Master row exists for this
        // URL.
        int FormId = FunctionClassObj.ExecuteScalar("SELECT Form_Id FROM Menu_Master WHERE Form_Url = '" + SqlText(Form_Name) + "'");
        DataTable CheckRights;
        //Added for added new Form in Menu_Master table
        if (FormId == 0)
        {
            // SCOPE_IDENTITY in the same batch returns the Form_Id just inserted, which the grants
            // below need.
            FormId = FunctionClassObj.ExecuteScalar("INSERT INTO Menu_Master(Form_Url,Menu_Name) Values('" + SqlText(Form_Name) + "','" + SqlText(Form_Desc) + "');SELECT SCOPE_IDENTITY()");
            int i;
            // Every user flagged Full_Control gets all four rights on the new form.
            dtTemp = FunctionClassObj.GetData("SELECT User_Id FROM User_Master WHERE Full_Control = 'True'");
            for (i = 0; i < dtTemp.Rows.Count; i++)
            {
                FunctionClassObj.ExecuteCommand("INSERT INTO Rights_Master(Form_Id,User_Id,Form_Open,Form_Insert,Form_Update,Form_Delete) Values(" + FormId + "," + dtTemp.Rows[i][0].ToString() + ", 1, 1, 1, 1)");
            }
        }
        // User id 1 gets all rights without a Rights_Master lookup, so no redirect applies to it.
        if (User_Id == "1")   //Added to give permission to Administrator
        {
            lblAddRight.Text = lblEditRight.Text = lblDelRight.Text = "True";
            Session["LastPage"] = Form_Name;
            return;
        }
        CheckRights = FunctionClassObj.GetData("SELECT Form_Open,Form_Insert,Form_Update,Form_Delete FROM Rights_Master WHERE Form_Id = " + FormId + " AND User_Id = '" + SqlText(User_Id) + "'");
        if (CheckRights.Rows.Count > 0)
        {
            if (CheckRights.Rows[0]["Form_Open"].ToString() == "False")
            {
                // The redirect ends the request, so the labels are not filled for a form the user
                // may not open.
                Response.Redirect("~//unauthorize.aspx");
                return;
            }
            lblAddRight.Text = CheckRights.Rows[0]["Form_Insert"].ToString();
            lblEditRight.Text = CheckRights.Rows[0]["Form_Update"].ToString();
            lblDelRight.Text = CheckRights.Rows[0]["Form_Delete"].ToString();
            Session["LastPage"] = Form_Name;
        }
        else
        {
            Response.Redirect("~//unauthorize.aspx", true);
        }
    }

    public string ComputerName()
    {
        // Resolves the client address through DNS to a host name; the lookup throws when the
        // address cannot be resolved.
        return System.Net.Dns.GetHostEntry(Request.ServerVariables["remote_addr"]).HostName;
    }
    public string ComputerIP()
    {
        // Returns the first address that DNS lists for the client address.
        return System.Net.Dns.GetHostEntry(Request.ServerVariables["remote_addr"]).AddressList[0].ToString();
    }
    public string RequestingComputer()
    {
        // AddUserLog writes this value as the IP address of each log entry.
        return Convert.ToString(Request.ServerVariables["remote_addr"]);
    }
    public string MyIPAddress()
    {
        // Reads an address stored in Session["IPAddress"]; a single space stands for none stored.
        if (Session["IPAddress"] != null)
        {
            return Session["IPAddress"].ToString();
        }
        else
        {
            return " ";
        }
    }

    /// <summary>
    /// Sends the grid as a download named fileName. The first three format cases send the grid's
    /// rendered HTML under their content types, and Text and CSV rebuild the header and body cells
    /// as text. PDF instead writes a file under the site's temp folder with iTextSharp and
    /// redirects to it. An unknown format only shows an alert.
    /// </summary>
    public void ExportData(GridView gridViewToExport, string fileName, string fileFormat)
    {
        FileStream pdfStream = null;
        try
        {
            StringWriter sw = new StringWriter();
            HtmlTextWriter htmlTW = new HtmlTextWriter(sw);
            StringBuilder sbdr = new StringBuilder();
            // Clearing first keeps page markup that is already buffered out of the downloaded
            // file.
            Response.Clear();

            Response.AddHeader("content-disposition", "attachment;filename=" + fileName);
            Response.Charset = "";
            this.Page.EnableViewState = false;
            switch (fileFormat)
            {
                case "Excel":
                    Response.ContentType = "application/vnd.xls";
                    gridViewToExport.RenderControl(htmlTW);
                    Response.Write(sw.ToString());
                    // Response.End stops the page here, so nothing else follows the export; it
                    // does this by throwing ThreadAbortException.
                    Response.End();
                    break;
                case "Word":
                    Response.ContentType = "application/vnd.word";
                    gridViewToExport.RenderControl(htmlTW);
                    Response.Write(sw.ToString());
                    Response.End();
                    break;
                case "Power Point":
                    Response.ContentType = "application/vnd.ms-powerpoint";
                    gridViewToExport.RenderControl(htmlTW);
                    Response.Write(sw.ToString());
                    Response.End();
                    break;
                case "Text":
                    Response.ContentType = "application/vnd.text";
                    // Text separates cells with a single space and ends each line with the
                    // writer's newline.
                    for (int i = 0; i <= gridViewToExport.HeaderRow.Cells.Count - 1; i++)
                    {
                        sbdr.Append(gridViewToExport.HeaderRow.Cells[i].Text + " ");
                    }
                    sbdr.Append(htmlTW.NewLine);
                    for (int i = 0; i <= gridViewToExport.Rows.Count - 1; i++)
                    {
                        for (int j = 0; j <= gridViewToExport.Rows[i].Cells.Count - 1; j++)
                        {
                            // A grid renders an empty cell as &nbsp;, so it is written as a plain
                            // space.
                            sbdr.Append(gridViewToExport.Rows[i].Cells[j].Text.Replace("&nbsp;", " ") + " ");
                        }
                        sbdr.Append(htmlTW.NewLine);
                    }
                    sw = new StringWriter(sbdr);
                    htmlTW = new HtmlTextWriter(sw);

                    Response.Write(sw.ToString());
                    Response.End();
                    break;
                case "CSV":
                    Response.ContentType = "application/vnd.text";
                    for (int i = 0; i <= gridViewToExport.HeaderRow.Cells.Count - 1; i++)
                    {
                        sbdr.Append(gridViewToExport.HeaderRow.Cells[i].Text);
                        // A comma goes between header cells but not after the last one; body cells
                        // are separated by a comma and a space.
                        if ((i != gridViewToExport.HeaderRow.Cells.Count - 1))
                        {
                            sbdr.Append(",");
                        }
                    }
                    sbdr.Append(htmlTW.NewLine);
                    for (int i = 0; i <= gridViewToExport.Rows.Count - 1; i++)
                    {
                        for (int j = 0; j <= gridViewToExport.Rows[i].Cells.Count - 1; j++)
                        {
                            sbdr.Append(gridViewToExport.Rows[i].Cells[j].Text.Replace("&nbsp;", " "));
                            if ((j != gridViewToExport.Rows[i].Cells.Count - 1))
                            {
                                sbdr.Append(", ");
                            }
                        }
                        sbdr.Append(htmlTW.NewLine);
                    }
                    htmlTW = new HtmlTextWriter(sw);
                    sw = new StringWriter(sbdr);

                    Response.Write(sw.ToString());
                    Response.End();
                    break;
                case "PDF":

                    iTextSharp.text.Document doc = new iTextSharp.text.Document();

                    // The PDF is written to disk as temp\fileName and then served by redirect, not
                    // through this response.
                    iTextSharp.text.pdf.PdfWriter.GetInstance(doc, pdfStream = new FileStream(Server.MapPath("temp") + "\\" + fileName, FileMode.Create));
                    doc.Open();
                    // The column count comes from the first body row, so the grid needs at least
                    // one row; with none, the index throws and the catch shows its message.
                    iTextSharp.text.Table datatable = new iTextSharp.text.Table(gridViewToExport.Rows[0].Cells.Count, gridViewToExport.Rows.Count);
                    datatable.Padding = 1;
                    datatable.Spacing = 1;
                    iTextSharp.text.Cell cell;
                    for (int k = 0; k <= gridViewToExport.HeaderRow.Cells.Count - 1; k++)
                    {
                        cell = new iTextSharp.text.Cell(gridViewToExport.HeaderRow.Cells[k].Text);
                        cell.Header = true;
                        datatable.AddCell(cell);
                    }
                    for (int i = 0; i <= gridViewToExport.Rows.Count - 1; i++)
                    {
                        for (int j = 0; j <= gridViewToExport.Rows[i].Cells.Count - 1; j++)
                        {
                            cell = new iTextSharp.text.Cell(gridViewToExport.Rows[i].Cells[j].Text.Replace("&nbsp;", " "));
                            datatable.AddCell(cell);
                        }
                    }
                    doc.Add(datatable);
                    doc.Close();
                    Response.Redirect("~/temp//" + fileName);
                    break;
                default:
                    DisplayMessage("No suitable file format found!!");
                    return;

            }
        }
        catch (System.Threading.ThreadAbortException)
        {
            // Response.End and Response.Redirect end the request by raising this exception, so it
            // is rethrown instead of being shown as an alert.
            throw;
        }
        catch (Exception ex)
        {
            // Closes the PDF file stream when the failure came after it was opened.
            if (pdfStream != null) pdfStream.Close();
            DisplayMessage(ex.Message);
        }
    }
    /// <summary>
    /// Does the same export as the GridView overload for a DataGrid, taking headers from
    /// Columns[i].HeaderText and rows from Items. Its PDF table skips each row's first cell and has
    /// no header row.
    /// </summary>
    public void ExportData(DataGrid gridViewToExport, string fileName, string fileFormat)
    {
        FileStream pdfStream = null;
        try
        {
            StringWriter sw = new StringWriter();
            HtmlTextWriter htmlTW = new HtmlTextWriter(sw);
            StringBuilder sbdr = new StringBuilder();
            Response.Clear();

            Response.AddHeader("content-disposition", "attachment;filename=" + fileName);
            Response.Charset = "";
            this.Page.EnableViewState = false;
            switch (fileFormat)
            {
                case "Excel":
                    Response.ContentType = "application/vnd.xls";
                    gridViewToExport.RenderControl(htmlTW);
                    Response.Write(sw.ToString());
                    Response.End();
                    break;
                case "Word":
                    Response.ContentType = "application/vnd.word";
                    gridViewToExport.RenderControl(htmlTW);
                    Response.Write(sw.ToString());
                    Response.End();
                    break;
                case "Power Point":
                    Response.ContentType = "application/vnd.ms-powerpoint";
                    gridViewToExport.RenderControl(htmlTW);
                    Response.Write(sw.ToString());
                    Response.End();
                    break;
                case "Text":
                    Response.ContentType = "application/vnd.text";
                    for (int i = 0; i <= gridViewToExport.Columns.Count - 1; i++)
                    {
                        sbdr.Append(gridViewToExport.Columns[i].HeaderText.ToString() + " ");
                    }
                    sbdr.Append(htmlTW.NewLine);
                    for (int i = 0; i <= gridViewToExport.Items.Count - 1; i++)
                    {
                        for (int j = 0; j <= gridViewToExport.Items[i].Cells.Count - 1; j++)
                        {
                            sbdr.Append(gridViewToExport.Items[i].Cells[j].Text.Replace("&nbsp;", " ") + " ");
                        }
                        sbdr.Append(htmlTW.NewLine);
                    }
                    sw = new StringWriter(sbdr);
                    htmlTW = new HtmlTextWriter(sw);

                    Response.Write(sw.ToString());
                    Response.End();
                    break;
                case "CSV":
                    Response.ContentType = "application/vnd.text";
                    for (int i = 0; i <= gridViewToExport.Columns.Count - 1; i++)
                    {
                        sbdr.Append(gridViewToExport.Columns[i].HeaderText.ToString().Replace("&nbsp;", " "));
                        if ((i != gridViewToExport.Columns.Count - 1))
                        {
                            sbdr.Append(",");
                        }
                    }
                    sbdr.Append(htmlTW.NewLine);
                    for (int i = 0; i <= gridViewToExport.Items.Count - 1; i++)
                    {
                        for (int j = 0; j <= gridViewToExport.Items[i].Cells.Count - 1; j++)
                        {
                            sbdr.Append(gridViewToExport.Items[i].Cells[j].Text);
                            if ((j != gridViewToExport.Items[i].Cells.Count - 1))
                            {
                                sbdr.Append(", ");
                            }
                        }
                        sbdr.Append(htmlTW.NewLine);
                    }
                    htmlTW = new HtmlTextWriter(sw);
                    sw = new StringWriter(sbdr);

                    Response.Write(sw.ToString());
                    Response.End();
                    break;
                case "PDF":

                    iTextSharp.text.Document doc = new iTextSharp.text.Document();
                    iTextSharp.text.pdf.PdfWriter.GetInstance(doc, pdfStream = new FileStream(Server.MapPath("temp") + "\\" + fileName, FileMode.Create));
                    doc.Open();
                    // The column count is one less than the cell count to match the loop below,
                    // which starts at cell 1.
                    iTextSharp.text.Table datatable = new iTextSharp.text.Table(gridViewToExport.Items[0].Cells.Count - 1, gridViewToExport.Items.Count);
                    datatable.Padding = 1;
                    datatable.Spacing = 1;
                    iTextSharp.text.Cell cell;
                    for (int i = 0; i <= gridViewToExport.Items.Count - 1; i++)
                    {
                        for (int j = 1; j <= gridViewToExport.Items[i].Cells.Count - 1; j++)
                        {
                            cell = new iTextSharp.text.Cell(gridViewToExport.Items[i].Cells[j].Text.Replace("&nbsp;", " "));
                            datatable.AddCell(cell);
                        }
                    }
                    doc.Add(datatable);
                    doc.Close();
                    Response.Redirect("~/temp//" + fileName);
                    break;

                default:
                    DisplayMessage("No suitable file format found!!");
                    return;

            }
        }
        catch (System.Threading.ThreadAbortException)
        {
            throw;
        }
        catch (Exception ex)
        {
            if (pdfStream != null) pdfStream.Close();
            DisplayMessage(ex.Message);
        }
    }
    /// <summary>
    /// Builds a PDF from a DataTable, with a header row of column names followed by every row's
    /// values as text, and writes it to temp\fileName under the site.
    /// </summary>
    public void CreatePdfFile(DataTable dtpdf, string fileName, string fileFormat)
    {
        FileStream pdfStream = null;
        try
        {
            StringWriter sw = new StringWriter();
            HtmlTextWriter htmlTW = new HtmlTextWriter(sw);
            StringBuilder sbdr = new StringBuilder();
            Response.Clear();

            Response.AddHeader("content-disposition", "attachment;filename=" + fileName);
            Response.Charset = "";
            this.Page.EnableViewState = false;

            iTextSharp.text.Document doc = new iTextSharp.text.Document();

            iTextSharp.text.pdf.PdfWriter.GetInstance(doc, pdfStream = new FileStream(Server.MapPath("temp") + "\\" + fileName, FileMode.Create));
            doc.Open();
            iTextSharp.text.Table datatable = new iTextSharp.text.Table(dtpdf.Columns.Count, dtpdf.Rows.Count);
            datatable.Cellpadding = 1;
            datatable.Cellspacing = 1;
            iTextSharp.text.Cell cell;
            for (int k = 0; k <= dtpdf.Columns.Count - 1; k++)
            {
                cell = new iTextSharp.text.Cell(dtpdf.Columns[k].ColumnName);
                cell.Header = true;
                datatable.AddCell(cell);
            }
            for (int i = 0; i <= dtpdf.Rows.Count - 1; i++)
            {
                for (int k = 0; k <= dtpdf.Columns.Count - 1; k++)
                {
                    // Convert.ToString turns DBNull into an empty cell.
                    cell = new iTextSharp.text.Cell(Convert.ToString(dtpdf.Rows[i][k]));
                    datatable.AddCell(cell);
                }

            }
            doc.Add(datatable);
            doc.Close();
        }
        catch (Exception ex)
        {
            if (pdfStream != null) pdfStream.Close();
            DisplayMessage(ex.Message);
        }
    }
    public void ProtectConfigSection(string sectionName, string provider)
    {
        // Encrypts the named section of the application's web.config with the given
        // protected-configuration provider and saves the file; a missing or already protected
        // section is left as it is.
        Configuration cfg = WebConfigurationManager.OpenWebConfiguration(Request.ApplicationPath);
        ConfigurationSection cfgSection = cfg.GetSection(sectionName);
        if ((cfgSection != null) && (!cfgSection.SectionInformation.IsProtected))
        {
            // Protect the section with the given provider.
            cfgSection.SectionInformation.ProtectSection(provider);
            // Save the encrypted section.
            cfg.Save();
        }
    }

    public void UnProtectConfigSection(string sectionName)
    {
        // Reverses ProtectConfigSection: it decrypts the named section and saves, doing nothing
        // when the section is missing or not protected.
        Configuration cfg = WebConfigurationManager.OpenWebConfiguration(Request.ApplicationPath);

        ConfigurationSection cfgSection = cfg.GetSection(sectionName);
        if ((cfgSection != null) && (cfgSection.SectionInformation.IsProtected))
        {
            // Remove encryption.
            cfgSection.SectionInformation.UnprotectSection();

            // Save the current configuration.
            cfg.Save();
        }

    }
    public void AddUserLog(string Log)
    {


        // Inserts one User_Log row with the session's user id, the database server's current time,
        // the text with its apostrophes doubled, and the client address from RequestingComputer.
        FunctionClassObj.ExecuteCommand("INSERT INTO User_Log(User_Id,Log_Date,Log_Desc,IP_ADD) values('" + Convert.ToString(Session["UserId"]) + "',GetDate(),'" + Log.Replace("'", "''") + "','" + RequestingComputer() + "')");
    }
    public string SqlIIF(string Condition, string lpFirst, string lpSecond)
    {
        // Builds a SQL CASE expression from the fragments as given, so SqlIIF("Amt > 0", "Amt",
        // "0") yields CASE WHEN Amt > 0 THEN Amt ELSE 0 END.
        return "CASE WHEN " + Condition + " THEN " + lpFirst + " ELSE " + lpSecond + " END";
    }
    public string ReturnDrCr(string Amount)
    {
        // Positive amounts get Dr, negative ones are made positive and get Cr, and zero gives an
        // empty string; for example, -250.5 becomes 250.5 Cr.
        decimal dAmt = FunctionClassObj.StringToDecimal(Amount);
        if (dAmt > 0)
            return Convert.ToString(dAmt) + " Dr";
        if (dAmt < 0)
            return Convert.ToString(dAmt * -1) + " Cr";
        return "";
    }

    // The page is compiled by the server: its name stays in the site's folder, and the server
    // syntax in its text (code blocks, server controls, includes) is written as plain text.
    private static string ServerText(string html)
    {
        // Each match has its first character replaced by a numeric character reference: <% becomes
        // &#60;%, runat becomes &#114;unat and #include becomes &#35;include, so a browser still
        // shows the same text.
        return System.Text.RegularExpressions.Regex.Replace(html, "<%|runat|#include", m => "&#" + (int)m.Value[0] + ";" + m.Value.Substring(1), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
    }
    public void WriteHtml(string PageName, string Content)
    {
        // Apostrophes are removed, spaces become underscores and Path.GetFileName drops any folder
        // part, so a PageName of Sales Report gives Sales_Report.aspx in the site root; an
        // existing file is overwritten.
        string datapath = Server.MapPath("~" + "/" + Path.GetFileName(PageName.Replace("'", "").Replace(" ", "_").Replace("\\", "/")) + ".aspx");
        // The page uses ProductMasterPage.master, its title is the HTML-encoded PageName, and the
        // content passes through ServerText before it fills ContentPlaceHolder1.
        string[] lines = { "<%@ Page Title='" + System.Web.HttpUtility.HtmlEncode(PageName) + "' Language='C#' MasterPageFile='~/ProductMasterPage.master' AutoEventWireup='true' %>" + "<asp:Content ID='Content1' ContentPlaceHolderID='ContentPlaceHolder1' Runat='Server'> <div style='padding-left:5;padding-right:5'>" + ServerText(Content) + "</div></asp:Content> " };


        File.WriteAllLines(datapath, lines);
    }
    public void WriteHtml(string PageName, string Content, GridView gridview, string Title)
    {
        // Builds the same kind of page as WriteHtml laid out as a table, adding an Attachments
        // heading and one link per grid row when the grid has rows; an empty Content writes
        // nothing.
        if (Content == "")
            return;
        string datapath = Server.MapPath("~" + "/" + Path.GetFileName(PageName.Replace("'", "").Replace(" ", "_").Replace("\\", "/")) + ".aspx");

        string lines = "<%@ Page Title='" + System.Web.HttpUtility.HtmlEncode(PageName) + "' Language='C#' MasterPageFile='~/ProductMasterPage.master' AutoEventWireup='true' %>" + "<asp:Content ID='Content1' ContentPlaceHolderID='ContentPlaceHolder1' Runat='Server'><table height='100%'><tr><td> <div >" + ServerText(Content) + "</div></td></tr><tr><td></td></tr> ";

        if (gridview.Rows.Count > 0)
        {
            lines += "<tr><td><span style='Color:red;font-family:verdana'><strong> Attachments : </strong></span></td></tr>";
        }
        for (int i = 0; gridview.Rows.Count > i; i++)
        {
            // Each row must hold a HyperLink with ID Document. Its NavigateUrl, with backslashes
            // turned into slashes and ~ into a dot, becomes the link target, so ~\docs\a.pdf
            // becomes ./docs/a.pdf.
            HyperLink hyperlink = ((HyperLink)(gridview.Rows[i].FindControl("Document")));

            lines = lines + "<tr><td style='vertical-align:middle;'><a class='text-matter' href='" + ServerText(hyperlink.NavigateUrl.Replace("\\", "/").Replace("~", ".")) + "' Target='_blank' style='text-decoration:none;color:#005d6f;font-family:verdana;font-size:12px'> <img src ='images/cursor_arrow_right.png'>" + ServerText(hyperlink.Text) + "</a></td></tr>";
        }
        lines += "</table></asp:Content>";
        string[] lines1 = { lines };

        File.WriteAllLines(datapath, lines1);
    }
    public void UpdateStates(string UserId, string UserState, string BreakId, string StartTime, string EndTime, string IpAdd)
    {
        // Updates the user's state and times in User_Master, then appends the same state to
        // AMS_LOG. UserId, BreakId, StartTime and EndTime go in as raw SQL, so they must already
        // be valid SQL literals or expressions, such as a number or a quoted date.
        FunctionClassObj.ExecuteCommand("UPDATE User_Master SET User_State='" + SqlText(UserState) + "' , Login_Time=" + StartTime + ",State_Time=GETDATE(),Last_State_Start_Time=GETDATE(),Last_State='" + SqlText(UserState) + "' WHERE USER_ID=" + UserId + "");
        FunctionClassObj.ExecuteCommand("INSERT INTO AMS_LOG  (LOG_DATE,User_ID,UserState,Break_ID,Start_Time,End_Time,Ip_Add) VALUES (GETDATE()," + UserId + ",'" + SqlText(UserState) + "'," + BreakId + "," + StartTime + "," + EndTime + ",'" + SqlText(IpAdd) + "')");
    }
}
