/*
 * Builds WHERE, IN and JOIN fragments of T-SQL from objects. Each SQLWhereClause renders itself
 * and appends its values to a parameter list the caller owns, SQLFilter joins clauses with AND,
 * and SQLRelations concatenates joins. Parameter names come from the list's current count, so one
 * list must go through every fragment of a single statement.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Norvovan.Framework.Data
{
    /// <summary>
    /// Equal, NotEqual, GreaterThan and Like map to comparison operators; IN needs an enumerable
    /// Value, and IsNotNull ignores Value.
    /// </summary>
    public enum SQLOperator
    {
        Equal,
        NotEqual,
        GreaterThan,
        Like,
        IN,
        IsNotNull
    }

    /// <summary>One condition: a column, a value and how they compare.</summary>
    public class SQLWhereClause
    {
        public string FieldName { get; set; }
        public object Value { get; set; }
        public SQLOperator Operator { get; set; }

        public SQLWhereClause(string fieldName, object value, SQLOperator sqlOperator = SQLOperator.Equal)
        {
            FieldName = fieldName;
            Value = value;
            Operator = sqlOperator;
        }

        /// <summary>The condition in T-SQL, its values added to parameters as @p0, @p1, ...</summary>
        public string ToSql(List<KeyValuePair<string, object>> parameters)
        {
            switch (Operator)
            {
                case SQLOperator.IsNotNull:
                    return FieldName + " IS NOT NULL";
                case SQLOperator.IN:
                    // Each element becomes its own parameter, in enumeration order.
                    var names = ((IEnumerable)Value).Cast<object>().Select(v => Parameter(parameters, v)).ToList();
                    // An empty list renders as 1 = 0, which matches no row, instead of an IN ()
                    // with nothing inside.
                    return names.Count == 0 ? "1 = 0" : FieldName + " IN (" + string.Join(", ", names) + ")";
                default:
                    // Equal falls through to =. A null Value becomes DBNull, and under default
                    // ANSI_NULLS a comparison with NULL matches no row.
                    string op = Operator == SQLOperator.NotEqual ? " <> " : Operator == SQLOperator.GreaterThan ? " > " : Operator == SQLOperator.Like ? " LIKE " : " = ";
                    return FieldName + op + Parameter(parameters, Value);
            }
        }

        internal static string Parameter(List<KeyValuePair<string, object>> parameters, object value)
        {
            // Example: with two parameters already in the list, the next name is @p2.
            string name = "@p" + parameters.Count;
            parameters.Add(new KeyValuePair<string, object>(name, value ?? DBNull.Value));
            return name;
        }
    }

    /// <summary>Conditions that must all hold.</summary>
    public class SQLFilter : List<SQLWhereClause>
    {
        public SQLFilter()
        {
        }

        public SQLFilter(SQLWhereClause whereClause)
        {
            Add(whereClause);
        }

        /// <summary>" WHERE ..." for the conditions, or empty text when there are none.</summary>
        public string ToSql(List<KeyValuePair<string, object>> parameters)
        {
            // Clauses render in list order, so their parameter numbers follow it, as in Ma = @p0
            // AND Ten LIKE @p1.
            return Count == 0 ? string.Empty : " WHERE " + string.Join(" AND ", this.Select(c => c.ToSql(parameters)));
        }
    }

    public enum SQLJoinType
    {
        Inner,
        Left
    }

    /// <summary>A join of RightTable to LeftTable on LeftField = RightField.</summary>
    public class SQLRelation
    {
        public string LeftTable { get; set; }
        public SQLJoinType JoinType { get; set; }
        public string RightTable { get; set; }
        public string LeftField { get; set; }
        public string RightField { get; set; }

        public SQLRelation(string leftTable, SQLJoinType joinType, string rightTable, string leftField, string rightField)
        {
            LeftTable = leftTable;
            JoinType = joinType;
            RightTable = rightTable;
            LeftField = leftField;
            RightField = rightField;
        }

        public string ToSql()
        {
            // Example: PhongBan, Left, NguoiDung, Ma, MaPhongBan gives " LEFT JOIN dbo.NguoiDung
            // ON PhongBan.Ma = NguoiDung.MaPhongBan".
            return string.Format(" {0} JOIN dbo.{1} ON {2}.{3} = {1}.{4}", JoinType == SQLJoinType.Left ? "LEFT" : "INNER", RightTable, LeftTable, LeftField, RightField);
        }
    }

    public class SQLRelations : List<SQLRelation>
    {
        public string ToSql()
        {
            // An empty list gives empty text; the leading space on each join keeps the joins
            // apart.
            return string.Concat(this.Select(r => r.ToSql()));
        }
    }

    /// <summary>What an entity's SelectByCommand selects: columns and joins.</summary>
    public class SQLCommandSelect
    {
        /// <summary>
        /// Selects every column by default; with joins, a name present in both tables needs a table
        /// prefix in this text.
        /// </summary>
        public string ColumnNames { get; set; } = "*";
        public SQLRelations Relations { get; set; }
    }
}
