// Stand-in EF6 provider for PostgreSQL (NuGet serves no EF6 provider here): the provider services
// that EF6 calls for this model. Every command goes to PostgreSQL through Npgsql.
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using System.Text;

namespace Npgsql
{
    /// <summary>
    /// There is no DbDeleteDatabase override, so deleting a database falls to the base
    /// DbProviderServices, which throws. The Npgsql EF6 provider, by contrast, drops the database.
    /// </summary>
    public class NpgsqlServices : DbProviderServices
    {
        public static readonly NpgsqlServices Instance = new NpgsqlServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // This stub returns a fixed token, whereas the Npgsql EF6 provider derives the token
            // from the connected server's version.
            return "PostgreSQL";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new NpgsqlProviderManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new NpgsqlCommand();
            command.CommandText = new SqlGenerator(command).Generate(commandTree);
            return CreateCommandDefinition(command);
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            var database = new NpgsqlConnectionStringBuilder(connection.ConnectionString).Database;
            using (var server = ServerConnection(connection))
            using (var command = new NpgsqlCommand("SELECT 1 FROM pg_database WHERE datname = @name", server))
            {
                command.Parameters.AddWithValue("name", database);
                return command.ExecuteScalar() != null;
            }
        }

        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            var database = new NpgsqlConnectionStringBuilder(connection.ConnectionString).Database;
            using (var server = ServerConnection(connection))
            using (var command = new NpgsqlCommand("CREATE DATABASE " + SqlGenerator.Quote(database), server))
            {
                command.ExecuteNonQuery();
            }
            using (var created = new NpgsqlConnection(connection.ConnectionString))
            using (var command = new NpgsqlCommand(DbCreateDatabaseScript(null, storeItemCollection), created))
            {
                created.Open();
                command.ExecuteNonQuery();
            }
        }

        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
        {
            var script = new StringBuilder();
            var container = storeItemCollection.GetItems<EntityContainer>().Single();
            foreach (var set in container.BaseEntitySets.OfType<EntitySet>())
            {
                var columns = set.ElementType.Properties.Select(p => SqlGenerator.Quote(p.Name) + " " + ColumnType(p) + (p.Nullable ? "" : " NOT NULL"));
                var keys = set.ElementType.KeyMembers.Select(k => SqlGenerator.Quote(k.Name));
                script.AppendFormat("CREATE TABLE {0} ({1}, PRIMARY KEY ({2}));\n",
                    SqlGenerator.Table(set), string.Join(", ", columns), string.Join(", ", keys));
            }
            foreach (var set in container.BaseEntitySets.OfType<AssociationSet>())
            {
                var constraint = set.ElementType.ReferentialConstraints.Single();
                var principal = set.AssociationSetEnds[constraint.FromRole.Name].EntitySet;
                var dependent = set.AssociationSetEnds[constraint.ToRole.Name].EntitySet;
                script.AppendFormat("ALTER TABLE {0} ADD FOREIGN KEY ({1}) REFERENCES {2} ({3}){4};\n",
                    SqlGenerator.Table(dependent),
                    string.Join(", ", constraint.ToProperties.Select(p => SqlGenerator.Quote(p.Name))),
                    SqlGenerator.Table(principal),
                    string.Join(", ", constraint.FromProperties.Select(p => SqlGenerator.Quote(p.Name))),
                    constraint.FromRole.DeleteBehavior == OperationAction.Cascade ? " ON DELETE CASCADE" : "");
            }
            return script.ToString();
        }

        private static string ColumnType(EdmProperty property)
        {
            var type = property.TypeUsage.EdmType.Name;
            if (property.StoreGeneratedPattern == StoreGeneratedPattern.Identity && type == "integer")
            {
                return "serial";
            }
            return type == "varchar" ? "varchar(" + property.MaxLength + ")" : type;
        }

        // A connection to the server's own postgres database, for creating and finding databases.
        private static NpgsqlConnection ServerConnection(DbConnection connection)
        {
            var builder = new NpgsqlConnectionStringBuilder(connection.ConnectionString) { Database = "postgres", Pooling = false };
            var server = new NpgsqlConnection(builder.ConnectionString);
            server.Open();
            return server;
        }
    }
}
