/*
 * Applies one regular expression to a list of strings and fills a text template from each matching
 * string's groups. RunProcess builds the regex with fixed options and passes the work to Match.
 * Any failure is logged and yields an empty table, so callers always get a non-null Hashtable
 * keyed by input string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace TorleRen.Utils
{
    public class RegexHelper
    {
        /// <summary>
        /// Null or empty input skips building the regex. An invalid pattern, or a null template
        /// once a match occurs, throws inside the try; the error is logged and the empty table is
        /// returned.
        /// </summary>
        public static Hashtable RunProcess( string regExSyntax, List<string> regExInput, string padInputString )
        {
            Regex regEx = null;
            Hashtable matchedStringDic = new Hashtable();

            if(regExInput != null && regExInput.Count > 0)
            {
                try
                {
                    regEx = new Regex( regExSyntax, GetRegexOptions() );
                    matchedStringDic = Match( regEx, regExInput, padInputString );
                }
                catch(Exception ex)
                {
                    LogWriter.GetLogger().WriteError( "CustomCleaningOptions RunProcess CreateRegex failed" , ex);
                }
            }

            return matchedStringDic;
        }

        /// <summary>
        /// Find the item matching the regex.
        /// </summary>
        private static Hashtable Match( Regex regex, List<string> regExInput, string padInputString )
        {
            Hashtable matchedStringDic = new Hashtable();

            foreach (string str in regExInput)
            {
                MatchCollection matchCollection = regex.Matches( str );

                foreach (Match match in matchCollection)
                {
                    if (match.Success)
                    {
                        // Each %MATCH<group>% token in the template is replaced by that group's
                        // text; group 0 is the whole match and named groups go by their names.
                        // E.g. pattern (\d+), input "Order 42 and 7" and template "ID-%MATCH1%"
                        // give "ID-42".
                        string resultStr = padInputString;
                        String[] groupNames = regex.GetGroupNames();
                        foreach(string groupName in groupNames)
                        {
                            resultStr = resultStr.Replace( String.Format( "%MATCH{0}%", groupName ), match.Groups[groupName].Value );
                        }

                        // Keeps only the first match per input string, and a repeated input string
                        // keeps its first result.
                        if (!matchedStringDic.Contains( str ))
                        {
                            matchedStringDic.Add( str, resultStr );
                        }
                    }
                }
            }
            return matchedStringDic;
        }

        /// <summary>
        /// Implements the options that sets the RegExpr compiler
        /// </summary>
        private static RegexOptions GetRegexOptions()
        {
            // Singleline lets . match newlines; CultureInvariant makes IgnoreCase independent of
            // the current culture.
            RegexOptions options = RegexOptions.Compiled;

            options |= RegexOptions.Singleline;
            options |= RegexOptions.IgnoreCase;
            options |= RegexOptions.CultureInvariant;


            return options;
        }
    }
}
