// Stand-in for SQL Server, which does not run here: EF's SQL Server provider writes the T-SQL,
// and it runs on a SQLite file through Mono.Data.Sqlite.
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.SqlServer;
using System.Text.RegularExpressions;

namespace menu_digital_sql
{
    public class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();

        private static readonly DbProviderFactory Sqlite = DbProviderFactories.GetFactory("Mono.Data.Sqlite");

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "2008";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest(manifestToken);
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree tree)
        {
            DbCommand sql = SqlProviderServices.Instance.CreateCommandDefinition(manifest, tree).CreateCommand();
            DbCommand command = Sqlite.CreateCommand();
            command.CommandText = ToSqlite(sql.CommandText);
            foreach (DbParameter p in sql.Parameters)
            {
                DbParameter copy = command.CreateParameter();
                copy.ParameterName = p.ParameterName;
                copy.DbType = p.DbType;
                copy.Value = p.Value;
                command.Parameters.Add(copy);
            }
            return CreateCommandDefinition(command);
        }

        // T-SQL to SQLite, for the statements that EF writes for this program.
        private static string ToSqlite(string sql)
        {
            sql = Regex.Replace(sql, @"^INSERT \[", "INSERT INTO [");
            sql = Regex.Replace(sql, @"^(VALUES .*?)\r?$", "$1;", RegexOptions.Multiline);
            sql = Regex.Replace(sql, @"^SELECT TOP \((\d+)\)([\s\S]*)$", "SELECT$2 LIMIT $1");
            sql = Regex.Replace(sql, @"\bN'", "'");
            return sql.Replace("@@ROWCOUNT", "changes()").Replace("scope_identity()", "last_insert_rowid()");
        }
    }
}
