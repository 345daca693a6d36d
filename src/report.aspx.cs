/*
 * Builds a SQL filter fragment from a report form and passes it to a preview page. On first load,
 * two drop-downs are filled with users and projects. On search, each filled field adds an " AND
 * ..." condition on cte columns. The fragment is stored in Session["sqlQuery"], while the report
 * type and date go to PreviewReport.aspx in the URL of a new window.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public class Admin_Report : MyDataPage
{
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected AjaxControlToolkit.ValidatorCalloutExtender RequiredFieldValidator1_ValidatorCalloutExtender;
    protected TextBox From_Date;
    protected AjaxControlToolkit.CalendarExtender From_Date_CalendarExtender;
    protected DropDownList Project_Name;
    protected DropDownList User_Name;
    protected RadioButtonList rbDisposed;
    protected Button btnSearch;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding only on the first request keeps the user's choices across postbacks, since
        // rebinding would reset the selections.
        if (!IsPostBack)
        {
            FunctionClassObj.BindDropDown(ref User_Name, "SELECT USER_ID,USER_NAME FROM USER_MASTER WHERE USER_ID <> 1 ORDER BY 2");
            FunctionClassObj.BindDropDown(ref Project_Name, "SELECT Project_ID,Project_NAME FROM Project_MASTER WHERE ISActive=1  ORDER BY 2");
        }
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        string sqlQuery = "";

        // Monthly matches any row in the same month and year as the chosen date, while Day needs
        // an exact date match.
        if (From_Date.Text != "" && rbDisposed.SelectedValue == "Monthly")
        {
            sqlQuery = sqlQuery + " AND Month(cte.DateOne) = Month('" + EscapeSql(FunctionClassObj.DateToMDY(From_Date.Text)) + "') AND Year(cte.DateOne) = Year('" + EscapeSql(FunctionClassObj.DateToMDY(From_Date.Text)) + "')";
        }
        if (From_Date.Text != "" && rbDisposed.SelectedValue == "Day")
        {
            sqlQuery = sqlQuery + " AND cte.DateOne ='" + EscapeSql(FunctionClassObj.DateToMDY(From_Date.Text)) + "'";
        }
        // Index 0 counts as no filter.
        if (User_Name.SelectedIndex > 0)
        {
            sqlQuery = sqlQuery + " AND CTE.User_Id=" + ToSqlInteger(User_Name.SelectedValue);
        }
        if (Project_Name.SelectedIndex > 0)
        {
            sqlQuery = sqlQuery + " AND CTE.Project_Id=" + ToSqlInteger(Project_Name.SelectedValue);
        }

        // An empty string is stored when no field is set.
        Session["sqlQuery"] = sqlQuery;

        ScriptManager.RegisterClientScriptBlock(this, GetType(), "", "window.open('PreviewReport.aspx?Type=" + EscapeScriptParameter(rbDisposed.SelectedValue) + "&FromDate=" + EscapeScriptParameter(FunctionClassObj.DateToMDY(From_Date.Text)) + "')", true);
    }

    private static string ToSqlInteger(string value)
    {
        // NumberStyles.Integer allows surrounding whitespace and a sign, so " 42 " becomes "42".
        // Non-numeric input throws a FormatException instead of reaching the SQL.
        return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
    }

    private static string EscapeSql(string value)
    {
        return value == null ? value : value.Replace("'", "''");
    }

    private static string EscapeScriptParameter(string value)
    {
        // The value is URL-encoded first, then JavaScript-encoded so it fits inside the
        // single-quoted window.open string. Null becomes an empty string.
        return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(value ?? ""));
    }
}
