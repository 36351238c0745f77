// Stand-in for SQL Server Compact (System.Data.SqlServerCe), which no package registry serves:
// the connection to the old database file, handed on to System.Data.SQLite, so the file is read
// as an SQLite database.
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection
    {
        internal readonly SQLiteConnection Connection;

        public SqlCeConnection(string connectionString)
        {
            Connection = new SQLiteConnection(connectionString);
        }

        public ConnectionState State
        {
            get { return Connection.State; }
        }

        public void Close()
        {
            Connection.Close();
        }
    }
}
