using System;
using System.IO;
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
    }
}
