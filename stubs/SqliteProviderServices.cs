// Stand-in for an EF6 provider for SQLite that runs here: System.Data.SQLite.EF6's own provider services write the SQL, Mono.Data.Sqlite runs it on the system's SQLite.
using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using Mono.Data.Sqlite;
using System.Data.SQLite.EF6;

namespace SqliteEF6
{
    public class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();
        static readonly DbProviderServices sql = (DbProviderServices)((IServiceProvider)SQLiteProviderFactory.Instance).GetService(typeof(DbProviderServices));

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return sql.GetProviderManifest(manifestToken);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "ISO8601";
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree commandTree)
        {
            var source = sql.CreateCommandDefinition(manifest, commandTree).CreateCommand();
            // Rewrites last_rows_affected(), which System.Data.SQLite's own engine supplies, to
            // changes(), plain SQLite's count of rows touched by the last statement.
            var command = new SqliteCommand(source.CommandText.Replace("last_rows_affected()", "changes()"));
            foreach (DbParameter p in source.Parameters)
                command.Parameters.Add(new SqliteParameter(p.ParameterName, p.DbType) { Value = p.Value });
            return CreateCommandDefinition(command);
        }
    }
}
