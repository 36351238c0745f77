// Stand-in for SQL Server Compact (System.Data.SqlServerCe): a command on the old database,
// handed on to System.Data.SQLite.
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    public class SqlCeCommand
    {
        internal readonly SQLiteCommand Command;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            Command = new SQLiteCommand(commandText, connection.Connection);
        }
    }
}
