// Stand-in for the Microsoft Jet OLE DB provider, which Mono does not have (its System.Data.OleDb
// throws NotImplementedException). It declares only the members that kifutableTableAdapter calls
// and hands them on to SQLite through Mono.Data.Sqlite: the data file (kifutemp.mdb and the files
// made from it) is an SQLite database here, not an Access one.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal SqliteConnection connection;

        // Only the connection string's Data Source is used; a missing file is an error, as with
        // Jet, rather than a new empty database.
        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder oleDbString = new DbConnectionStringBuilder();
            oleDbString.ConnectionString = connectionString;
            SqliteConnectionStringBuilder sqliteString = new SqliteConnectionStringBuilder();
            sqliteString.DataSource = ((string)oleDbString["Data Source"]).Replace('\\', '/');
            sqliteString.FailIfMissing = true;
            connection = new SqliteConnection(sqliteString.ToString());
        }
    }

    public class OleDbDataAdapter
    {
        internal SqliteDataAdapter adapter;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            adapter = new SqliteDataAdapter(selectCommandText, selectConnection.connection);
        }

        public int Fill(DataTable dataTable)
        {
            return adapter.Fill(dataTable);
        }

        public int Update(DataTable dataTable)
        {
            return adapter.Update(dataTable);
        }
    }

    public class OleDbCommandBuilder
    {
        // The SQLite builder attaches itself to the adapter and makes its insert, update and
        // delete commands.
        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            new SqliteCommandBuilder(adapter.adapter);
        }
    }
}
