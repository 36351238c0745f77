namespace TorleRen.Utils
{
    public static class Consts
    {
        /// <summary>
        /// Dates in SQL text take this sortable form, the one System.Data.SQLite stores DateTime
        /// values in, so text comparisons order them by time.
        /// </summary>
        public const string UNIFIED_FORMAT = "yyyy-MM-dd HH:mm:ss";
    }
}
