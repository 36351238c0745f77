/*
 * Holds one custom expression entry: a Guid ID, an ArchiveLevel, the expression text and a
 * matching-result string. The constructor sets all four and the properties can replace each one
 * without checks. InboxCleanerSettings keeps a list of these entries.
 */
using System;

namespace TorleRen.Utils
{
    public class RegexWrapper
    {
        public RegexWrapper(Guid ID, ArchiveLevel level, string expression, string matchingResult)
        {
            this._ID = ID;
            this._level = level;
            this._expression = expression;
            this._matchingResult = matchingResult;
        }

        private Guid _ID;
        private string _expression;
        private string _matchingResult;
        private ArchiveLevel _level;


        #region Properties

        public Guid ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }

        public ArchiveLevel Level
        {
            get
            {
                return this._level;
            }
            set
            {
                this._level = value;
            }
        }

        public string Expression
        {
            get
            {
                return this._expression;
            }
            set
            {
                this._expression = value;
            }
        }

        public string MatchingResult
        {
            get
            {
                return this._matchingResult;
            }
            set
            {
                this._matchingResult = value;
            }
        }

        #endregion

        /// <summary>
        /// String conversion yields the expression text, so a list of wrappers shows up as its
        /// patterns; the result is null when Expression is null.
        /// </summary>
        public override string ToString()
        {
            return Expression;
        }
    }
}
