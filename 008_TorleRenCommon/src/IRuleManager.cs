/*
 * Declares the operations on Outlook categories, rules, search folders and views, plus two
 * Hashtable properties for installed categories and rules. The verify methods return a bool and
 * pass back the missing entries through out lists, and rule updating and deletion take a
 * CloseFormHandler callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Utils;

namespace TorleRen.Common
{
    public interface IRuleManager
    {
        Hashtable InstalledCategories { get; }
        Hashtable InstalledRules { get; }

        List<OlCategoryColor> GetAvailableCategories();
        bool VerifyCategories(out List<InternalCategory> missingCategories);
        bool UpdateCategory(String OldCategoryName, InternalCategory categoryToUpdate);
        String InsertNewCategory(InternalCategory newCategory);
        bool DeleteCategory(InternalCategory categoryToRemove);
        String CheckIfCategoryExistsInOutlook(String catName);
        void UpdateCategoryPriority(InternalCategory catToUpdate, int priority);

        void InstallSearchFolders();

        bool CreateDefaultCategories();
        Hashtable GetOutlookCategories();
        /// <summary>
        /// Returns whether a match was found and passes back the Category and its index through out
        /// parameters.
        /// </summary>
        bool FindCategoryByName(String catName, out Category cat, out int index);
        
        bool VerifyViews();
        void InstallView();

        /// <summary>
        /// Takes the rule definitions, a CloseFormHandler callback and a flag for running in the
        /// background.
        /// </summary>
        void UpdateRules(RuleDefinition[] details, CloseFormHandler closePleaseWaitForm, bool runInBackground);
        List<RuleDefinition> GetRulesForUsers(String[] users, Enums.AnalysisType analysisType);
        List<RuleDefinition> GetRulesForSubjects(List<String> meetingIDs, Enums.AnalysisType analysisType);
        List<RuleDefinition> GetRulesForDomains(String[] Domains, Enums.AnalysisType analysis);
        bool VerifyRules(out List<InternalRule> missingRules);
        List<InternalRule> FindInternalRulesByCategory(InternalCategory cat);
        InternalRule FindInternalRuleByUser(String recipAddress, Enums.AnalysisType analysisType);
        bool AddRule(InternalRule rule);
        bool DeleteAllRules(CloseFormHandler closePleaseWaitForm);

        /// <summary>
        /// Returns one DataTable of items for an AnalysisType, limited by the start and end times.
        /// </summary>
        DataTable GetAllItemsPerAnalysisType(Enums.AnalysisType analysisType, DateTime startTime, DateTime endTime);
    }
}
