/*
 * Builds a SELECT statement's text and its parameter list from lambda expressions over an entity
 * type. AddSelect reads the column names from a selector and returns a new SqlQuery. From sets the
 * table name through NameCompatibilityManager, Where appends AND-ed conditions with numbered
 * parameters, and ToString joins it all. From must be called before ToString, or the FROM clause
 * gets an empty name.
 */
using System.Linq.Expressions;
using LinqToDB.Data;
using Nop.Data.Mapping;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Starts a parameterized SELECT over one entity's table; each call gives a new query
    /// </summary>
    public class SqlQueryBuilder
    {
        public SqlQuery<T> AddSelect<T>(Expression<Func<T, object>> columns)
        {
            // A selector that returns a value-type member is wrapped in a Convert to object, and
            // unwrapping it leaves the member access. Example: x => new { x.Id, x.Name } gives Id
            // and Name, and x => x.Id gives Id. Any other shape throws on the cast.
            var body = columns.Body is UnaryExpression unary ? unary.Operand : columns.Body;
            var names = body is NewExpression newExpression
                ? newExpression.Arguments.Select(a => ((MemberExpression)a).Member.Name)
                : new[] { ((MemberExpression)body).Member.Name };

            return new SqlQuery<T>(names.ToList());
        }
    }

    /// <summary>
    /// A SELECT of named columns with AND-ed conditions (equality and Contains), values passed as parameters
    /// </summary>
    public class SqlQuery<T>
    {
        private readonly IList<string> _columns;
        private readonly List<string> _conditions = new();
        private readonly List<DataParameter> _parameters = new();
        private string _table;

        public SqlQuery(IList<string> columns)
        {
            _columns = columns;
        }

        public DataParameter[] Parameters => _parameters.ToArray();

        public SqlQuery<T> From<TTable>()
        {
            _table = NameCompatibilityManager.GetTableName(typeof(TTable));
            return this;
        }

        public SqlQuery<T> Where(Expression<Func<T, bool>> predicate)
        {
            // Parameter names follow the count so far: the first condition uses p0 and the second
            // p1, so each name is unique within the query.
            var parameterName = $"p{_parameters.Count}";
            switch (predicate.Body)
            {
                case BinaryExpression { NodeType: ExpressionType.Equal } equal:
                    // The left side must be a member of T. The right side is evaluated now, so a
                    // captured variable's current value becomes the parameter.
                    _conditions.Add($"\"{((MemberExpression)equal.Left).Member.Name}\" = @{parameterName}");
                    _parameters.Add(new DataParameter(parameterName, Evaluate(equal.Right)));
                    break;
                case MethodCallExpression { Method.Name: nameof(string.Contains) } contains:
                    // Contains becomes a LIKE with the value placed between % signs by string
                    // concatenation in SQL. Any % or _ inside the value still act as wildcards.
                    _conditions.Add($"\"{((MemberExpression)contains.Object).Member.Name}\" LIKE '%' || @{parameterName} || '%'");
                    _parameters.Add(new DataParameter(parameterName, Evaluate(contains.Arguments[0])));
                    break;
                default:
                    throw new NotSupportedException($"Condition {predicate.Body} is not supported");
            }

            return this;
        }

        public override string ToString()
        {
            var sql = $"SELECT {string.Join(", ", _columns.Select(c => $"\"{c}\""))} FROM \"{_table}\"";
            return _conditions.Count == 0 ? sql : $"{sql} WHERE {string.Join(" AND ", _conditions)}";
        }

        /// <summary>
        /// Compiles the sub-expression into a parameterless lambda and runs it, which turns
        /// constants and captured variables into their values.
        /// </summary>
        private static object Evaluate(Expression expression) => Expression.Lambda(expression).Compile().DynamicInvoke();
    }
}
