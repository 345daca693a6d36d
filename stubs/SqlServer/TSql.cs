// Stand-in for SQL Server: rewrites the T-SQL that the site sends into PostgreSQL SQL. What can be
// done by functions and operators is in compat.sql; this file changes only the syntax that
// PostgreSQL can't take as it is.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public static class TSql
    {
        class Tok
        {
            public string Text;
            public bool Space;
            public string Up { get { return Text.ToUpperInvariant(); } }
            public bool IsWord { get { return char.IsLetter(Text[0]) || Text[0] == '_' || Text[0] == '#'; } }
        }

        static readonly Regex Lexer = new Regex(
            @"(?<s>\s+)|--[^\n]*|N?'(?:[^']|'')*'|\[[^\]]*\]|""[^""]*""|@\w+|[A-Za-z_#][\w#$]*|\d+(?:\.\d+)?|<=|>=|<>|!=|\S",
            RegexOptions.Compiled);

        static List<Tok> Lex(string sql)
        {
            var toks = new List<Tok>();
            bool space = false;
            foreach (Match m in Lexer.Matches(sql))
            {
                if (m.Groups["s"].Success || m.Value.StartsWith("--")) { space = true; continue; }
                string text = m.Value;
                if (text.StartsWith("N'")) text = text.Substring(1);
                toks.Add(new Tok { Text = text, Space = space });
                space = false;
            }
            return toks;
        }

        /// <summary>The statement in PostgreSQL's SQL.</summary>
        public static string Translate(string sql)
        {
            var toks = Lex(sql);
            bool ddl = toks.Count > 1 && toks[0].Up == "CREATE" && toks[1].Up == "TABLE";
            return Tr(toks, 0, toks.Count, ddl).Trim();
        }

        /// <summary>Each name as the query spells it, by its lower-case form.</summary>
        public static Dictionary<string, string> Spellings(string sql)
        {
            var names = new Dictionary<string, string>();
            foreach (Tok t in Lex(sql))
            {
                string name = t.Text[0] == '[' || t.Text[0] == '"' ? t.Text.Substring(1, t.Text.Length - 2) : t.IsWord ? t.Text : null;
                if (name != null && !names.ContainsKey(name.ToLowerInvariant())) names.Add(name.ToLowerInvariant(), name);
            }
            return names;
        }

        static int Close(List<Tok> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].Text == "(") depth++;
                else if (t[i].Text == ")" && --depth == 0) return i;
            }
            throw new ArgumentException("Unbalanced parentheses in: " + string.Join(" ", t.ConvertAll(x => x.Text)));
        }

        static List<int[]> Args(List<Tok> t, int open, int close)
        {
            var args = new List<int[]>();
            int depth = 0, start = open + 1;
            for (int i = open + 1; i < close; i++)
            {
                if (t[i].Text == "(") depth++;
                else if (t[i].Text == ")") depth--;
                else if (t[i].Text == "," && depth == 0) { args.Add(new[] { start, i }); start = i + 1; }
            }
            args.Add(new[] { start, close });
            return args;
        }

        static bool Next(List<Tok> t, int i, string text)
        {
            return i + 1 < t.Count && t[i + 1].Text == text;
        }

        static string Tr(List<Tok> t, int from, int to, bool ddl)
        {
            var sb = new StringBuilder();
            for (int i = from; i < to; i++)
            {
                Tok k = t[i];
                string up = k.Up, text = k.Text;
                // ISNULL becomes COALESCE, whose result type follows all its arguments. SQL
                // Server's ISNULL takes the type of its first argument.
                if (k.Text[0] == '[') text = "\"" + k.Text.Substring(1, k.Text.Length - 2) + "\"";
                else if (up == "ISNULL") text = "COALESCE";
                // Typed as text, an empty string compared with a number meets compat.sql's operators (read as 0).
                else if (text == "''" && i > from && (t[i - 1].Text == "=" || t[i - 1].Text == "<>" || t[i - 1].Text == "!=")) text = "''::text";
                else if (up == "CONVERT" && Next(t, i, "("))
                {
                    int close = Close(t, i + 1);
                    List<int[]> a = Args(t, i + 1, close);
                    string type = "";
                    for (int j = a[0][0]; j < a[0][1]; j++) type += t[j].Up;
                    string expr = Tr(t, a[1][0], a[1][1], ddl);
                    // A third CONVERT argument is passed on only for character targets. For any
                    // other type, such as CONVERT(datetime, text, style), it is dropped, whereas
                    // SQL Server reads the text by that style.
                    Match m = Regex.Match(type, @"^N?(?:VAR)?CHAR(?:\((\d+)\))?$");
                    if (m.Success)
                    {
                        text = "tsql_varchar(" + expr + (a.Count > 2 ? ", " + Tr(t, a[2][0], a[2][1], ddl) : "") + ")";
                        if (m.Groups[1].Success) text = "left(" + text + ", " + m.Groups[1].Value + ")";
                    }
                    else
                        text = "CAST(" + expr + " AS " + SqlType(type) + ")";
                    i = close;
                }
                else if ((up == "DATEADD" || up == "DATEDIFF" || up == "DATEPART" || up == "DATENAME") && Next(t, i, "("))
                {
                    int close = Close(t, i + 1);
                    List<int[]> a = Args(t, i + 1, close);
                    text = up.ToLowerInvariant() + "('" + t[a[0][0]].Text.ToLowerInvariant() + "', " + Tr(t, a[1][0], close, ddl) + ")";
                    i = close;
                }
                else if (up == "CASE")
                {
                    int end = CaseEnd(t, i);
                    text = Case(t, i + 1, end, ddl);
                    i = end;
                }
                else if (up == "DELETE" && i + 1 < to && t[i + 1].IsWord && t[i + 1].Up != "FROM") text = "DELETE FROM";
                else if (up == "WITH" && (i == 0 || t[i - 1].Text == ";") && i + 1 < to && t[i + 1].Up != "RECURSIVE") text = "WITH RECURSIVE";
                else if (ddl && up == "IDENTITY" && Next(t, i, "("))
                {
                    // The seed and increment in the parentheses are skipped, so the column counts
                    // from 1 by 1. SQL Server starts at the given seed and steps by the given
                    // increment.
                    text = "GENERATED BY DEFAULT AS IDENTITY";
                    i = Close(t, i + 1);
                }
                else if (ddl && k.IsWord && (i == 0 || t[i - 1].Text != "."))
                {
                    string mapped = DdlType(up);
                    if (mapped != null)
                    {
                        text = mapped;
                        // Lengths are skipped for every mapped type except numeric. A column
                        // declared VARCHAR(50) becomes citext with no limit, whereas SQL Server
                        // rejects longer values.
                        if (Next(t, i, "(") && mapped != "numeric") i = Close(t, i + 1);
                    }
                }
                if (sb.Length > 0 && k.Space) sb.Append(' ');
                sb.Append(text);
            }
            return sb.ToString();
        }

        static string SqlType(string type)
        {
            if (type == "DATETIME") return "timestamp";
            if (type.StartsWith("DECIMAL")) return "numeric" + type.Substring(7);
            return type.ToLowerInvariant();
        }

        static string DdlType(string up)
        {
            switch (up)
            {
                case "DATETIME": return "timestamp(3)";
                case "BIT": return "boolean";
                case "VARCHAR": case "NVARCHAR": case "CHAR": case "NCHAR": case "TEXT": return "citext";
                case "VARBINARY": return "bytea";
                case "TIMESTAMP": case "ROWVERSION": return "tsql_rowversion";
                case "DECIMAL": return "numeric";
                default: return null;
            }
        }

        static int CaseEnd(List<Tok> t, int start)
        {
            int depth = 0;
            for (int i = start; i < t.Count; i++)
            {
                if (t[i].Up == "CASE") depth++;
                else if (t[i].Up == "END" && --depth == 0) return i;
            }
            throw new ArgumentException("CASE without END");
        }

        // SQL Server gives a CASE the type of its highest-ranking result: where a string expression
        // stands beside a date, the string is read as a date.
        static string Case(List<Tok> t, int from, int end, bool ddl)
        {
            var parts = new List<int[]>();
            int depth = 0, nested = 0;
            for (int i = from; i < end; i++)
            {
                if (t[i].Text == "(") depth++;
                else if (t[i].Text == ")") depth--;
                else if (t[i].Up == "CASE") nested++;
                else if (t[i].Up == "END") nested--;
                else if (depth == 0 && nested == 0 && (t[i].Up == "WHEN" || t[i].Up == "THEN" || t[i].Up == "ELSE"))
                    parts.Add(new[] { i, 0 });
            }
            for (int p = 0; p < parts.Count; p++) parts[p][1] = p + 1 < parts.Count ? parts[p + 1][0] : end;

            bool anyString = false, anyOther = false;
            foreach (int[] p in parts)
            {
                if (t[p[0]].Up == "WHEN") continue;
                if (IsStringExpr(t, p[0] + 1)) anyString = true;
                else if (!(p[1] - p[0] == 2 && (t[p[0] + 1].Text[0] == '\'' || t[p[0] + 1].Up == "NULL"))) anyOther = true;
            }
            var sb = new StringBuilder("CASE");
            foreach (int[] p in parts)
            {
                string branch = Tr(t, p[0] + 1, p[1], ddl);
                if (anyString && anyOther && t[p[0]].Up != "WHEN" && IsStringExpr(t, p[0] + 1))
                    branch = "CAST(" + branch + " AS timestamp)";
                sb.Append(' ').Append(t[p[0]].Up).Append(' ').Append(branch);
            }
            return sb.Append(" END").ToString();
        }

        static bool IsStringExpr(List<Tok> t, int i)
        {
            return t[i].Up == "CONVERT" && Next(t, i, "(") && Regex.IsMatch(t[i + 2].Up, "^N?(VAR)?CHAR$");
        }
    }
}
