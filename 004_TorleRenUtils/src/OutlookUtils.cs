using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Win32;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace TorleRen.Utils
{
    /// <summary>
    /// Helpers over the running Outlook.
    /// </summary>
    public static class OutlookUtils
    {
        /// <summary>
        /// The Outlook the add-in runs in; set at start-up.
        /// </summary>
        public static Outlook.Application OutlookApplication { get; set; }

        /// <summary>
        /// Public suffixes of more than one label; any other address ends in a one-label suffix.
        /// Exception rules come first, as they win over the others.
        /// </summary>
        private static readonly List<TLDRule> _TLDRules = new[]
        {
            "!www.ck", "*.ck", "co.uk", "org.uk", "ac.uk", "gov.uk", "me.uk", "ltd.uk", "plc.uk", "net.uk",
            "com.au", "net.au", "org.au", "edu.au", "gov.au", "co.il", "org.il", "ac.il", "gov.il", "net.il",
            "co.jp", "ne.jp", "or.jp", "ac.jp", "co.nz", "org.nz", "com.br", "net.br", "co.za", "org.za",
            "com.cn", "net.cn", "co.in", "net.in", "com.mx", "com.tr", "com.ar", "co.kr", "com.sg", "com.hk"
        }.Select(r => new TLDRule(r)).OrderBy(r => r.Type == TLDRule.RuleType.Exception ? 0 : 1).ToList();

        /// <summary>
        /// Gives the registered domain of an e-mail address: its public suffix plus the label before
        /// it ("john@mail.example.co.uk" gives "example.co.uk"). An address with no '@' has none
        /// and gives an empty string.
        /// </summary>
        public static string ParseDomain(string address)
        {
            int at = address.LastIndexOf('@');
            if (at < 0)
                return string.Empty;

            string host = address.Substring(at + 1).Trim().ToLowerInvariant();
            string[] labels = host.Split('.');
            int suffixLabels = 1;
            foreach (TLDRule rule in _TLDRules)
            {
                if (host != rule.Name && !host.EndsWith("." + rule.Name))
                    continue;
                int ruleLabels = rule.Name.Split('.').Length;
                if (rule.Type == TLDRule.RuleType.Exception)
                {
                    suffixLabels = ruleLabels - 1;
                    break;
                }
                if (rule.Type == TLDRule.RuleType.Wildcard)
                    ruleLabels++;
                if (ruleLabels < labels.Length)
                    suffixLabels = Math.Max(suffixLabels, ruleLabels);
            }

            int take = Math.Min(labels.Length, suffixLabels + 1);
            return string.Join(".", labels, labels.Length - take, take);
        }

        /// <summary>
        /// The first day of the week set in Outlook's calendar options (FirstDOW); the culture's
        /// first day when Outlook has none.
        /// </summary>
        public static CDayOfWeek GetFirstDayOfWeek(string outlookVersion)
        {
            DayOfWeek firstDay = (DayOfWeek)GetCalendarOption(outlookVersion, "FirstDOW", (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek);
            return new CDayOfWeek(firstDay, firstDay.ToString().Substring(0, 2).ToUpperInvariant());
        }

        /// <summary>
        /// The working days and hours set in Outlook's calendar options: WorkDay (a mask of
        /// Outlook's OlDaysOfWeek, Monday to Friday when unset), CalDefStart and CalDefEnd (minutes
        /// from midnight, nine to six when unset).
        /// </summary>
        public static COutlookWorkingHours GetConfiguredWorkingDaysAndHours(string outlookVersion)
        {
            COutlookWorkingHours workingHours = new COutlookWorkingHours();
            int workDays = GetCalendarOption(outlookVersion, "WorkDay", 62);
            workingHours.OutlookWorkingDays = Enum.GetValues(typeof(DayOfWeek)).Cast<DayOfWeek>().Where(d => (workDays & (1 << (int)d)) != 0).ToList();
            workingHours.TotalStartMinuteFromMidnight = GetCalendarOption(outlookVersion, "CalDefStart", workingHours.TotalStartMinuteFromMidnight);
            workingHours.TotalEndMinuteFromMidnight = GetCalendarOption(outlookVersion, "CalDefEnd", workingHours.TotalEndMinuteFromMidnight);
            workingHours.OutlookStartHour = workingHours.OutlookStartHour.Date.AddMinutes(workingHours.TotalStartMinuteFromMidnight);
            workingHours.OutlookEndHour = workingHours.OutlookEndHour.Date.AddMinutes(workingHours.TotalEndMinuteFromMidnight);
            return workingHours;
        }

        /// <summary>
        /// One value of the given Outlook version's calendar options in the registry.
        /// </summary>
        private static int GetCalendarOption(string outlookVersion, string name, int defaultValue)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\" + outlookVersion.Split('.')[0] + @".0\Outlook\Options\Calendar"))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? defaultValue : Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// The stores of the running Outlook, the default store first.
        /// </summary>
        public static IEnumerable<Outlook.Store> BuildOrderedStores()
        {
            Outlook.NameSpace session = OutlookApplication.Session;
            string defaultStoreId = session.DefaultStore.StoreID;
            List<Outlook.Store> stores = new List<Outlook.Store>();
            foreach (Outlook.Store store in session.Stores)
                stores.Add(store);
            return stores.OrderBy(s => s.StoreID == defaultStoreId ? 0 : 1).ToList();
        }
    }
}
