/*
 * Every query goes through Run, which opens a new connection and command for each call, binds the
 * given values as @p0, @p1 and so on, and hands the open command to a delegate that reads the
 * whole result before both are disposed. GetData and the scalar helpers are thin wrappers over
 * Run. BindDropDown and SelectValue fill and preselect lists. CheckTimeStamp and CheckExisting use
 * the time_stamp rowversion, converted to int, as a row's key. The text converters use TryParse,
 * so input that can't be parsed gives 0, false or the input back rather than an exception.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Web.UI.WebControls;

/// <summary>
/// Database and conversion helpers of every page. The connection string and its provider come from
/// web.config's "ConnectionString" entry, through DbProviderFactories.
/// </summary>
public class FunctionClass
{
    /// <summary>
    /// These fields are read once, when the type is first used. If the "ConnectionString" entry is
    /// missing, the static initializer fails and every later use of FunctionClass throws.
    /// </summary>
    private static readonly ConnectionStringSettings Settings = ConfigurationManager.ConnectionStrings["ConnectionString"];
    private static readonly DbProviderFactory Factory = DbProviderFactories.GetFactory(Settings.ProviderName);

    private T Run<T>(string sql, Func<DbCommand, T> work, params object[] values)
    {
        using (DbConnection connection = Factory.CreateConnection())
        using (DbCommand command = Factory.CreateCommand())
        {
            connection.ConnectionString = Settings.ConnectionString;
            connection.Open();
            command.Connection = connection;
            command.CommandText = sql;
            // Parameter names are positional: the value at index 2 is bound as @p2, so the SQL
            // must refer to its values as @p0, @p1 and so on, in the order they are passed.
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter parameter = Factory.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i];
                command.Parameters.Add(parameter);
            }
            // The delegate runs while the connection is open. What it returns must already hold
            // its data, because a data reader would be closed before the caller could use it.
            return work(command);
        }
    }

    public DataTable GetData(string sql)
    {
        return Run(sql, command =>
        {
            DataTable table = new DataTable();
            using (DbDataAdapter adapter = Factory.CreateDataAdapter())
            {
                adapter.SelectCommand = command;
                adapter.Fill(table);
            }
            return table;
        });
    }

    public int ExecuteCommand(string sql)
    {
        return Run(sql, command => command.ExecuteNonQuery());
    }

    public int ExecuteScalar(string sql, params object[] values)
    {
        object value = Run(sql, command => command.ExecuteScalar(), values);
        // No row (null) and a database NULL both give 0, so a MAX over no rows reads as 0.
        return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
    }

    public string ExecuteScalarString(string sql)
    {
        // Null and DBNull both come back from Convert.ToString as an empty string.
        return Convert.ToString(Run(sql, command => command.ExecuteScalar()));
    }

    public DataTable FilterRecords(DataTable table, string filter)
    {
        // Clone copies only the columns. The result has the same schema and just the rows that
        // Select picks with the DataColumn-expression filter.
        DataTable result = table.Clone();
        foreach (DataRow row in table.Select(filter))
            result.ImportRow(row);
        return result;
    }

    /// <summary>Value = first column, text = second; "--Select--" (value 0) first, meaning no choice.</summary>
    public void BindDropDown(ref DropDownList list, string sql)
    {
        DataTable table = GetData(sql);
        list.DataSource = table;
        list.DataValueField = table.Columns[0].ColumnName;
        list.DataTextField = table.Columns[1].ColumnName;
        list.DataBind();
        // This item is inserted after DataBind, which would otherwise replace the list's items.
        list.Items.Insert(0, new ListItem("--Select--", "0"));
    }

    public void SelectValue(ref DropDownList list, string value)
    {
        // Clearing first keeps at most one item selected, as DropDownList requires when it
        // renders. A value that is not in the list leaves nothing selected, so the first item
        // shows.
        list.ClearSelection();
        ListItem item = list.Items.FindByValue(value);
        if (item != null)
            item.Selected = true;
    }

    public string DateToMDY(string date)
    {
        DateTime parsed;
        // The text is parsed in the server's culture and written as month/day/year with slashes.
        // Text that doesn't parse is returned unchanged.
        if (DateTime.TryParse(date, out parsed))
            return parsed.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        return date;
    }

    public string DateToMDYDate(string date)
    {
        return DateToMDY(date);
    }

    public decimal StringToDecimal(string text)
    {
        decimal value;
        return decimal.TryParse(text, out value) ? value : 0;
    }

    public int StringToInt(string text)
    {
        int value;
        return int.TryParse(text, out value) ? value : 0;
    }

    public bool StringToBool(string text)
    {
        bool value;
        // Only "true", in any letter case, gives true. Anything else, null included, gives false.
        return bool.TryParse(text, out value) && value;
    }

    public bool IsDecimal(string text)
    {
        decimal value;
        return decimal.TryParse(text, out value);
    }

    /// <summary>False when the row with that rowversion is gone: someone else edited or deleted it.</summary>
    public bool CheckTimeStamp(string table, int rowId)
    {
        return Run("SELECT COUNT(*) FROM " + table + " WHERE CONVERT(int, time_stamp) = @p0", command => Convert.ToInt32(command.ExecuteScalar()), rowId) > 0;
    }

    /// <summary>Whether a row other than the one being edited already meets the condition.</summary>
    public bool CheckExisting(string table, string condition, string mode, int rowId)
    {
        string sql = "SELECT COUNT(*) FROM " + table + " WHERE (" + condition + ")";
        if (mode == "Edit")
            sql += " AND CONVERT(int, time_stamp) <> @p0";
        // In "Add" mode @p0 is bound but not used, so every row that meets the condition counts.
        // In "Edit" mode the row whose rowversion is rowId is left out, so a record saved
        // unchanged doesn't count as its own duplicate.
        return Run(sql, command => Convert.ToInt32(command.ExecuteScalar()), rowId) > 0;
    }
}
