// Stand-in for Mono's SQLite client: its connection hands on to Microsoft.Data.Sqlite, so the SQL
// runs on a real SQLite file.
namespace Mono.Data.SqliteClient
{
	public class SqliteConnection : Microsoft.Data.Sqlite.SqliteConnection
	{
		private const string UriPrefix = "URI=file:";

		/// <summary>Takes Mono's URI=file:path and opens that path.</summary>
		public SqliteConnection(string connectionString)
			: base(connectionString.StartsWith(UriPrefix)
				? "Data Source=" + connectionString.Substring(UriPrefix.Length)
				: connectionString)
		{
		}
	}
}
