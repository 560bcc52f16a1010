// Stand-in for SQL Server, which cannot run here: an ADO.NET provider over Mono.Data.Sqlite that
// takes the T-SQL this product sends and runs it on a SQLite file. It drops dbo. and the N of
// N'...' literals, turns TOP(n) into LIMIT n, separates statements written one after another,
// maps GETDATE(), SCOPE_IDENTITY(), (MAX) and BIGINT IDENTITY(1,1) PRIMARY KEY columns, and leaves
// everything inside string literals as it is; -- comments are dropped.
// Connection string: "Data Source=<file>".
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerOnSqlite
{
    public sealed class SqlServerOnSqliteFactory : DbProviderFactory
    {
        public static readonly SqlServerOnSqliteFactory Instance = new SqlServerOnSqliteFactory();

        public override DbConnection CreateConnection() => new Connection();
        public override DbCommand CreateCommand() => new Command();
        public override DbParameter CreateParameter() => new SqliteParameter();
        public override DbDataAdapter CreateDataAdapter() => new DataAdapter();
    }

    public sealed class DataAdapter : DbDataAdapter
    {
    }

    public sealed class Connection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();

        public override string ConnectionString { get => Inner.ConnectionString; set => Inner.ConnectionString = value; }
        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;
        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        public override void Open() => Inner.Open();
        public override void Close() => Inner.Close();
        /// <summary>
        /// The requested isolation level is dropped and SQLite's default transaction begins,
        /// whereas SQL Server's SqlConnection starts the transaction at the level asked for.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => Inner.BeginTransaction();
        protected override DbCommand CreateDbCommand() => new Command { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A command whose T-SQL text is translated when it runs.</summary>
    public sealed class Command : DbCommand
    {
        readonly SqliteCommand inner = new SqliteCommand();
        Connection connection;

        public override string CommandText { get; set; }
        public override int CommandTimeout { get => inner.CommandTimeout; set => inner.CommandTimeout = value; }
        public override CommandType CommandType { get => inner.CommandType; set => inner.CommandType = value; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get => inner.UpdatedRowSource; set => inner.UpdatedRowSource = value; }
        protected override DbConnection DbConnection
        {
            get => connection;
            set { connection = (Connection)value; inner.Connection = connection?.Inner; }
        }
        protected override DbParameterCollection DbParameterCollection => inner.Parameters;
        protected override DbTransaction DbTransaction { get => inner.Transaction; set => inner.Transaction = (SqliteTransaction)value; }

        public override void Cancel() => inner.Cancel();
        /// <summary>
        /// Prepare does nothing in this stub, while SqlCommand.Prepare prepares the command on the
        /// server.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new SqliteParameter();

        SqliteCommand Translated()
        {
            inner.CommandText = TSql.Translate(CommandText);
            return inner;
        }

        public override int ExecuteNonQuery() => Translated().ExecuteNonQuery();
        public override object ExecuteScalar() => Translated().ExecuteScalar();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Translated().ExecuteReader(behavior);
    }

    public static class TSql
    {
        static readonly string[] StatementStarts = { "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "DROP", "ALTER" };
        static readonly string[] SetOperators = { "UNION", "ALL", "EXCEPT", "INTERSECT" };

        /// <summary>T-SQL as SQLite runs it; see the file's header for what changes.</summary>
        public static string Translate(string sql)
        {
            var statements = new List<StringBuilder> { new StringBuilder() };
            int depth = 0;
            string lastWord = null;
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                var current = statements[statements.Count - 1];
                if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    continue;
                }
                if (c == '\'' || (c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\'' && (i == 0 || !IsWordChar(sql[i - 1])))
                {
                    int start = c == '\'' ? i : i + 1;
                    int end = start + 1;
                    while (end < sql.Length && !(sql[end] == '\'' && (end + 1 >= sql.Length || sql[end + 1] != '\''))) end += sql[end] == '\'' ? 2 : 1;
                    current.Append(sql, start, Math.Min(end + 1, sql.Length) - start);
                    i = end + 1;
                    lastWord = "'";
                    continue;
                }
                if (IsWordChar(c))
                {
                    int end = i;
                    while (end < sql.Length && (IsWordChar(sql[end]) || sql[end] == '.')) end++;
                    string word = sql.Substring(i, end - i);
                    string upper = word.ToUpperInvariant();
                    if (depth == 0 && Array.IndexOf(StatementStarts, upper) >= 0 && current.ToString().Trim().Length > 0 && Array.IndexOf(SetOperators, lastWord) < 0)
                    {
                        current = new StringBuilder();
                        statements.Add(current);
                    }
                    if (upper.StartsWith("DBO.")) word = word.Substring(4);
                    current.Append(word);
                    lastWord = upper;
                    i = end;
                    continue;
                }
                if (c == '(') depth++;
                if (c == ')') depth--;
                if (c == ';' && depth == 0)
                {
                    statements.Add(new StringBuilder());
                    i++;
                    continue;
                }
                current.Append(c);
                i++;
            }
            var result = new StringBuilder();
            foreach (var statement in statements)
            {
                string text = statement.ToString().Trim();
                if (text.Length == 0) continue;
                result.Append(Statement(text)).Append(";\n");
            }
            return result.ToString();
        }

        static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '[' || c == ']';

        /// <summary>One statement, already split and without its N and dbo. prefixes.</summary>
        static string Statement(string text)
        {
            string code = Regex.Replace(text, @"'(?:[^']|'')*'", m => "\u0001" + m.Index + "\u0002");
            var literals = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(text, @"'(?:[^']|'')*'")) literals["\u0001" + m.Index + "\u0002"] = m.Value;

            // SQLite's CURRENT_TIMESTAMP is UTC text, while GETDATE() gives the server's local
            // time as a datetime, so stored times can differ by the time zone offset.
            code = Regex.Replace(code, @"\bGETDATE\s*\(\s*\)", "CURRENT_TIMESTAMP", RegexOptions.IgnoreCase);
            code = Regex.Replace(code, @"\bSCOPE_IDENTITY\s*\(\s*\)", "last_insert_rowid()", RegexOptions.IgnoreCase);
            code = Regex.Replace(code, @"\(\s*MAX\s*\)", "", RegexOptions.IgnoreCase);
            code = Regex.Replace(code, @"\b(BIG)?INT\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)\s*(NOT\s+NULL\s+)?PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            // Only a TOP right after the statement's first SELECT (or SELECT DISTINCT) becomes
            // LIMIT; SQL Server also takes TOP in subqueries and in UPDATE and DELETE, which reach
            // SQLite unchanged here.
            var top = Regex.Match(code, @"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s*(?:\(\s*(\d+)\s*\)|(\d+))\s*", RegexOptions.IgnoreCase);
            if (top.Success)
            {
                code = top.Groups[1].Value + code.Substring(top.Length) + " LIMIT " + (top.Groups[2].Success ? top.Groups[2].Value : top.Groups[3].Value);
            }
            return Regex.Replace(code, "\u0001\\d+\u0002", m => literals[m.Value]);
        }
    }
}
