// Stand-in for SQL Server: an EF6 provider over SQLite.
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.SqlServer;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace Stubs
{
	public class SqliteConfiguration: DbConfiguration, IDbConnectionFactory
	{
		public SqliteConfiguration()
		{
			SetProviderFactory("Sqlite", SqliteFactory.Instance);
			SetProviderServices("Sqlite", new SqliteServices());
			SetDefaultConnectionFactory(this);
		}

		public DbConnection CreateConnection(string name) => new SqliteConnection($"Data Source={name}.db;Pooling=False");
	}

	public class SqliteServices: DbProviderServices
	{
		static string Rewrite(string text)
		{
			foreach (var (from, to) in new[] {
				(@"\[dbo\]\.|\(max\)| identity|alter table [^;]*;", ""),
				(@"\[int\]", "integer"),
				("INSERT ", "INSERT INTO "),
				(@"\)\nSELECT", ");\nSELECT"),
				("@@ROWCOUNT", "changes()"),
				(@"scope_identity\(\)", "last_insert_rowid()"),
				(@"(?s)^SELECT TOP \((\d+)\) (.*)", "SELECT $2 LIMIT $1") })
				text = Regex.Replace(text, from, to);
			return text;
		}

		/// <summary>
		/// The token is fixed at "2008" whatever the connection, whereas SqlProviderServices picks
		/// it from the connected server's version.
		/// </summary>
		protected override string GetDbProviderManifestToken(DbConnection connection) => "2008";

		protected override DbProviderManifest GetDbProviderManifest(string token) => SqlProviderServices.Instance.GetProviderManifest(token);

		protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree tree)
		{
			var command = SqlProviderServices.Instance.CreateCommandDefinition(manifest, tree).CreateCommand();
			command.CommandText = Rewrite(command.CommandText);
			return CreateCommandDefinition(command);
		}

		protected override DbCommand CloneDbCommand(DbCommand prototype)
		{
			var command = new SqliteCommand(prototype.CommandText);
			foreach (DbParameter parameter in prototype.Parameters)
				command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value);
			return command;
		}

		/// <summary>
		/// Existence here is only whether the SQLite file is present, with the timeout ignored,
		/// unlike SqlProviderServices, which asks the server.
		/// </summary>
		protected override bool DbDatabaseExists(DbConnection connection, int? timeout, StoreItemCollection store) => File.Exists(connection.DataSource);

		protected override void DbDeleteDatabase(DbConnection connection, int? timeout, StoreItemCollection store) => File.Delete(connection.DataSource);

		protected override void DbCreateDatabase(DbConnection connection, int? timeout, StoreItemCollection store)
		{
			connection.Open();
			new SqliteCommand(DbCreateDatabaseScript("2008", store), (SqliteConnection)connection).ExecuteNonQuery();
			connection.Close();
		}

		protected override string DbCreateDatabaseScript(string token, StoreItemCollection store) => Rewrite(SqlProviderServices.Instance.CreateDatabaseScript(token, store));
	}
}
