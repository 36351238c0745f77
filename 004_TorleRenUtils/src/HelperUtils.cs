/*
 * Small static helpers. They locate a per-user data folder and test that it is writable, check an
 * email string against a regular expression, and open a help page for a topic in the system's
 * default handler. UserSpecialFolderPath supplies the folder that CheckSpecialFolder tests and
 * that the logger's file path is rebuilt around.
 */
using System;
using System.Management;
using System.IO;
using TorleRen.Utils;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Diagnostics;

namespace TorleRen.Utils
{
	/// <summary>
	/// Summary description for HelperUtils.
	/// </summary>
    public class HelperUtils
    {
        /// <summary>
        /// Checking if special folder exists
        /// </summary>
        /// <returns></returns>
        public static bool CheckSpecialFolder()
        {
            LogWriter.GetLogger().WriteInfo("Begin HelperUtils CheckSpecialFolder");
            bool retValue = true;
            string specialFolder = null;
            try
            {
                // Null means the local application data folder could not be resolved.
                specialFolder = UserSpecialFolderPath;

                if (specialFolder == null)
                {
                    retValue = false;
                }
                else
                {
                    if (!Directory.Exists(specialFolder))
                    {
                        Directory.CreateDirectory(specialFolder);
                    }

                    // The folder path ends with a backslash, so the file name can be appended
                    // directly.
                    string testPath = specialFolder + "temp.tmp";
                    // Creating, writing and deleting a scratch file proves the folder is writable;
                    // any failure in these steps reaches the catch and returns false.
                    StreamWriter stw = File.CreateText(testPath);
                    stw.WriteLine("test.");
                    stw.Close();
                    File.Delete(testPath);
                }
            }
            catch (Exception exp)
            {
                LogWriter.GetLogger().WriteError("HelperUtils CheckSpecialFolder Failed", exp);
                retValue = false;
            }

            LogWriter.GetLogger().WriteInfo("End HelperUtils CheckSpecialFolder");
            return retValue;
        }

        public static String UserSpecialFolderPath
        {
            get
            {
                //“\Users\UserDir\AppData\Local\” folder
                string specialFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // Returns null rather than an empty string, so callers can test for a missing
                // folder. Otherwise it adds a TorleRen subfolder with a trailing backslash.
                if (specialFolder == String.Empty)
                    specialFolder = null;
                else
                    specialFolder = string.Format(@"{0}\TorleRen\", specialFolder);

                return specialFolder;
            }
        }

        /// <summary>
        /// Checking for valid email
        /// </summary>
        /// <param name="Email">Email address</param>
        /// <returns>True if valid email else false</returns>
        public static bool IsEmail(string Email)
        {
            // The local part may use letters, digits, underscore, hyphen and dot. After the @
            // comes either a dotted domain ending in a top-level name of 2 to 4 letters or 1 to 3
            // digits, or a bracketed numeric form. A top-level name of five or more letters does
            // not match.
            const string Pattern = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";


            Regex re = new Regex(Pattern);
            // A null Email makes IsMatch throw ArgumentNullException instead of returning false.
            if (re.IsMatch(Email))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static void OpenHelpContent(Enums.HelpTopicIds topic)
        {
            // Drops the first ten characters of the enum member name and lowercases the rest to
            // form the page name. A member name shorter than ten characters makes Remove throw.
            string uri = @"http://www.product-help.example/help/" + topic.ToString().Remove(0,10).ToLower() + ".htm";
            ProcessStartInfo psi = new ProcessStartInfo(uri);
            // A URL passed to Process.Start is opened by the system's default handler for that
            // scheme.
            Process.Start(psi);
        }
    }
}
