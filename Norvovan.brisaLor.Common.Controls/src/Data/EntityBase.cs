using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Norvovan.Framework.Data;

namespace Norvovan.brisaLor.Data.Entities
{
    /// <summary>
    /// A row of one table. Insert and Update write only the columns that were assigned, so the
    /// table's defaults and the other columns stay; SelectOne loads a row by its key.
    /// </summary>
    public abstract class EntityBase
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly List<string> assigned = new List<string>();

        protected abstract string TableName { get; }
        protected abstract string KeyColumn { get; }
        /// <summary>The key when the database numbers it (IDENTITY), else null.</summary>
        protected virtual string IdentityColumn => null;

        public SQLCommandSelect CommandSelect { get; } = new SQLCommandSelect();

        protected T Get<T>(string column)
        {
            object value;
            if (!values.TryGetValue(column, out value) || value == null || value == DBNull.Value) return default(T);
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)(type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type));
        }

        protected void Set(string column, object value)
        {
            values[column] = value;
            if (!assigned.Contains(column)) assigned.Add(column);
        }

        public DataTable SelectByFilter(SQLFilter filter)
        {
            return SelectByFilter(filter, "*", string.Empty, 0);
        }

        public DataTable SelectByFilter(SQLFilter filter, string columnNames)
        {
            return SelectByFilter(filter, columnNames, string.Empty, 0);
        }

        /// <summary>The matching rows' columns, ordered by orderBys when given; top 0 means all rows.</summary>
        public DataTable SelectByFilter(SQLFilter filter, string columnNames, string orderBys, int top)
        {
            var parameters = new List<KeyValuePair<string, object>>();
            string sql = "SELECT " + (top > 0 ? "TOP(" + top + ") " : string.Empty) + (string.IsNullOrEmpty(columnNames) ? "*" : columnNames)
                + " FROM dbo." + TableName + (filter ?? new SQLFilter()).ToSql(parameters)
                + (string.IsNullOrEmpty(orderBys) ? string.Empty : " ORDER BY " + orderBys);
            return Context.Database.GetDataTable(sql, parameters);
        }

        /// <summary>The rows of CommandSelect: its columns over the table and its joins.</summary>
        public DataTable SelectByCommand()
        {
            return Context.Database.GetDataTable("SELECT " + CommandSelect.ColumnNames + " FROM dbo." + TableName + (CommandSelect.Relations?.ToSql() ?? string.Empty));
        }

        /// <summary>Loads the row with this entity's key; false when there is none.</summary>
        public bool SelectOne()
        {
            DataTable table = SelectByFilter(new SQLFilter(new SQLWhereClause(KeyColumn, values[KeyColumn])), "*", string.Empty, 1);
            if (table.Rows.Count == 0) return false;
            foreach (DataColumn column in table.Columns) values[column.ColumnName] = table.Rows[0][column];
            return true;
        }

        public bool Insert()
        {
            var parameters = new List<KeyValuePair<string, object>>();
            var columns = assigned.Where(c => c != IdentityColumn).ToList();
            string sql = "INSERT INTO dbo." + TableName + " (" + string.Join(", ", columns) + ") VALUES ("
                + string.Join(", ", columns.Select(c => SQLWhereClause.Parameter(parameters, values[c]))) + ")";
            if (IdentityColumn == null)
                return Context.Database.ExecuteNonQuery(sql, parameters) > 0;
            DataTable identity = Context.Database.GetDataTable(sql + " SELECT SCOPE_IDENTITY() AS Id", parameters);
            values[IdentityColumn] = identity.Rows[0][0];
            return true;
        }

        /// <summary>Writes the assigned columns to the row with this key; returns the row count.</summary>
        public int Update()
        {
            var fields = assigned.Where(c => c != KeyColumn).ToDictionary(c => c, c => values[c] ?? DBNull.Value);
            return Context.Database.Update(TableName, fields, KeyFilter());
        }

        public int Delete()
        {
            return Context.Database.Delete(TableName, KeyFilter());
        }

        public int DeleteByFilter(SQLFilter filter)
        {
            return Context.Database.Delete(TableName, filter);
        }

        SQLFilter KeyFilter()
        {
            return new SQLFilter(new SQLWhereClause(KeyColumn, values.ContainsKey(KeyColumn) ? values[KeyColumn] : null));
        }
    }
}
