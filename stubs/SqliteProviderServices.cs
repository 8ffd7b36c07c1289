// Stand-in for an Entity Framework 6 provider for SQLite, as none that loads on x86 and Arm
// is served here: SQL for the queries and inserts that the repositories make, run through
// Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Xml;

namespace SqliteEF6
{
    public class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();

        /// <summary>
        /// Only these four binary operators are translated; any other comparison, arithmetic or Not
        /// reaches the default branch of Sql and throws NotSupportedException, where a full EF6
        /// provider translates them.
        /// </summary>
        static readonly Dictionary<DbExpressionKind, string> Operators = new Dictionary<DbExpressionKind, string>
        {
            { DbExpressionKind.And, " AND " },
            { DbExpressionKind.Or, " OR " },
            { DbExpressionKind.Equals, " = " },
            { DbExpressionKind.LessThanOrEquals, " <= " },
        };

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "SQLite";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new SqliteProviderManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateCommand();
            foreach (var parameter in commandTree.Parameters)
                AddParameter(command, parameter.Key, null);
            // Only query and insert trees get SQL in this stub; update, delete and function trees
            // throw NotSupportedException, which a full EF6 provider handles.
            var query = commandTree as DbQueryCommandTree;
            var insert = commandTree as DbInsertCommandTree;
            if (query != null)
                command.CommandText = Sql(command, query.Query);
            else if (insert != null)
            {
                var clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
                command.CommandText = "INSERT INTO " + Sql(command, insert.Target.Expression)
                    + " (" + string.Join(", ", clauses.Select(c => Column(c.Property))) + ")"
                    + " VALUES (" + string.Join(", ", clauses.Select(c => Sql(command, c.Value))) + ")";
                if (insert.Returning != null)
                    command.CommandText += " RETURNING " + string.Join(", ", ((DbNewInstanceExpression)insert.Returning).Arguments.Select(Column));
            }
            else
                throw new NotSupportedException(commandTree.CommandTreeKind.ToString());
            return CreateCommandDefinition(command);
        }

        static string Sql(DbCommand command, DbExpression expression)
        {
            if (Operators.ContainsKey(expression.ExpressionKind))
            {
                var binary = (DbBinaryExpression)expression;
                return "(" + Sql(command, binary.Left) + Operators[expression.ExpressionKind] + Sql(command, binary.Right) + ")";
            }
            switch (expression.ExpressionKind)
            {
                case DbExpressionKind.Project:
                    var project = (DbProjectExpression)expression;
                    var row = (DbNewInstanceExpression)project.Projection;
                    var columns = ((RowType)row.ResultType.EdmType).Properties;
                    return "SELECT " + string.Join(", ", row.Arguments.Select((a, i) => Sql(command, a) + " AS " + Quote(columns[i].Name)))
                        + " FROM " + From(command, project.Input);
                case DbExpressionKind.Filter:
                    var filter = (DbFilterExpression)expression;
                    return "SELECT * FROM " + From(command, filter.Input) + " WHERE " + Sql(command, filter.Predicate);
                case DbExpressionKind.Scan:
                    var set = ((DbScanExpression)expression).Target;
                    return Quote(set.Table ?? set.Name);
                case DbExpressionKind.Property:
                    var property = (DbPropertyExpression)expression;
                    return Sql(command, property.Instance) + "." + Quote(property.Property.Name);
                case DbExpressionKind.VariableReference:
                    return Quote(((DbVariableReferenceExpression)expression).VariableName);
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)expression).ParameterName;
                case DbExpressionKind.Constant:
                    var name = "c" + command.Parameters.Count;
                    AddParameter(command, name, ((DbConstantExpression)expression).Value);
                    return "@" + name;
                case DbExpressionKind.Null:
                    return "NULL";
                case DbExpressionKind.IsNull:
                    return "(" + Sql(command, ((DbIsNullExpression)expression).Argument) + " IS NULL)";
                default:
                    throw new NotSupportedException(expression.ExpressionKind.ToString());
            }
        }

        static string From(DbCommand command, DbExpressionBinding input)
        {
            var source = Sql(command, input.Expression);
            return (input.Expression is DbScanExpression ? source : "(" + source + ")") + " AS " + Quote(input.VariableName);
        }

        static string Column(DbExpression property)
        {
            return Quote(((DbPropertyExpression)property).Property.Name);
        }

        static string Quote(string name)
        {
            return "\"" + name + "\"";
        }

        // EF sets parameter values by name, so the name goes without the "@" that the SQL uses.
        static void AddParameter(DbCommand command, string name, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }

    /// <summary>
    /// This manifest lists only two store types, integer for Int32 and text for String, and
    /// GetStoreType gives integer to every non-string kind, such as decimal, DateTime or Boolean,
    /// unlike a full provider's type list.
    /// </summary>
    class SqliteProviderManifest : DbXmlEnabledProviderManifest
    {
        public SqliteProviderManifest()
            : base(XmlReader.Create(new StringReader(
                "<ProviderManifest Namespace='SQLite' xmlns='http://schemas.microsoft.com/ado/2006/04/edm/providermanifest'><Types>"
                + "<Type Name='integer' PrimitiveTypeKind='Int32'/><Type Name='text' PrimitiveTypeKind='String'><FacetDescriptions><MaxLength DefaultValue='2147483647' Constant='true'/>"
                + "<Unicode DefaultValue='true' Constant='true'/><FixedLength DefaultValue='false' Constant='true'/></FacetDescriptions></Type>"
                + "</Types></ProviderManifest>")))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            return TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind));
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType[kind == PrimitiveTypeKind.String ? "text" : "integer"]);
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // Throws for every information type, where a full provider returns its store schema
            // definition and mapping here.
            throw new NotSupportedException(informationType);
        }
    }
}
