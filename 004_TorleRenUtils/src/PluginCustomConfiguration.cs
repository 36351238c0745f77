using System;
using System.IO;

namespace TorleRen.Utils
{
    /// <summary>
    /// Where the add-in lives and where its database is.
    /// </summary>
    public static class PluginCustomConfiguration
    {
        /// <summary>
        /// File name of the SQLite database, shipped in the add-in folder and copied to the user
        /// folder on first use. The old SQL Server Compact database carries the same name plus ".sdf".
        /// </summary>
        public const string _DBFileName = "TorleRenDB";

        private static string _ConnectionString;

        /// <summary>
        /// The add-in folder, ending with a directory separator: where the assembly was loaded
        /// from, not the shadow copy it may run from.
        /// </summary>
        public static string ApplicationPath
        {
            get { return Path.GetDirectoryName(new Uri(typeof(PluginCustomConfiguration).Assembly.CodeBase).LocalPath) + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// The SQLite connection string. It is set to the folder that holds the database file. A
        /// query made while the index thread writes waits for its lock instead of failing at once.
        /// </summary>
        public static string ConnectionString
        {
            get { return _ConnectionString; }
            set { _ConnectionString = "Data Source=" + value + _DBFileName + ";BusyTimeout=30000"; }
        }

        /// <summary>
        /// The connection string of the old SQL Server Compact database in the add-in folder.
        /// </summary>
        public static string OldConnectionString
        {
            get { return "Data Source=" + ApplicationPath + _DBFileName + ".sdf"; }
        }
    }
}
