/*
 * Runs SQL against one database through a provider factory chosen from configuration and returns
 * DataSets, DataTables, row counts or scalars. Every public call funnels into Execute, which binds
 * name/value pairs as provider parameters and either borrows the open singleton connection or
 * opens and disposes its own. The singleton transaction needs this order: Start, any calls, Commit
 * or Rollback, then DisposeSingletonTransaction. Update, Delete and GetCountInDataTable build
 * their text from a table name and an SQLFilter, sharing one parameter list so the @p numbers stay
 * unique.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using Norvovan.Framework.Data;

namespace Norvovan.brisaLor.Data.Entities
{
    public static class Context
    {
        /// <summary>
        /// The product's database through ADO.NET's provider model. The connection string named
        /// "brisaLor" in the program's config gives the connection and, by its providerName, the
        /// provider; SQL Server's client is the default. A caller may set Factory and
        /// ConnectionString itself. Values always travel as parameters.
        /// </summary>
        public static class Database
        {
            /// <summary>
            /// Resolved on the first read of Factory and then kept; later config changes have no
            /// effect unless Factory is set.
            /// </summary>
            static DbProviderFactory factory;
            static string connectionString;
            static DbConnection singletonConnection;
            static DbTransaction singletonTransaction;

            public static DbProviderFactory Factory
            {
                get
                {
                    if (factory == null)
                    {
                        var setting = ConfigurationManager.ConnectionStrings["brisaLor"];
                        // With no matching entry or an empty providerName, the SQL Server client's
                        // invariant name is used; an unregistered name makes GetFactory throw.
                        factory = DbProviderFactories.GetFactory(string.IsNullOrEmpty(setting?.ProviderName) ? "System.Data.SqlClient" : setting.ProviderName);
                    }
                    return factory;
                }
                set { factory = value; }
            }

            public static string ConnectionString
            {
                // A value set here wins; otherwise the config entry is read on each get, and the
                // result is null when the entry is missing.
                get { return connectionString ?? ConfigurationManager.ConnectionStrings["brisaLor"]?.ConnectionString; }
                set { connectionString = value; }
            }

            /// <summary>
            /// Runs the command on the singleton transaction's connection when one is open, else
            /// on a connection of its own.
            /// </summary>
            static T Execute<T>(string sql, IEnumerable<KeyValuePair<string, object>> parameters, Func<DbCommand, T> run)
            {
                DbConnection connection = singletonConnection;
                bool own = connection == null;
                // An owned connection is opened here and disposed in finally, even when run
                // throws.
                if (own)
                {
                    connection = Factory.CreateConnection();
                    connection.ConnectionString = ConnectionString;
                    connection.Open();
                }
                try
                {
                    using (DbCommand command = connection.CreateCommand())
                    {
                        command.CommandText = sql;
                        // Null outside a singleton transaction; inside one, every command on the
                        // shared connection joins it.
                        command.Transaction = singletonTransaction;
                        // A null list counts as empty, which is how the overloads without
                        // parameters pass none.
                        foreach (var parameter in parameters ?? Enumerable.Empty<KeyValuePair<string, object>>())
                        {
                            DbParameter p = command.CreateParameter();
                            p.ParameterName = parameter.Key;
                            p.Value = parameter.Value;
                            command.Parameters.Add(p);
                        }
                        // run must finish with the command, including any reader or adapter fill,
                        // before the command and any owned connection are disposed.
                        return run(command);
                    }
                }
                finally
                {
                    if (own) connection.Dispose();
                }
            }

            public static DataSet GetDataSet(string sql)
            {
                return GetDataSet(sql, null);
            }

            public static DataSet GetDataSet(string sql, IEnumerable<KeyValuePair<string, object>> parameters)
            {
                return Execute(sql, parameters, command =>
                {
                    var dataSet = new DataSet();
                    // The adapter comes from the same factory, so its type matches the command's
                    // provider.
                    DbDataAdapter adapter = Factory.CreateDataAdapter();
                    adapter.SelectCommand = command;
                    adapter.Fill(dataSet);
                    return dataSet;
                });
            }

            public static DataTable GetDataTable(string sql)
            {
                return GetDataTable(sql, null);
            }

            public static DataTable GetDataTable(string sql, IEnumerable<KeyValuePair<string, object>> parameters)
            {
                DataSet dataSet = GetDataSet(sql, parameters);
                // A statement that returns no result set gives an empty DataTable rather than
                // null, so callers can read Rows.Count directly.
                return dataSet.Tables.Count > 0 ? dataSet.Tables[0] : new DataTable();
            }

            public static int ExecuteNonQuery(string sql)
            {
                return ExecuteNonQuery(sql, null);
            }

            public static int ExecuteNonQuery(string sql, IEnumerable<KeyValuePair<string, object>> parameters)
            {
                return Execute(sql, parameters, command => command.ExecuteNonQuery());
            }

            public static object ExecuteScalar(string sql, IEnumerable<KeyValuePair<string, object>> parameters)
            {
                return Execute(sql, parameters, command => command.ExecuteScalar());
            }

            /// <summary>COUNT(columns) of the rows of tableName that match filter, as a boxed int.</summary>
            public static object GetCountInDataTable(string columns, string tableName, SQLFilter filter)
            {
                var parameters = new List<KeyValuePair<string, object>>();
                // A null filter counts every row, because an empty SQLFilter renders as no WHERE
                // clause. Example: "*", "NguoiDung" and one Equal clause on MaPhongBan give SELECT
                // COUNT(*) FROM dbo.NguoiDung WHERE MaPhongBan = @p0.
                string sql = "SELECT COUNT(" + columns + ") FROM dbo." + tableName + (filter ?? new SQLFilter()).ToSql(parameters);
                return Convert.ToInt32(ExecuteScalar(sql, parameters));
            }

            /// <summary>Sets the given columns on the rows that match filter; returns the row count.</summary>
            public static int Update(string tableName, Dictionary<string, object> fields, SQLFilter filter)
            {
                var parameters = new List<KeyValuePair<string, object>>();
                // SET values are numbered before the filter's. Example: fields Ten and MoTa with a
                // key filter on Ma give SET Ten = @p0, MoTa = @p1 WHERE Ma = @p2.
                string set = string.Join(", ", fields.Select(f => f.Key + " = " + SQLWhereClause.Parameter(parameters, f.Value)));
                return ExecuteNonQuery("UPDATE dbo." + tableName + " SET " + set + (filter ?? new SQLFilter()).ToSql(parameters), parameters);
            }

            public static int Delete(string tableName, SQLFilter filter)
            {
                var parameters = new List<KeyValuePair<string, object>>();
                return ExecuteNonQuery("DELETE FROM dbo." + tableName + (filter ?? new SQLFilter()).ToSql(parameters), parameters);
            }

            /// <summary>
            /// Opens one connection and transaction that every call uses until Dispose; the name
            /// only labels it.
            /// </summary>
            public static void StartSingletonTransaction(string name)
            {
                // From here until DisposeSingletonTransaction, Execute runs every call in the
                // process on this connection.
                singletonConnection = Factory.CreateConnection();
                singletonConnection.ConnectionString = ConnectionString;
                singletonConnection.Open();
                singletonTransaction = singletonConnection.BeginTransaction();
            }

            public static void CommitSingletonTransaction()
            {
                // Commit leaves both fields set. DisposeSingletonTransaction must still run to
                // release the connection and return Execute to per-call connections.
                singletonTransaction.Commit();
            }

            public static void RollbackSingletonTransaction()
            {
                singletonTransaction.Rollback();
            }

            /// <summary>Ends the singleton transaction; one neither committed nor rolled back is rolled back.</summary>
            public static void DisposeSingletonTransaction()
            {
                // The null-conditional calls let this run when no transaction was started. The
                // transaction is disposed before its connection.
                singletonTransaction?.Dispose();
                singletonConnection?.Dispose();
                singletonTransaction = null;
                singletonConnection = null;
            }
        }
    }
}
