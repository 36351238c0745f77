using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.IO.Compression;
using System.Text;

namespace TorleRen.Utils
{
    public static class DataUtil
    {
        /// <summary>
        /// GZip-compresses the UTF-8 text and returns it as Base64.
        /// </summary>
        public static string Compress(string text)
        {
            using (MemoryStream output = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(output, CompressionMode.Compress))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(text);
                    zip.Write(bytes, 0, bytes.Length);
                }
                return Convert.ToBase64String(output.ToArray());
            }
        }

        /// <summary>
        /// Reverses Compress.
        /// </summary>
        public static string Decompress(string compressedText)
        {
            using (GZipStream zip = new GZipStream(new MemoryStream(Convert.FromBase64String(compressedText)), CompressionMode.Decompress))
            using (StreamReader reader = new StreamReader(zip, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Returns a new table with the first max rows of data ordered by orderField in the given
        /// direction ("ASC" or "DESC"); rows with equal values keep keyField order.
        /// </summary>
        public static DataTable FilterData(DataTable data, string keyField, int max, string orderField, string direction)
        {
            DataView view = new DataView(data);
            view.Sort = "[" + orderField + "] " + direction + ", [" + keyField + "] ASC";

            DataTable result = data.Clone();
            for (int i = 0; i < view.Count && i < max; i++)
            {
                result.ImportRow(view[i].Row);
            }
            return result;
        }

        /// <summary>
        /// Returns a new table with the rows of data whose keyField is one of the first max keys of
        /// ranking, the ranking items ordered by their orderField property in the given direction.
        /// Each ranking item carries its key in a property named keyField.
        /// </summary>
        public static DataTable FilterData<T>(DataTable data, IEnumerable<T> ranking, string keyField, int max, string orderField, string direction)
        {
            PropertyInfo keyProperty = typeof(T).GetProperty(keyField);
            PropertyInfo orderProperty = typeof(T).GetProperty(orderField);

            IEnumerable<T> ordered = string.Equals(direction, "DESC", StringComparison.OrdinalIgnoreCase)
                ? ranking.OrderByDescending(item => orderProperty.GetValue(item, null))
                : ranking.OrderBy(item => orderProperty.GetValue(item, null));
            HashSet<object> keys = new HashSet<object>(ordered.Take(max).Select(item => keyProperty.GetValue(item, null)));

            DataTable result = data.Clone();
            foreach (DataRow row in data.Rows)
            {
                if (keys.Contains(row[keyField]))
                {
                    result.ImportRow(row);
                }
            }
            return result;
        }
    }
}
