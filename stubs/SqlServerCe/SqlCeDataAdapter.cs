// Stand-in for SQL Server Compact (System.Data.SqlServerCe): fills a table from a command on the
// old database, handed on to System.Data.SQLite (a closed connection is opened and closed again).
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataAdapter
    {
        private readonly SQLiteDataAdapter _Adapter;

        public SqlCeDataAdapter(SqlCeCommand selectCommand)
        {
            _Adapter = new SQLiteDataAdapter(selectCommand.Command);
        }

        public int Fill(DataTable dataTable)
        {
            return _Adapter.Fill(dataTable);
        }
    }
}
