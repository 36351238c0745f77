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
        /// The first day of the week set in Outlook's calendar options (the FirstDOW value of the
        /// given Outlook version's registry key); the culture's first day when Outlook has none.
        /// </summary>
        public static CDayOfWeek GetFirstDayOfWeek(string outlookVersion)
        {
            DayOfWeek firstDay = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\" + outlookVersion.Split('.')[0] + @".0\Outlook\Options\Calendar"))
            {
                object value = key == null ? null : key.GetValue("FirstDOW");
                if (value != null)
                    firstDay = (DayOfWeek)Convert.ToInt32(value);
            }
            return new CDayOfWeek(firstDay, firstDay.ToString().Substring(0, 2).ToUpperInvariant());
        }
    }
}
