// Stand-in EF6 provider for PostgreSQL (NuGet serves no EF6 provider here): turns the command trees
// that EF6 builds for this model into PostgreSQL SQL with quoted identifiers and Npgsql parameters.
// Each relational node becomes a sub-select aliased by its binding's variable name.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;

namespace Npgsql
{
    /// <summary>
    /// Handles only scans, filters, projections, sorts, limits and group-bys, built from property,
    /// constant, parameter, null, comparison, AND, OR, NOT and IS NULL expressions. Joins, function
    /// calls, CASE, LIKE, Skip and every other kind throw NotSupportedException, unlike the Npgsql
    /// EF6 provider's generator, which translates them.
    /// </summary>
    internal class SqlGenerator
    {
        private readonly NpgsqlCommand command;
        // In INSERT, UPDATE and DELETE the target's columns stand alone.
        private string dmlTarget;

        public SqlGenerator(NpgsqlCommand command)
        {
            this.command = command;
        }

        public static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        public string Generate(DbCommandTree tree)
        {
            foreach (var parameter in tree.Parameters)
            {
                command.Parameters.Add(new NpgsqlParameter(parameter.Key, DbTypeOf(parameter.Value)));
            }
            switch (tree)
            {
                case DbQueryCommandTree query:
                    return Query(query.Query);
                case DbInsertCommandTree insert:
                    dmlTarget = insert.Target.VariableName;
                    var sets = insert.SetClauses.Cast<DbSetClause>().ToList();
                    return "INSERT INTO " + Table(insert.Target) + (sets.Count == 0 ? " DEFAULT VALUES" :
                        " (" + string.Join(", ", sets.Select(s => Expr(s.Property))) + ") VALUES (" +
                        string.Join(", ", sets.Select(s => Expr(s.Value))) + ")") + Returning(insert.Returning);
                case DbUpdateCommandTree update:
                    dmlTarget = update.Target.VariableName;
                    return "UPDATE " + Table(update.Target) + " SET " +
                        string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(s => Expr(s.Property) + " = " + Expr(s.Value))) +
                        " WHERE " + Expr(update.Predicate) + Returning(update.Returning);
                case DbDeleteCommandTree delete:
                    dmlTarget = delete.Target.VariableName;
                    return "DELETE FROM " + Table(delete.Target) + " WHERE " + Expr(delete.Predicate);
                default:
                    throw new NotSupportedException(tree.CommandTreeKind.ToString());
            }
        }

        private static DbType DbTypeOf(TypeUsage type)
        {
            switch (((PrimitiveType)type.EdmType).PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Int32: return DbType.Int32;
                case PrimitiveTypeKind.DateTime: return DbType.DateTime;
                case PrimitiveTypeKind.Binary: return DbType.Binary;
                // In this stub, Booleans, decimals, GUIDs and every other kind are typed as
                // String, while the Npgsql EF6 provider gives each parameter a matching type.
                default: return DbType.String;
            }
        }

        private static string Table(DbExpressionBinding target)
        {
            return Table(((DbScanExpression)target.Expression).Target);
        }

        // The quoted table of an entity set; the model's sets name their tables, else the set's name is the table's.
        public static string Table(EntitySetBase set)
        {
            return Quote(set.Table ?? set.Name);
        }

        private string Returning(DbExpression returning)
        {
            return returning == null ? "" : " RETURNING " + Columns(returning);
        }

        // The columns of a row constructor, each named after its property.
        private string Columns(DbExpression projection)
        {
            var row = projection as DbNewInstanceExpression;
            if (row == null)
            {
                return "*";
            }
            var properties = ((RowType)row.ResultType.EdmType).Properties;
            return string.Join(", ", row.Arguments.Select((a, i) => Expr(a) + " AS " + Quote(properties[i].Name)));
        }

        private string From(DbExpressionBinding binding)
        {
            return From(binding.Expression, binding.VariableName);
        }

        private string From(DbExpression input, string variableName)
        {
            var scan = input as DbScanExpression;
            return (scan != null ? Table(scan.Target) : "(" + Query(input) + ")") + " AS " + Quote(variableName);
        }

        private string Query(DbExpression expression)
        {
            switch (expression)
            {
                case DbScanExpression scan:
                    return "SELECT * FROM " + Table(scan.Target);
                case DbFilterExpression filter:
                    return "SELECT * FROM " + From(filter.Input) + " WHERE " + Expr(filter.Predicate);
                case DbProjectExpression project:
                    return "SELECT " + Columns(project.Projection) + " FROM " + From(project.Input);
                case DbSortExpression sort:
                    return "SELECT * FROM " + From(sort.Input) + OrderBy(sort.SortOrder);
                case DbLimitExpression limit:
                    var sorted = limit.Argument as DbSortExpression;
                    return (sorted != null ? "SELECT * FROM " + From(sorted.Input) + OrderBy(sorted.SortOrder)
                        : "SELECT * FROM (" + Query(limit.Argument) + ") AS \"Limit\"") + " LIMIT " + Expr(limit.Limit);
                case DbGroupByExpression groupBy:
                    var names = ((RowType)((CollectionType)groupBy.ResultType.EdmType).TypeUsage.EdmType).Properties;
                    var keys = groupBy.Keys.Select(Expr).ToList();
                    var columns = keys.Concat(groupBy.Aggregates.Select(Aggregate)).Select((c, i) => c + " AS " + Quote(names[i].Name));
                    return "SELECT " + string.Join(", ", columns) + " FROM " + From(groupBy.Input.Expression, groupBy.Input.VariableName) +
                        (keys.Count > 0 ? " GROUP BY " + string.Join(", ", keys) : "");
                default:
                    throw new NotSupportedException(expression.ExpressionKind.ToString());
            }
        }

        private string OrderBy(IList<DbSortClause> clauses)
        {
            return " ORDER BY " + string.Join(", ", clauses.Select(c => Expr(c.Expression) + (c.Ascending ? "" : " DESC")));
        }

        private string Aggregate(DbAggregate aggregate)
        {
            var function = ((DbFunctionAggregate)aggregate).Function.Name.ToUpperInvariant();
            var call = (function == "BIGCOUNT" ? "COUNT" : function) + "(" + (((DbFunctionAggregate)aggregate).Distinct ? "DISTINCT " : "") +
                string.Join(", ", aggregate.Arguments.Select(Expr)) + ")";
            return function == "COUNT" ? "CAST(" + call + " AS integer)" : call;
        }

        private string Expr(DbExpression expression)
        {
            switch (expression)
            {
                case DbPropertyExpression property:
                    var variable = (DbVariableReferenceExpression)property.Instance;
                    return (variable.VariableName == dmlTarget ? "" : Quote(variable.VariableName) + ".") + Quote(property.Property.Name);
                case DbConstantExpression constant:
                    var name = "p" + command.Parameters.Count;
                    command.Parameters.AddWithValue(name, constant.Value);
                    return "@" + name;
                case DbParameterReferenceExpression parameter:
                    return "@" + parameter.ParameterName;
                case DbNullExpression _:
                    return "NULL";
                case DbComparisonExpression comparison:
                    return "(" + Expr(comparison.Left) + " " + Operator(comparison.ExpressionKind) + " " + Expr(comparison.Right) + ")";
                case DbAndExpression and:
                    return "(" + Expr(and.Left) + " AND " + Expr(and.Right) + ")";
                case DbOrExpression or:
                    return "(" + Expr(or.Left) + " OR " + Expr(or.Right) + ")";
                case DbNotExpression not:
                    return "(NOT " + Expr(not.Argument) + ")";
                case DbIsNullExpression isNull:
                    return "(" + Expr(isNull.Argument) + " IS NULL)";
                default:
                    throw new NotSupportedException(expression.ExpressionKind.ToString());
            }
        }

        private static string Operator(DbExpressionKind kind)
        {
            switch (kind)
            {
                case DbExpressionKind.Equals: return "=";
                case DbExpressionKind.NotEquals: return "<>";
                case DbExpressionKind.LessThan: return "<";
                case DbExpressionKind.GreaterThan: return ">";
                case DbExpressionKind.LessThanOrEquals: return "<=";
                default: return ">=";
            }
        }
    }
}
