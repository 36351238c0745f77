using System;
using System.Collections.Generic;
using System.IO;

namespace TorleRen.Utils
{
    /// <summary>
    /// Gives the UI text of a string key, read once from the string table (Strings.txt, one
    /// "KEY=Text" line per key) that ships inside this assembly.
    /// </summary>
    public static class ResourceManager
    {
        private static Dictionary<string, string> _Strings;

        public static string GetString(Enums.ResourcesStrings key)
        {
            if (_Strings == null)
            {
                Dictionary<string, string> strings = new Dictionary<string, string>();
                using (StreamReader reader = new StreamReader(typeof(ResourceManager).Assembly.GetManifestResourceStream("TorleRen.Utils.Strings.txt")))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        int separator = line.IndexOf('=');
                        if (separator > 0)
                            strings[line.Substring(0, separator)] = line.Substring(separator + 1).Replace("\\n", Environment.NewLine);
                    }
                }
                _Strings = strings;
            }

            string text;
            return _Strings.TryGetValue(key.ToString(), out text) ? text : key.ToString();
        }
    }
}
