/*
 * Parses a rule string whose first character may mark it as a wildcard ("*") or exception ("!")
 * rule, stores the rest as Name, and orders rules by Name only.
 */
using System;

namespace TorleRen.Utils
{
    public class TLDRule : IComparable<TLDRule>
    {
        public enum RuleType
        {
            Normal,
            Wildcard,
            Exception
        }

        public string Name { get; private set; }

        public RuleType Type { get; private set; }
    
        public TLDRule(string RuleInfo)
        {

            if (RuleInfo.StartsWith("*",StringComparison.InvariantCultureIgnoreCase))
            {
                this.Type = RuleType.Wildcard;
                Name = RuleInfo.Substring(2);
            }
            else if (RuleInfo.StartsWith("!", StringComparison.InvariantCultureIgnoreCase))
            {
                this.Type = RuleType.Exception;
                Name = RuleInfo.Substring(1);
            }
            else
            {
                this.Type = RuleType.Normal;
                Name = RuleInfo;
            }
        }

        /// <summary>
        /// Compares Name alone with culture-sensitive ordering, so "*.uk" and "uk" compare equal; a
        /// null other sorts after this rule.
        /// </summary>
        public int CompareTo(TLDRule other)
        {
            if (other == null)
                return -1;

            return Name.CompareTo(other.Name);
        }
    }
}
