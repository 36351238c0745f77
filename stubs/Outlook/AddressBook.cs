// Stand-in for the Outlook host's object model: the address book. Its global address list is the
// mailbox file's AddressBook (Exchange users and distribution lists); its Contacts list is the
// contacts with an e-mail address in the user's own stores; an SMTP address not in either is a
// one-off entry.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace Microsoft.Office.Interop.Outlook
{
    public class AddressEntry
    {
        public string Name { get; set; }
        public OlAddressEntryUserType AddressEntryUserType { get; set; }
        /// <summary>The primary SMTP address of an Exchange user or list (mailbox file only).</summary>
        public string SmtpAddress { get; set; }
        public string Department { get; set; }
        /// <summary>A distribution list's members, by name or SMTP address (mailbox file only).</summary>
        public List<string> Members { get; set; } = new List<string>();

        [JsonProperty("ID")] string _ID;
        [JsonProperty("Address")] string _Address;
        ContactItem _Contact;

        [JsonIgnore] internal Application App { get; set; }
        [JsonIgnore] public string ID { get { return _ID ?? "EX:" + (SmtpAddress ?? Name); } }
        /// <summary>An Exchange entry's address is its X500 address, made from its SMTP address when the mailbox gives none.</summary>
        [JsonIgnore] public string Address { get { return _Address ?? (IsExchange && SmtpAddress != null ? X500(SmtpAddress) : null); } }
        [JsonIgnore] public OlDisplayType DisplayType
        {
            get { return AddressEntryUserType == OlAddressEntryUserType.olExchangeDistributionListAddressEntry ? OlDisplayType.olDistList : OlDisplayType.olUser; }
        }
        [JsonIgnore] public PropertyAccessor PropertyAccessor { get { return new PropertyAccessor(this); } }

        bool IsExchange
        {
            get { return AddressEntryUserType == OlAddressEntryUserType.olExchangeUserAddressEntry || AddressEntryUserType == OlAddressEntryUserType.olExchangeDistributionListAddressEntry; }
        }

        static string X500(string smtp)
        {
            string[] parts = smtp.Split('@');
            return "/o=" + parts[1].Split('.')[0] + "/ou=Exchange Administrative Group/cn=Recipients/cn=" + parts[0];
        }

        public ContactItem GetContact() { return _Contact; }

        public ExchangeUser GetExchangeUser()
        {
            return AddressEntryUserType == OlAddressEntryUserType.olExchangeUserAddressEntry ? new ExchangeUser(this) : null;
        }

        public ExchangeDistributionList GetExchangeDistributionList()
        {
            return AddressEntryUserType == OlAddressEntryUserType.olExchangeDistributionListAddressEntry ? new ExchangeDistributionList(this) : null;
        }

        /// <summary>The PR_SMTP_ADDRESS (0x39FE) of an Exchange entry; other entries have none.</summary>
        internal string PrimarySmtp { get { return IsExchange ? SmtpAddress : null; } }

        internal bool Matches(string key)
        {
            return !string.IsNullOrEmpty(key) && new[] { Name, Address, SmtpAddress, ID }.Any(v => string.Equals(v, key.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        internal static bool IsSmtp(string text) { return text != null && Regex.IsMatch(text.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$"); }

        internal static AddressEntry OneOff(Application app, string name, string address)
        {
            return new AddressEntry { Name = name, _Address = address, _ID = "SMTP:" + address + "|" + name, AddressEntryUserType = OlAddressEntryUserType.olSmtpAddressEntry, App = app };
        }

        /// <summary>The one-off entry an ID made by OneOff names; null for any other ID.</summary>
        internal static AddressEntry FromOneOffId(Application app, string id)
        {
            if (id == null || !id.StartsWith("SMTP:")) return null;
            string[] parts = id.Substring(5).Split(new[] { '|' }, 2);
            return OneOff(app, parts.Length > 1 ? parts[1] : parts[0], parts[0]);
        }

        internal static AddressEntry ForContact(Application app, ContactItem contact)
        {
            return new AddressEntry
            {
                Name = contact.FullName, _Address = contact.Email1Address, _ID = "CT:" + contact.EntryID, Department = contact.Department,
                AddressEntryUserType = OlAddressEntryUserType.olOutlookContactAddressEntry, _Contact = contact, App = app
            };
        }

        /// <summary>A list's members as address book entries; a member not in the address book is a one-off entry.</summary>
        internal List<AddressEntry> MemberEntries()
        {
            return Members.Select(m => App.AddressBook.FirstOrDefault(e => e.Matches(m)) ?? (IsSmtp(m) ? OneOff(App, m, m) : null)).Where(e => e != null).ToList();
        }
    }

    public class PropertyAccessor
    {
        readonly AddressEntry _Entry;
        internal PropertyAccessor(AddressEntry entry) { _Entry = entry; }

        /// <summary>Knows PR_SMTP_ADDRESS ("http://schemas.microsoft.com/mapi/proptag/0x39FE001E"); throws as Outlook does for a property the entry lacks.</summary>
        public object GetProperty(string SchemaName)
        {
            if (SchemaName.StartsWith("http://schemas.microsoft.com/mapi/proptag/0x39FE", StringComparison.OrdinalIgnoreCase) && _Entry.PrimarySmtp != null)
                return _Entry.PrimarySmtp;
            throw new COMException("The property \"" + SchemaName + "\" is unknown or cannot be found.");
        }
    }

    public class ExchangeUser
    {
        readonly AddressEntry _Entry;
        internal ExchangeUser(AddressEntry entry) { _Entry = entry; }
        public string Name { get { return _Entry.Name; } }
        public string Address { get { return _Entry.Address; } }
        public string Department { get { return _Entry.Department; } }
        public string PrimarySmtpAddress { get { return _Entry.SmtpAddress; } }
    }

    public class ExchangeDistributionList
    {
        readonly AddressEntry _Entry;
        internal ExchangeDistributionList(AddressEntry entry) { _Entry = entry; }
        public string Name { get { return _Entry.Name; } }
        public string Address { get { return _Entry.Address; } }
        public string PrimarySmtpAddress { get { return _Entry.SmtpAddress; } }
        public AddressEntries GetExchangeDistributionListMembers() { return new AddressEntries(_Entry.MemberEntries()); }
    }

    public class AddressEntries : OutlookCollection<AddressEntry>
    {
        internal AddressEntries(List<AddressEntry> list) : base(list) { }

        /// <summary>By name: the entry of that name, else the first whose name begins with it, as the address book's search finds.</summary>
        protected override AddressEntry Find(object index)
        {
            if (!(index is string name)) return base.Find(index);
            AddressEntry entry = List.FirstOrDefault(e => string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase))
                ?? List.OrderBy(e => e.Name, StringComparer.OrdinalIgnoreCase).FirstOrDefault(e => e.Name != null && e.Name.StartsWith(name, StringComparison.OrdinalIgnoreCase));
            if (entry == null) throw new COMException("The address list has no entry " + name);
            return entry;
        }
    }

    public class AddressList
    {
        readonly List<AddressEntry> _Entries;
        internal AddressList(string name, List<AddressEntry> entries) { Name = name; _Entries = entries; }
        public string Name { get; private set; }
        public AddressEntries AddressEntries { get { return new AddressEntries(_Entries); } }
    }

    public class AddressLists : OutlookCollection<AddressList>
    {
        internal AddressLists(List<AddressList> list) : base(list) { }

        protected override AddressList Find(object index)
        {
            if (!(index is string name)) return base.Find(index);
            AddressList list = List.FirstOrDefault(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase));
            if (list == null) throw new COMException("There is no address list " + name);
            return list;
        }
    }
}
