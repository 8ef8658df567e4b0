// Stand-in for SQL Server, which can't run on these machines. It replaces the SqlClient calls
// this project makes (Microsoft.Data.SqlClient) and EF Core's UseSqlServer, and hands each on to
// SQLite. A connection string's initial catalog names the database file: "app_db" is app_db.db in
// the working directory.
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;
using Microsoft.Data.SqlClient;

namespace Microsoft.Data.SqlClient
{
    public class SqlConnection
    {
        internal readonly SqliteConnection Sqlite;

        public SqlConnection() : this("")
        {
        }

        public SqlConnection(string connectionString)
        {
            // Only the initial catalog is read; the server, credentials and every other key the
            // real SqlConnection uses are ignored here.
            Sqlite = new SqliteConnection(ToSqlite(connectionString));
        }

        public ConnectionState State => Sqlite.State;

        public void Open() => Sqlite.Open();

        public void Close() => Sqlite.Close();

        internal static string ToSqlite(string connectionString)
        {
            var keys = new DbConnectionStringBuilder { ConnectionString = connectionString };
            return keys.TryGetValue("initial catalog", out var catalog) ? $"Data Source={catalog}.db" : "";
        }
    }

    public class SqlCommand
    {
        private readonly SqliteCommand command;

        public SqlCommand(string commandText, SqlConnection connection)
        {
            command = new SqliteCommand(commandText, connection.Sqlite);
        }

        public int ExecuteNonQuery() => command.ExecuteNonQuery();

        public SqlDataReader ExecuteReader(CommandBehavior behavior) => new SqlDataReader(command.ExecuteReader(behavior));
    }

    public class SqlDataReader
    {
        private readonly SqliteDataReader reader;

        internal SqlDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read() => reader.Read();

        public void Close() => reader.Close();
    }

    public class SqlDataAdapter
    {
        private readonly string selectCommandText;
        private readonly SqlConnection connection;

        public SqlDataAdapter(string selectCommandText, SqlConnection connection)
        {
            this.selectCommandText = selectCommandText;
            this.connection = connection;
        }

        public int Fill(DataSet dataSet)
        {
            // The real SqlDataAdapter closes a connection it opened itself when Fill ends, but
            // this stub leaves it open.
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }
            var table = new DataTable();
            using (var reader = new SqliteCommand(selectCommandText, connection.Sqlite).ExecuteReader())
            {
                table.Load(reader);
            }
            dataSet.Tables.Add(table);
            return table.Rows.Count;
        }
    }
}

namespace Microsoft.EntityFrameworkCore
{
    public static class SqlServerDbContextOptionsExtensions
    {
        public static DbContextOptionsBuilder UseSqlServer(this DbContextOptionsBuilder optionsBuilder, string connectionString)
            => optionsBuilder.UseSqlite(SqlConnection.ToSqlite(connectionString));
    }
}
