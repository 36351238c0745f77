/*
 * Holds one mail or meeting recipient as a Json.NET-serializable object: name, address, Outlook
 * display type, entry id, role flags and two importance values. It can be built from an Outlook
 * Recipient, from raw values, or by copying another instance. Each public property is marked for
 * serialization with default values included. Domain has no setter and is always derived from
 * Address.
 */
using System;
using TorleRen.Utils;
using Microsoft.Office.Interop.Outlook;
using Newtonsoft.Json;

namespace TorleRen.Common
{
    /// <summary>
    /// With OptIn, only members marked JsonProperty are serialized, so the private backing fields
    /// are reached only through their properties.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class InternalRecipient
    {
        /// <summary>
        /// Starts as true, so the parameterless, two-argument and six-argument constructors leave a
        /// recipient resolved.
        /// </summary>
        private bool _isResolved = true;

        /// <summary>
        /// FirstName and LastName start empty rather than null, and no constructor sets them, not
        /// even the copy constructor.
        /// </summary>
        private string _FirstName = string.Empty;

        private string _LastName = string.Empty;

        /// <summary>
        /// Both importance values start at 999 unless a setter or the copy constructor changes
        /// them.
        /// </summary>
        private int _MailImportance = 999;
        private int _CalendarImportance = 999;

        /// <summary>
        /// DefaultValueHandling.Include writes the value even when it equals the type default, so
        /// 0, false and null still appear in the JSON.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public int CalendarImportance 
        {
            get { return _CalendarImportance; }
            set { _CalendarImportance = value; }
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public int MailImportance
        {
            get { return _MailImportance; }
            set { _MailImportance = value; }
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public string FirstName 
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public string LastName 
        {
            get { return _LastName; }
            set { _LastName = value; }
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public bool IsResolved 
        {
            get { return _isResolved; }
            set { _isResolved = value; }
        }

        /// <summary>
        /// Name kept as spelled; the copy constructor does not carry this flag over, so a copy has
        /// it false.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public bool IsReqruired
        {
            get { return _IsReqruired; }
            set { _IsReqruired = value; }

        }
            
        private bool _IsReqruired;

        /// <summary>
        /// Set from the Outlook Recipient's Index or from the index argument.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        private int _Index;

        /// <summary>
        /// Every constructor except the parameterless one assigns this.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public bool IsOptional
        {
            get { return _IsOptional; }
            set { _IsOptional = value; }
        }

        private bool _IsOptional;

        /// <summary>
        /// IsCC, IsBCC and IsTo are set only through their setters or the copy constructor, so the
        /// other constructors leave them false.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public bool IsCC
        {
            get { return _IsCC; }
            set { _IsCC = value; }
        }

        private bool _IsCC;

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public bool IsBCC
        {
            get { return _IsBCC; }
            set { _IsBCC = value; }
        }

        private bool _IsBCC;

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public bool IsTo
        {
            get { return _IsTo; }
            set { _IsTo = value; }
        }

        private bool _IsTo;

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public string EntryId
        {
            get { return _EntryId; }
            set { _EntryId = value; }
        }

        private string _EntryId;

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public String Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Name;

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public String Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        private string _Address;

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public OlDisplayType RecipDispType
        {
            get { return _RecipDispType; }
            set { _RecipDispType = value; }
        }

        private OlDisplayType _RecipDispType;

        //No set, only get
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public string Domain
        {
            // Computed on each read by passing _Address to OutlookUtils.ParseDomain, so it changes
            // whenever Address does.
            get 
            { 
                return OutlookUtils.ParseDomain(_Address); 
            }
        }

        /// <summary>
        /// Gives Json.NET a public parameterless constructor, after which it fills values through
        /// the setters.
        /// </summary>
        public InternalRecipient()
        {
        }

        /// <summary>
        /// Runs the two-argument constructor first and then overrides _isResolved, so the resolved
        /// flag is its only difference.
        /// </summary>
        public InternalRecipient(Recipient recip, bool isOptional, bool isResolved) :
            this(recip, isOptional)
        {
            _isResolved = isResolved;
        }

        /// <summary>
        /// Internal Recipient Constructor
        /// </summary>
        /// <param name="recip">The Outlook recipient</param>
        /// <param name="isOptional">Is the user an optional attendee</param>
        public InternalRecipient(Recipient recip, bool isOptional)
        {
            _Name = recip.Name;
            // Removes every apostrophe from the display name; a name with one apostrophe comes out
            // one character shorter. Address is stored unchanged.
            _Name = _Name.Replace("'", "");
            _Address = recip.Address;
            _RecipDispType = recip.DisplayType;
            _EntryId = recip.EntryID;
            _IsOptional = isOptional;
            _Index = recip.Index;
        }

        public InternalRecipient(string entryId, string name, string address, OlDisplayType recipType, bool isOptional,
                                 int index)
        {
            _EntryId = entryId;
            _Address = address;
            _Name = name;
            // Same apostrophe removal as the Recipient constructor; a null name throws
            // NullReferenceException at Replace.
            _Name = _Name.Replace("'", "");
            _RecipDispType = recipType;
            _IsOptional = isOptional;
            _Index = index;
        }

        /// <summary>
        /// Copies field by field through the source's properties; Name is taken as it is, without
        /// removing apostrophes again.
        /// </summary>
        public InternalRecipient(InternalRecipient recipient)
        {
            _EntryId = recipient.EntryId;
            _Address = recipient.Address;
            _Name = recipient.Name;
            _RecipDispType = recipient.RecipDispType;
            _IsOptional = recipient.IsOptional;
            _Index = recipient.Index;
            _IsCC = recipient.IsCC;
            _IsBCC = recipient.IsBCC;
            _IsTo = recipient.IsTo;
            _isResolved = recipient.IsResolved;
            _MailImportance = recipient.MailImportance;
            _CalendarImportance = recipient.CalendarImportance;
        }

        /// <summary>
        /// Prints the user name and email
        /// </summary>
        /// <returns>The user name, email and resolved state</returns>
        public override String ToString()
        {
            // The bool is formatted as True or False after the word Resolved.
            return String.Format("Name: {0} Address: {1} Resolved {2}", _Name, _Address, _isResolved);
        }
    }
}
