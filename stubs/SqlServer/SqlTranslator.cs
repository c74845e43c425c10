// Part of the SQL Server stand-in (see Program.cs): turns the T-SQL that the DAL and LINQ to SQL
// send into statements SQLite runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    class Statement
    {
        public string Sql;
        public string Verb;
        public List<string> Parameters = new List<string>();
    }

    static class SqlTranslator
    {
        /// <summary>
        /// Splits a T-SQL command into statements, at ';' and where LINQ to SQL starts the SELECT
        /// of a new key right after its INSERT, and translates each one.
        /// </summary>
        public static List<Statement> Translate(string sql)
        {
            var result = new List<Statement>();
            var current = new List<string>();
            int depth = 0;
            foreach (var token in Tokenize(sql))
            {
                if (token == "(") depth++;
                if (token == ")") depth--;
                bool startsSelect = depth == 0 && Is(token, "SELECT") && Is(FirstWord(current), "INSERT");
                if (depth == 0 && token == ";" || startsSelect)
                {
                    Add(result, current);
                    current = new List<string>();
                    if (!startsSelect) continue;
                }
                current.Add(token);
            }
            Add(result, current);
            return result;
        }

        private static void Add(List<Statement> result, List<string> tokens)
        {
            tokens.RemoveAll(t => t.StartsWith("--"));
            string verb = FirstWord(tokens);
            if (verb == null) return;
            var statement = new Statement { Verb = verb.ToUpperInvariant() };
            var output = new List<string>();
            string limit = null;
            bool create = statement.Verb == "CREATE", identity = false;
            var closeAsInteger = new Stack<int>();
            int depth = 0;
            for (int i = 0; i < tokens.Count; i++)
            {
                string token = tokens[i];
                if (token == "(") depth++;
                if (token == ")")
                {
                    if (closeAsInteger.Count > 0 && closeAsInteger.Peek() == depth)
                    {
                        closeAsInteger.Pop();
                        token = " AS INTEGER)";
                    }
                    depth--;
                }
                if (Is(token, "WITH") && Is(Next(tokens, i, 1), "(") && Is(Next(tokens, i, 2), "NOLOCK"))
                {
                    // Table hints have no meaning here.
                    i = Skip(tokens, i, 3);
                    continue;
                }
                if ((Is(token, "dbo") || Is(token, "[dbo]")) && Next(tokens, i, 1) == ".")
                {
                    i = Skip(tokens, i, 1);
                    continue;
                }
                if (Is(token, "IN") && Next(tokens, i, 1) == "(" && Next(tokens, i, 2) == ")")
                    // SQLite takes an empty list, SQL Server does not.
                    throw new InvalidOperationException("Incorrect syntax near ')'.");
                // In this chain, + becomes || only next to a string literal, so SQLite adds two
                // text columns joined with + as numbers, where SQL Server joins them. Only sized
                // VARCHAR and NVARCHAR columns get NOCASE, which folds ASCII letters alone.
                if (Is(token, "@@IDENTITY"))
                    token = "last_insert_rowid()";
                else if (Is(token, "SCOPE_IDENTITY") && Next(tokens, i, 1) == "(")
                {
                    token = "last_insert_rowid()";
                    i = Skip(tokens, i, 2);
                }
                else if (Is(token, "CONVERT") && Next(tokens, i, 1) == "(" && Is(Next(tokens, i, 2), "Int") && Next(tokens, i, 3) == ",")
                {
                    // CONVERT(Int, x) becomes CAST(x AS INTEGER). SQL Server fails on text that is
                    // not a number, but SQLite's CAST gives 0 or the leading digits: 'abc' gives 0
                    // and '12ab' gives 12.
                    token = "CAST(";
                    i = Skip(tokens, i, 3);
                    closeAsInteger.Push(++depth);
                }
                else if (token.StartsWith("@") && !token.StartsWith("@@") &&
                    !statement.Parameters.Contains(token, StringComparer.OrdinalIgnoreCase))
                    statement.Parameters.Add(token);
                else if (token == "+" && (IsString(Previous(output)) || IsString(Next(tokens, i, 1))))
                    token = "||";
                else if (Is(token, "DELETE") && output.Count == 0 && !Is(Next(tokens, i, 1), "FROM"))
                    token = "DELETE FROM";
                else if (Is(token, "TOP") && depth == 0 && limit == null && Is(Previous(output), "SELECT", "DISTINCT"))
                {
                    // TOP n and TOP (n) become a LIMIT at the end of the statement.
                    int j = Next(tokens, i, 1) == "(" ? 2 : 1;
                    limit = Next(tokens, i, j);
                    i = Skip(tokens, i, j == 2 ? 3 : 1);
                    continue;
                }
                else if (create && Is(token, "IDENTITY") && Next(tokens, i, 1) == "(")
                {
                    // INT IDENTITY(1,1) ... PRIMARY KEY becomes SQLite's own growing key.
                    i = Skip(tokens, i, 5);
                    // The seed and step are dropped. On SQL Server, IDENTITY(100,5) starts at 100
                    // and steps by 5, but the AUTOINCREMENT key made here starts at 1 and steps by
                    // 1.
                    int type = output.FindLastIndex(t => Is(t, "INT"));
                    output[type] = "INTEGER";
                    identity = true;
                    continue;
                }
                else if (create && identity && Is(token, "KEY"))
                {
                    token = "KEY AUTOINCREMENT";
                    identity = false;
                }
                else if (create && token == ")" && Is(Previous(output, 3), "VARCHAR", "NVARCHAR"))
                    // Text compares without regard to case, as under SQL Server's usual collation.
                    token = ") COLLATE NOCASE";
                if (token.Trim().Length > 0 || output.Count > 0)
                    output.Add(token);
            }
            statement.Sql = string.Concat(output) + (limit == null ? "" : " LIMIT " + limit);
            result.Add(statement);
        }

        private static IEnumerable<string> Tokenize(string sql)
        {
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                    while (i < sql.Length && char.IsWhiteSpace(sql[i])) i++;
                else if (c == '\'' || c == '"' || c == '[')
                {
                    char close = c == '[' ? ']' : c;
                    i++;
                    while (i < sql.Length && !(sql[i] == close && !(i + 1 < sql.Length && sql[i + 1] == close && close != ']')))
                        i += sql[i] == close ? 2 : 1;
                    i++;
                }
                else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                    while (i < sql.Length && sql[i] != '\n') i++;
                else if (char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#')
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$')) i++;
                else
                    i++;
                yield return sql.Substring(start, Math.Min(i, sql.Length) - start);
            }
        }

        private static bool Is(string token, params string[] words)
        {
            return token != null && words.Any(w => string.Equals(token, w, StringComparison.OrdinalIgnoreCase));
        }

        private static bool IsString(string token)
        {
            return token != null && token.StartsWith("'");
        }

        private static string FirstWord(List<string> tokens)
        {
            return tokens.FirstOrDefault(t => t.Trim().Length > 0 && !t.StartsWith("--"));
        }

        /// <summary>The n-th token after i that is not white space.</summary>
        private static string Next(List<string> tokens, int i, int n)
        {
            int at = Skip(tokens, i, n);
            return at < tokens.Count ? tokens[at] : null;
        }

        /// <summary>The index of the n-th token after i that is not white space.</summary>
        private static int Skip(List<string> tokens, int i, int n)
        {
            while (n > 0 && ++i < tokens.Count)
                if (tokens[i].Trim().Length > 0) n--;
            return i;
        }

        /// <summary>The n-th last token of the output that is not white space.</summary>
        private static string Previous(List<string> output, int n = 1)
        {
            for (int i = output.Count - 1; i >= 0; i--)
                if (output[i].Trim().Length > 0 && --n == 0) return output[i];
            return null;
        }
    }
}
