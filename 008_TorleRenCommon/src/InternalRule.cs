namespace TorleRen.Common
{
    using System.Collections;
    using System.Collections.Generic;
    using static TorleRen.Utils.Enums;
    using Microsoft.Office.Interop.Outlook;

    /// <summary>
    /// class to hold the actual analysis rules
    /// </summary>
    public class InternalRule
    {
        /// <summary>
        /// List of recipients that appear in the FROM section
        /// </summary>
        private List<InternalRecipient> _FromRecipients = new List<InternalRecipient>();

        /// <summary>
        /// List of recipients that appear in any of the To, CC, BCC fields
        /// </summary>
        private System.Collections.Hashtable _Recipients = new System.Collections.Hashtable();

        /// <summary>
        /// List of possible subject
        /// </summary>
        private List<string> _Subjects = new List<string>();

        /// <summary>
        /// List of possible domains
        /// </summary>
        private List<string> _Domains = new List<string>();

        /// <summary>
        /// Rule Name
        /// </summary>
        private string _Name = string.Empty;

        /// <summary>
        /// Category
        /// </summary>
        private InternalCategory _Category;

        /// <summary>
        /// AnalysisType
        /// </summary>
        private AnalysisType _AnalysisType;

        /// <summary>
        /// ApplyTo
        /// </summary>
        private RuleApplyTo _ApplyRuleTo;

        /// <summary>
        /// Rule HasModified
        /// </summary>
        private bool _HasModified;

        /// <summary>
        /// Gets or sets Rule Name
        /// </summary>
        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }

        public List<string> Subjects
        {
            get { return _Subjects; }
            set { _Subjects = value; }
        }

        public List<string> Domains
        {
            get { return _Domains; }
            set { _Domains = value; }
        }

        /// <summary>
        /// Gets or sets HasModified
        /// </summary>
        public bool HasModified
        {
            get { return this._HasModified; }
            set { this._HasModified = value; }
        }

        public List<InternalRecipient> FromRecipients
        {
           get{ return this._FromRecipients;} set {this._FromRecipients = value;}
        }

        public Hashtable Recipients
        {
           get{ return this._Recipients;} set {this._Recipients = value;}
        }

        public InternalCategory Category
        {
            get { return _Category; }
            set { _Category = value; }
        }

        public AnalysisType AnalysisType
        {
            get { return _AnalysisType; }
            set { _AnalysisType = value; }
        }

        public RuleApplyTo ApplyRuleTo
        {
            get { return _ApplyRuleTo; }
            set { _ApplyRuleTo = value; }
        }
        
        /// <summary>
        /// Compiles the rule display name
        /// </summary>
        /// <returns></returns>
        public string GetDisplayName()
        {
            // The name always starts with "TorleRen " followed by the category name, so Category
            // must be set first or this throws on null.
            string displayName = "TorleRen ";
            displayName += this._Category.Name;
            // Any analysis type other than Calendar is labelled " Mail".
            if (this._AnalysisType == AnalysisType.Calendar)
            {
                displayName += " Calendar";
            }
            else
            {
                displayName += " Mail";
            }

            // Example: category "Travel", Calendar, applied to Domain gives "TorleRen Travel
            // Calendar Domain".
            displayName = displayName + " " + _ApplyRuleTo.ToString();
            return displayName;
         }

        public override string ToString()
        {
            // Appends the values the rule matches on to the display name; an ApplyRuleTo value
            // with no case below yields just the display name and a trailing space.
            string returnValue = GetDisplayName() + " ";
            switch (this.ApplyRuleTo)
            {
                case RuleApplyTo.Domain:

                    string displainValue = string.Empty;
                    foreach (string domain in _Domains)
                    {
                        // Each domain gets a trailing " and", so two domains "a.com" and "b.com"
                        // read "a.com andb.com and", with no space before the next entry.
                        displainValue += domain + " and";
                    }
                    returnValue = returnValue + "Domain: " + displainValue;
                    break;
                case RuleApplyTo.Sender:
                    string from = "";
                    foreach (InternalRecipient recipient in _FromRecipients)
                    {
                        from = from + recipient.Address + ";";
                    }

                    returnValue = returnValue + "Assigned From Senders: " + from;
                    break;
                case RuleApplyTo.AnyParticipant:
                    string recipients = "";
                    // Hashtable order is not insertion order, so the address list may come out in
                    // a different order from run to run.
                    foreach (System.Collections.DictionaryEntry entry in _Recipients)
                    {
                        // The cast assumes every value stored in Recipients is an
                        // InternalRecipient; any other value throws here.
                        InternalRecipient recipient = (InternalRecipient)entry.Value;
                        recipients = recipients + recipient.Address + ";";
                    }

                    returnValue = returnValue + "Any Participant: " + recipients;
                    break;
                case RuleApplyTo.Subject:
                    string subjectValue = string.Empty;
                    foreach (string s in this._Subjects)
                    {
                        // Same trailing pattern as domains: each subject is followed by " or",
                        // including the last one.
                        subjectValue = subjectValue + s + " or";
                    }

                    returnValue = returnValue + "Optional Subjects: " + subjectValue;
                    break;

                default:
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Copies only the one match value that fits ApplyRuleTo into its list; the other lists
        /// stay empty. Recipients is never filled here.
        /// </summary>
        public InternalRule(RuleDefinition ruleDef)
        {
            // Wraps the definition's category in a new InternalCategory rather than sharing the
            // definition's object.
            Category = new InternalCategory(ruleDef.Category);
            this._AnalysisType = ruleDef.AnalysisType;
            this._ApplyRuleTo = ruleDef.ApplyRuleTo;
            if (_ApplyRuleTo == RuleApplyTo.Subject)
            {
                _Subjects.Add(ruleDef.Subject);
            }            
            if (_ApplyRuleTo == RuleApplyTo.Sender)
            {
                _FromRecipients.Add(ruleDef.User);
            }
            if (_ApplyRuleTo == RuleApplyTo.Domain)
            {
                _Domains.Add(ruleDef.Domain);
            }
        }

        /// <summary>
        /// Copies nothing from the given rule: the result has empty lists, an empty name and a null
        /// Category.
        /// </summary>
        public InternalRule(InternalRule rule)
        {
        }

        /// <summary>
        /// Leaves Category null, so GetDisplayName and ToString throw until Category is set.
        /// </summary>
        public InternalRule()
        {
        }
    }
}
