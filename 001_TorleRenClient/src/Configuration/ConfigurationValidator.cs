/*
 * Compares the add-in's configuration with Outlook. RulesManager.VerifyCategories reports the
 * categories that are gone, and every installed rule whose category has the same name as one of
 * them is gathered. Both lists are logged by count and returned through out parameters.
 */
using System.Collections;
using System.Collections.Generic;
using TorleRen.Common;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;

namespace TorleRen.Client.Configuration
{
    /// <summary>
    /// Checks that the add-in's categories are still in Outlook, and lists the rules that lost
    /// their category.
    /// </summary>
    public class ConfigurationValidator
    {
        /// <summary>
        /// True when nothing is missing.
        /// </summary>
        public bool VerifyConfiguration(out List<InternalCategory> missingCategories, out List<InternalRule> missingRules)
        {
            LogWriter.GetLogger().WriteInfo("Begin ConfigurationValidator VerifyConfiguration");
            RulesManager rulesManager = AddInManager.Instance.RulesManagerProp;
            rulesManager.VerifyCategories(out missingCategories);
            missingRules = new List<InternalRule>();
            if (rulesManager.InstalledRules != null)
            {
                foreach (DictionaryEntry entry in rulesManager.InstalledRules)
                {
                    InternalRule rule = entry.Value as InternalRule;
                    // Entries that are not InternalRule or have no category are skipped, and
                    // matching is by category name only.
                    if (rule != null && rule.Category != null && missingCategories.Exists(c => c.Name == rule.Category.Name))
                        missingRules.Add(rule);
                }
            }
            LogWriter.GetLogger().WriteInfo(string.Format("End ConfigurationValidator VerifyConfiguration {0} categories {1} rules missing", missingCategories.Count, missingRules.Count));
            // For example, one missing category and no affected rules returns false.
            return missingCategories.Count == 0 && missingRules.Count == 0;
        }
    }
}
