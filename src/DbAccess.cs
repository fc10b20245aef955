using Mono.Data.Sqlite;

/// <summary>
/// A connection to the game's SQLite database. Each query closes the reader of the one before.
/// </summary>
public class DbAccess {
	private SqliteConnection dbConnection;
	private SqliteCommand dbCommand;
	private SqliteDataReader reader;

	public DbAccess (string connectionString) {
		dbConnection = new SqliteConnection(connectionString);
		dbConnection.Open();
	}

	public SqliteDataReader ExecuteQuery (string sqlQuery, params SqliteParameter[] parameters) {
		CloseReader();
		dbCommand = dbConnection.CreateCommand();
		dbCommand.CommandText = sqlQuery;
		dbCommand.Parameters.AddRange(parameters);
		reader = dbCommand.ExecuteReader();
		return reader;
	}

	public void CloseSqlConnection () {
		CloseReader();
		dbConnection.Close();
	}

	private void CloseReader () {
		if (reader != null) {
			reader.Close();
			reader = null;
		}
		if (dbCommand != null) {
			dbCommand.Dispose();
			dbCommand = null;
		}
	}
}
