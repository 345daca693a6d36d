// Stand-in for SQL Server's sqlcmd: runs a T-SQL file (-i, batches split by GO) or a query (-Q)
// through the same translation as the site's provider, on PostgreSQL.
// Usage: mono sqlcmd.exe [-S host] [-d database] [-U user] [-P password] (-i file | -Q query)
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var opt = new Dictionary<string, string> { { "-S", "127.0.0.1" }, { "-d", "ams" }, { "-U", "ams" }, { "-P", "ams" } };
            for (int i = 0; i + 1 < args.Length; i += 2) opt[args[i]] = args[i + 1];
            string script = opt.ContainsKey("-i") ? File.ReadAllText(opt["-i"]) : opt.ContainsKey("-Q") ? opt["-Q"] : null;
            if (script == null) { Console.Error.WriteLine("sqlcmd: -i file or -Q query"); return 1; }
            var builder = new NpgsqlConnectionStringBuilder { Host = opt["-S"], Database = opt["-d"], Username = opt["-U"], Password = opt["-P"] };
            using (var connection = new NpgsqlConnection(builder.ConnectionString))
            {
                connection.Open();
                foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    if (batch.Trim().Length == 0) continue;
                    var command = new TSqlCommand { CommandText = batch, Connection = connection };
                    try
                    {
                        using (var reader = command.ExecuteReader())
                            do
                                while (reader.Read())
                                {
                                    var values = new object[reader.FieldCount];
                                    reader.GetValues(values);
                                    Console.WriteLine(string.Join("\t", values));
                                }
                            while (reader.NextResult());
                    }
                    catch (PostgresException e)
                    {
                        // The stub stops at the first failing batch with exit code 1. Real sqlcmd
                        // by default reports the error and goes on with the next batch unless -b
                        // is given.
                        Console.Error.WriteLine("sqlcmd: " + e.MessageText + "\n" + TSql.Translate(batch));
                        return 1;
                    }
                }
            }
            return 0;
        }
    }
}
