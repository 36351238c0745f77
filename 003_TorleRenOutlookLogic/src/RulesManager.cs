/*
 * Keeps a set of Outlook categories and categorisation rules in step with Outlook and with a
 * cache, and applies those rules to mail, meeting and appointment items. One shared instance,
 * loaded by Initialize from the cache, holds two hashtables: categories keyed by name and rules
 * keyed by display name. The category and rule methods edit those tables and carry each change
 * into Outlook's category list, the cache and the per-category saved search folders. New items
 * arriving through NewMailEx are categorised from the sender's rule or the domain's rule, and the
 * smaller Importance wins. Rule edits arrive as definitions, are merged into the rule table and
 * persisted, and can then be re-applied to existing items on background threads that share one
 * application-wide lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using Newtonsoft.Json;
using TorleRen.Common;
using Exception = System.Exception;

namespace TorleRen.Outlook.Logic
{
    /// <summary>
    /// Implements IRuleManager over the two in-memory tables below. Outlook COM objects taken from
    /// collections are released with FinalReleaseComObject once they are no longer needed.
    /// FindCategoryByName and FindSearchFolder return a COM object that the caller then owns and
    /// must release or delete.
    /// </summary>
    public class RulesManager : BaseManager, IRuleManager
    {
        #region Private Members

        /// <summary>
        /// Set only by Initialize and null until then, so any method that touches Outlook must run
        /// after Initialize.
        /// </summary>
        private Application _Application;
        private static RulesManager _Instance;
        /// <summary>
        /// Supplies the cache and calendar helpers through its properties. Like _Application, it is
        /// set only by Initialize.
        /// </summary>
        private AddInManager _AddInManager;
        /// <summary>
        /// Installed categories, keyed by category name, with InternalCategory values. The empty
        /// table is only a placeholder until Initialize replaces it with the cache's table. The
        /// category methods add, rename and remove entries here alongside the matching change in
        /// Outlook and the cache.
        /// </summary>
        private Hashtable _InstalledCategoriesByName = new Hashtable();
        /// <summary>
        /// Installed rules, keyed by InternalRule.GetDisplayName(). AddRule removes an entry and
        /// adds it again under the same key, so a rule object edited in place is stored again under
        /// its current display name. The table is written back to the cache as a whole through
        /// UpdateRules.
        /// </summary>
        private Hashtable _InstalledRules = new Hashtable();

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds a new Hashtable on every read, constructing a new InternalCategory from each
        /// stored one and keying it by that object's Name. Adding or removing entries in the result
        /// therefore leaves the manager's own table untouched. A null internal table gives an empty
        /// result.
        /// </summary>
        public Hashtable InstalledCategories
        {
            get
            {
                var tmpCategories = new Hashtable();
                if (_InstalledCategoriesByName != null)
                {
                    foreach (DictionaryEntry dictionaryEntry in _InstalledCategoriesByName)
                    {
                        var tmpCat = new InternalCategory(dictionaryEntry.Value as InternalCategory);
                        tmpCategories.Add(tmpCat.Name, tmpCat);
                    }
                }
                return tmpCategories;
            }
        }

        /// <summary>
        /// Unlike InstalledCategories, this returns the live table that the rule methods edit, so a
        /// caller that changes it changes the manager's state directly.
        /// </summary>
        public Hashtable InstalledRules
        {
            get { return _InstalledRules; }
        }

        #endregion

        #region RulesManager Members

        /// <summary>
        /// Creates the single instance on the first call and returns the same object afterwards.
        /// The instance cannot do Outlook or cache work until Initialize has been called on it.
        /// </summary>
        public static RulesManager Instance()
        {
            if (_Instance == null)
            {
                _Instance = new RulesManager();
            }
            return _Instance;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so that instances only come from Instance().
        /// </summary>
        private RulesManager()
        {
        }

        /// <summary>
        /// Loads the installed categories and rules from the cache and categorises new mail as it
        /// arrives.
        /// </summary>
        public void Initialize(Application application, AddInManager addInManager)
        {
            _Application = application;
            _AddInManager = addInManager;
            // Both tables are loaded from the cache before the NewMailEx handler is attached, so
            // the first arriving item is already matched against the stored rules.
            _InstalledCategoriesByName = _AddInManager.CacheManagerProp.GetInstalledCategories();
            _InstalledRules = _AddInManager.CacheManagerProp.GetRules();
            // From here on Outlook calls _Application_NewMailEx for each batch of delivered items.
            _Application.NewMailEx += new ApplicationEvents_11_NewMailExEventHandler(_Application_NewMailEx);
        }

        #endregion

        #region Start New Mail Handler

        /// <summary>
        /// Outlook passes the delivered items' entry IDs as one comma-separated string. The whole
        /// batch is resolved with the store ID of the session's default store.
        /// </summary>
        private void _Application_NewMailEx(string EntryIDCollection)
        {
            ApplyRuleToMailItem(EntryIDCollection, _Application.Session.DefaultStore.StoreID);
        }

        /// <summary>
        /// Categorises each item of the comma-separated EntryIDs by the installed rules of its
        /// kind (mail, or calendar for meeting requests): the sender's rule, or its domain's rule
        /// when that one is more important.
        /// </summary>
        public void ApplyRuleToMailItem(string entryIDCollection, string storeId)
        {
            // Each ID is handled in its own try block, so a failing item is logged and the loop
            // moves on to the next. The finally block releases the item even when continue skips
            // it.
            foreach (string entryId in entryIDCollection.Split(','))
            {
                object item = null;
                try
                {
                    item = _Application.Session.GetItemFromID(entryId, storeId);
                    MeetingItem meeting = item as MeetingItem;
                    MailItem mail = item as MailItem;
                    // Anything that is neither a mail item nor a meeting item is skipped
                    // unchanged; the finally block still releases it.
                    if (meeting == null && mail == null)
                        continue;
                    Folder folder = (Folder)(meeting != null ? meeting.Parent : mail.Parent);
                    string senderAddress = meeting != null ? meeting.SenderEmailAddress : mail.SenderEmailAddress;
                    string senderName = meeting != null ? meeting.SenderName : mail.SenderName;
                    // Meeting requests are matched against calendar rules and everything else
                    // against mail rules, so one sender can carry different categories in the two
                    // kinds.
                    AnalysisType analysisType = meeting != null ? AnalysisType.Calendar : AnalysisType.Email;

                    // The sender is resolved through FillRpctDetails, and only the first returned
                    // recipient's address is used. An empty result makes First() throw, and the
                    // catch below logs that for this item.
                    string address = _AddInManager.CalendarManagerProp.FillRpctDetails(folder, storeId, entryId, senderAddress, false, 1, OlItemType.olMailItem, false, senderName).First().Address;
                    InternalRule rule = FindInternalRuleByUser(address, analysisType);
                    InternalRule domainRule = FindInternalRuleByDomain(OutlookUtils.ParseDomain(address), analysisType);
                    // A smaller Importance means more important. The domain rule wins when there
                    // is no sender rule, or when its category's Importance is strictly smaller.
                    // Example: a sender rule at 3 and a domain rule at 1 give the domain rule,
                    // while equal values keep the sender rule.
                    if (rule == null || (domainRule != null && domainRule.Category.Importance < rule.Category.Importance))
                        rule = domainRule;
                    if (rule == null)
                        continue;

                    // If the rule's category has no colour, an empty string is written, which
                    // clears every category on the item. Otherwise Categories becomes just this
                    // one name, replacing any others the item had.
                    string categories = rule.Category.Color != OlCategoryColor.olCategoryColorNone ? rule.Category.Name : string.Empty;
                    if (meeting != null)
                    {
                        meeting.Categories = categories;
                        meeting.Save();
                    }
                    else
                    {
                        mail.Categories = categories;
                        mail.Save();
                    }
                    // Records the rule's category ID against the item's entry ID in the cache.
                    // This runs after Save, so a save that throws skips the cache update.
                    _AddInManager.CacheManagerProp.UpdateCategoryForMailItem(rule.Category.CategoryId, entryId);
                }
                catch (Exception e)
                {
                    LogWriter.GetLogger().WriteError(string.Format("RulesManager ApplyRuleToMailItem failed for item {0}", entryId), e);
                }
                finally
                {
                    if (item != null)
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(item);
                }
            }
        }

        #endregion

        #region Categories Methods

        /// <summary>
        /// Get All Defined OutlookCategories and returns the list of available
        /// OlCategoraColor enum values. 
        /// When Outlook category has no color 
        /// we treat it as if no categorized with this color woudl be used
        /// </summary>
        /// <returns></returns>
        public List<OlCategoryColor> GetAvailableCategories()
        {
            // Keyed by the colour's enum name, so several Outlook categories sharing one colour
            // count once.
            var outlookCategories = new Hashtable();
            var unusedOutlookCategories = new List<OlCategoryColor>();

            Categories categories = _Application.Session.Categories;

            // Each Category is released as soon as its colour has been read.
            foreach (Category category in categories)
            {
                if (!outlookCategories.Contains(category.Color.ToString()))
                {
                    outlookCategories.Add(category.Color.ToString(), category.Color);
                }
                TorleRen.Utils.ComUtils.FinalReleaseComObject(category);
            }

            LogWriter.GetLogger().WriteInfo(string.Format("RulesManager GetAvailableCategories Outlook currently used categories {0}",
                outlookCategories.Count.ToString()));

            // Enum.GetValues returns the members in the order of their underlying values, so the
            // result keeps that order, and ChooseColors' fallback takes its first five entries.
            // Example: if Outlook's categories use only red and blue, every other member is
            // returned.
            foreach (OlCategoryColor catColor in Enum.GetValues(typeof(OlCategoryColor)))
            {
                if (!outlookCategories.Contains(catColor.ToString()))
                {
                    unusedOutlookCategories.Add(catColor);
                }
            }

            LogWriter.GetLogger().WriteInfo(string.Format("RulesManager GetAvailableCategories Outlook currently available categories {0}",
                                                          unusedOutlookCategories.Count.ToString()));

            return unusedOutlookCategories;
        }

        /// <summary>
        /// Takes a snapshot of Outlook's categories keyed by name. Each entry gets Importance -1,
        /// since Outlook itself holds no importance. When two Outlook categories share a name, only
        /// the first one seen is kept. Each Category COM object is released after its values have
        /// been read.
        /// </summary>
        public Hashtable GetOutlookCategories()
        {
            var tmpOutlookCategories = new Hashtable();

            Categories categories = _Application.Session.Categories;

            foreach (Category category in categories)
            {
                if (!tmpOutlookCategories.Contains(category.Name))
                {
                    tmpOutlookCategories.Add(category.Name,
                                             new InternalCategory(category.CategoryID,
                                                                  category.Name,
                                                                  (int)category.Color,
                                                                  (int)category.ShortcutKey,
                                                                  -1));
                }
                TorleRen.Utils.ComUtils.FinalReleaseComObject(category);
            }

            return tmpOutlookCategories;
        }

        public bool VerifyCategories(out List<InternalCategory> missingCategories)
        {
            // Uses the InternalCategory overload of CheckIfCategoryExistsInOutlook. So, besides
            // listing the installed categories that Outlook no longer has, it copies Outlook's
            // colour into any installed category recoloured there and writes that to the cache.
            // Returns true only when nothing is missing; an empty installed table gives true.
            missingCategories = new List<InternalCategory>();
            LogWriter.GetLogger().WriteInfo("Begin RulesManager VerifyCategories");

            foreach (DictionaryEntry dictionaryEntry in _InstalledCategoriesByName)
            {
                var installedCategory = (InternalCategory)dictionaryEntry.Value;
                if (CheckIfCategoryExistsInOutlook(installedCategory) == string.Empty)
                {
                    missingCategories.Add(installedCategory);
                }
            }

            LogWriter.GetLogger().WriteInfo(string.Format("End RulesManager VerifyCategories with {0} missing categories",
                missingCategories.Count.ToString()));

            return missingCategories.Count <= 0;
        }

        /// <summary>
        /// Creates the five default categories. Returns false if creating them fails
        /// </summary>
        /// <returns></returns>
        public bool CreateDefaultCategories()
        {
            // Colours are picked before any category is created. ChooseColors and CreateCategory
            // run outside the try, so only failures during insertion turn into a false return.
            var olOutlookCategoryColors = ChooseColors();
            // Importance runs from 1, the most important category, to 5, the least.
            // InsertNewCategory creates a search folder only for Importance 3 or less, so only the
            // first three defaults get one.
            InternalCategory first = CreateCategory(ResourcesStrings.DEFAULT_VERY_HIGH_IMPORTANCE_PRIORITY,
                                                    olOutlookCategoryColors[0], 1);
            InternalCategory second = CreateCategory(ResourcesStrings.DEFAULT_HIGH_PRIORITY,
                                                     olOutlookCategoryColors[1], 2);
            InternalCategory third = CreateCategory(ResourcesStrings.DEFAULT_AVG_IMPORTANCE_PRIORITY,
                                                    olOutlookCategoryColors[2], 3);
            InternalCategory fourth = CreateCategory(ResourcesStrings.DEFAULT_LOW_IMPORTANCE_PRIORITY,
                                                     olOutlookCategoryColors[3], 4);
            InternalCategory fifth = CreateCategory(ResourcesStrings.DEFAULT_VERY_LOW_IMPORTANCE_PRIORITY,
                                                    olOutlookCategoryColors[4], 5);


            try
            {
                LogWriter.GetLogger().WriteTrace("Going to create deafult categories");
                // InsertNewCategory rethrows, so the first failure stops the sequence. Categories
                // inserted before it stay in Outlook, the table and the cache, while the method
                // returns false.
                InsertNewCategory(first);
                InsertNewCategory(second);
                InsertNewCategory(third);
                InsertNewCategory(fourth);
                InsertNewCategory(fifth);
                LogWriter.GetLogger().WriteInfo("Created default categories successfully");
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("Failed to create default categories", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Both Name and CategoryId are set to the localised resource string. InsertNewCategory
        /// later replaces CategoryId with the ID Outlook assigns, or with the ID of an Outlook
        /// category that already has that name. ShortcutKey is not set here.
        /// </summary>
        private InternalCategory CreateCategory(ResourcesStrings resourceKey, OlCategoryColor color, int order)
        {
            var newInternalCategory = new InternalCategory
                                          {
                                              Name = ResourceManager.GetString(resourceKey),
                                              Importance = order,
                                              CategoryId = ResourceManager.GetString(resourceKey),
                                              Color = color
                                          };
            return newInternalCategory;
        }

        /// <summary>
        /// Based of the Available categories it chooses the online colors of the available
        /// categories for to create TorleRen's default categories online colors
        /// </summary>
        /// <returns></returns>
        private OlCategoryColor[] ChooseColors()
        {
            // Tries four fixed five-colour palettes in order and returns the first one whose five
            // colours are all unused by Outlook categories. Index 0 goes to the most important
            // default category. Example: if any Outlook category already uses dark red, the dark
            // palette is rejected and the plain red-to-green palette is tried next.
            List<OlCategoryColor> availableColors = GetAvailableCategories();
            var outlookColorsToReturn = new OlCategoryColor[5];
            if (availableColors.Contains(OlCategoryColor.olCategoryColorDarkRed) &&
                availableColors.Contains(OlCategoryColor.olCategoryColorDarkOrange) &&
                availableColors.Contains(OlCategoryColor.olCategoryColorDarkPeach) &&
                availableColors.Contains(OlCategoryColor.olCategoryColorDarkYellow) &&
                availableColors.Contains(OlCategoryColor.olCategoryColorDarkGreen))
            {
                outlookColorsToReturn[0] = OlCategoryColor.olCategoryColorDarkRed;
                outlookColorsToReturn[1] = OlCategoryColor.olCategoryColorDarkOrange;
                outlookColorsToReturn[2] = OlCategoryColor.olCategoryColorDarkPeach;
                outlookColorsToReturn[3] = OlCategoryColor.olCategoryColorDarkYellow;
                outlookColorsToReturn[4] = OlCategoryColor.olCategoryColorDarkGreen;
                return outlookColorsToReturn;
            }
            if (availableColors.Contains(OlCategoryColor.olCategoryColorRed) &&
                availableColors.Contains(OlCategoryColor.olCategoryColorOrange) &&
                availableColors.Contains(OlCategoryColor.olCategoryColorPeach) &&
                availableColors.Contains(OlCategoryColor.olCategoryColorYellow) &&
                availableColors.Contains(OlCategoryColor.olCategoryColorGreen))
            {
                outlookColorsToReturn[0] = OlCategoryColor.olCategoryColorRed;
                outlookColorsToReturn[1] = OlCategoryColor.olCategoryColorOrange;
                outlookColorsToReturn[2] = OlCategoryColor.olCategoryColorPeach;
                outlookColorsToReturn[3] = OlCategoryColor.olCategoryColorYellow;
                outlookColorsToReturn[4] = OlCategoryColor.olCategoryColorGreen;
                return outlookColorsToReturn;
            }
            if (availableColors.Contains(OlCategoryColor.olCategoryColorDarkMaroon) &&
                availableColors.Contains(OlCategoryColor.olCategoryColorDarkPurple) &&
                availableColors.Contains(OlCategoryColor.olCategoryColorDarkBlue) &&
                availableColors.Contains(OlCategoryColor.olCategoryColorDarkOlive) &&
                availableColors.Contains(OlCategoryColor.olCategoryColorDarkTeal))
            {
                outlookColorsToReturn[0] = OlCategoryColor.olCategoryColorDarkMaroon;
                outlookColorsToReturn[1] = OlCategoryColor.olCategoryColorDarkPurple;
                outlookColorsToReturn[2] = OlCategoryColor.olCategoryColorDarkBlue;
                outlookColorsToReturn[3] = OlCategoryColor.olCategoryColorDarkOlive;
                outlookColorsToReturn[4] = OlCategoryColor.olCategoryColorDarkTeal;
                return outlookColorsToReturn;
            }
            // Last fixed palette. If it also fails, the code below takes the first five unused
            // colours in enum order. That needs at least five of them: with fewer, the list
            // indexer throws ArgumentOutOfRangeException, and the exception leaves
            // CreateDefaultCategories because that call sits outside its try.
            if (availableColors.Contains(OlCategoryColor.olCategoryColorMaroon) &&
                availableColors.Contains(OlCategoryColor.olCategoryColorPurple) &&
                availableColors.Contains(OlCategoryColor.olCategoryColorBlue) &&
                availableColors.Contains(OlCategoryColor.olCategoryColorOlive) &&
                availableColors.Contains(OlCategoryColor.olCategoryColorTeal))
            {
                outlookColorsToReturn[0] = OlCategoryColor.olCategoryColorMaroon;
                outlookColorsToReturn[1] = OlCategoryColor.olCategoryColorPurple;
                outlookColorsToReturn[2] = OlCategoryColor.olCategoryColorBlue;
                outlookColorsToReturn[3] = OlCategoryColor.olCategoryColorOlive;
                outlookColorsToReturn[4] = OlCategoryColor.olCategoryColorTeal;
                return outlookColorsToReturn;
            }
            // In here we need to simply follow the availableColors list

            outlookColorsToReturn[0] = availableColors[0];
            outlookColorsToReturn[1] = availableColors[1];
            outlookColorsToReturn[2] = availableColors[2];
            outlookColorsToReturn[3] = availableColors[3];
            outlookColorsToReturn[4] = availableColors[4];
            return outlookColorsToReturn;
        }

        public bool RepairCategories()
        {
            return true;
        }

        #endregion

        #region Views Methods

        public bool VerifyViews()
        {
            return true;
        }

        #endregion

        #region Category Methods

        /// <summary>
        /// Renames and recolours an installed Outlook category, then carries the change into the
        /// rules, the installed table, the cache and the search folder, in that order. Returns
        /// false if oldCategoryName is not installed or not found in Outlook. Any exception also
        /// returns false, but steps already done stay done, for example Outlook renamed while the
        /// table still holds the old name.
        /// </summary>
        public bool UpdateCategory(string oldCategoryName, InternalCategory categoryToUpdate)
        {
            Category outlookCategory = null;
            int index = 0;

            try
            {
                if (!_InstalledCategoriesByName.Contains(oldCategoryName))
                {
                    return false;
                }

                if (!FindCategoryByName(oldCategoryName,
                                        out outlookCategory,
                                        out index))
                {
                    return false;
                }

                // The Outlook name is assigned only when it actually changes.
                if (!oldCategoryName.Equals(categoryToUpdate.Name))
                {
                    outlookCategory.Name = categoryToUpdate.Name;
                }

                outlookCategory.Color = categoryToUpdate.Color;
                outlookCategory.ShortcutKey = categoryToUpdate.ShortcutKey;
                // The ID is read back from Outlook, so the stored category carries Outlook's ID
                // rather than whatever the caller passed.
                categoryToUpdate.CategoryId = outlookCategory.CategoryID;

                // This runs while the rules still carry the old name, because
                // UpdateNewCategoryNameForExistingRules finds them by that name.
                if (!oldCategoryName.Equals(categoryToUpdate.Name))
                {
                    UpdateNewCategoryNameForExistingRules(oldCategoryName, categoryToUpdate.Name);
                }

                // The old key is dropped before the new one is written, so a rename leaves exactly
                // one entry. When the name is unchanged, the same key is removed and then added
                // again with a new InternalCategory built from categoryToUpdate.
                _InstalledCategoriesByName.Remove(oldCategoryName);

                if (!_InstalledCategoriesByName.Contains(categoryToUpdate.Name))
                {
                    _InstalledCategoriesByName.Add(categoryToUpdate.Name,
                                                   new InternalCategory(categoryToUpdate));
                }
                else
                {
                    _InstalledCategoriesByName[categoryToUpdate.Name] = new InternalCategory(categoryToUpdate);
                }

                CacheManager.GetCacheManager().UpdateCategory(oldCategoryName, categoryToUpdate);

                // Only a category that already had a search folder gets one again: the old folder
                // is deleted and a new search is saved under the new name, whatever the category's
                // importance.
                Folder srchFolder = FindSearchFolder(oldCategoryName);
                if (srchFolder != null)
                {
                    srchFolder.Delete();
                    InstallSearchFolder(categoryToUpdate.Name);
                }

                LogWriter.GetLogger().WriteInfo(string.Format(
                    "successfully Updated catgeroy {0} with new category details: {1}", oldCategoryName,
                    categoryToUpdate));
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError(string.Format("Failed to Update catgeroy {0}", categoryToUpdate), ex);
                return false;
            }
            finally
            {
                // FindCategoryByName hands the found Category to this method, so it is released
                // here on every path, including the early false returns.
                if (outlookCategory != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(outlookCategory);
                }
            }

            return true;
        }

        /// <summary>
        /// Acts only on a category already installed under catToUpdate.Name; otherwise nothing
        /// happens. The stored entry's Importance is set directly. When the value actually changes,
        /// the cache moves recipients from the old importance to the new one before catToUpdate is
        /// written to the cache. Example: moving a category from 2 to 4 calls
        /// UpdateRecipientImportance(2, 4).
        /// </summary>
        public void UpdateCategoryPriority(InternalCategory catToUpdate, int priority)
        {
            if (_InstalledCategoriesByName.Contains(catToUpdate.Name))
            {
                int impPriorToUpdate = (_InstalledCategoriesByName[catToUpdate.Name] as InternalCategory).Importance;
                ((InternalCategory)_InstalledCategoriesByName[catToUpdate.Name]).Importance = priority;
                if (impPriorToUpdate != priority)
                {
                    CacheManager.GetCacheManager().UpdateRecipientImportance(impPriorToUpdate, priority);
                }
                CacheManager.GetCacheManager().UpdateCategory(catToUpdate.Name, catToUpdate);
            }
        }

        /// <summary>
        /// Returns the ID of the installed category with newCategory's name, installing it first if
        /// needed; an already installed name returns the stored ID with no change. Otherwise the
        /// category is created in Outlook, or adopted if Outlook already has that name, and then
        /// added to the table and the cache. A search folder is added when Importance is 3 or less.
        /// Exceptions propagate to the caller.
        /// </summary>
        public string InsertNewCategory(InternalCategory newCategory)
        {
            try
            {
                // If the category we are trying to add to InLook does not exist in the installedCategories

                if (!_InstalledCategoriesByName.Contains(newCategory.Name))
                {
                    // Try to add this category to outlook
                    Category outlookCategory;
                    // If this category does not exist in Outlook add it

                    if (CheckIfCategoryExistsInOutlook(newCategory.Name) == string.Empty)
                    {
                        // Outlook assigns the CategoryID, which is copied back into newCategory so
                        // that the table, the cache and the return value all use it.
                        outlookCategory =
                            _Application.Session.Categories.Add(newCategory.Name,
                                                                 newCategory.Color,
                                                                 newCategory.ShortcutKey);
                        newCategory.CategoryId = outlookCategory.CategoryID;
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(outlookCategory);

                        LogWriter.GetLogger().WriteInfo(string.Format("successfully added catgeroy {0}", newCategory));
                        _InstalledCategoriesByName.Add(newCategory.Name,
                                                      new InternalCategory(newCategory));
                        // Then we need to add this category to the data cahce
                        CacheManager.GetCacheManager().InsertNewCategory(newCategory);

                        // Create Seach Folder for this category somewhere in Outlook
                        if (newCategory.Importance <= 3)
                        {
                            // Only Importance 1 to 3 gets a saved search; this matches the
                            // threshold InstallSearchFolders applies.
                            InstallSearchFolder(newCategory.Name);
                        }

                        return newCategory.CategoryId;
                    }
                    LogWriter.GetLogger().WriteInfo(
                        string.Format(
                            "Category {0} already exists in Outlook adding to Inlook cache", newCategory));

                    // The category exists in Outlook but not in the table. Outlook's ID, name,
                    // colour and shortcut win over the caller's values; only Importance, which
                    // Outlook does not hold, comes from newCategory.
                    outlookCategory = null;
                    int catIndex = -1;
                    FindCategoryByName(newCategory.Name, out outlookCategory, out catIndex);
                    if (outlookCategory != null)
                    {
                        _InstalledCategoriesByName.Add(newCategory.Name,
                                                       new InternalCategory(outlookCategory.CategoryID,
                                                                            outlookCategory.Name,
                                                                            (int)outlookCategory.Color,
                                                                            (int)outlookCategory.ShortcutKey,
                                                                            newCategory.Importance));
                        newCategory.CategoryId = outlookCategory.CategoryID;
                        CacheManager.GetCacheManager().InsertNewCategory(newCategory);

                        // Create Seach Folder for this category somewhere in Outlook
                        if (newCategory.Importance <= 3)
                        {
                            InstallSearchFolder(newCategory.Name);
                        }

                        TorleRen.Utils.ComUtils.FinalReleaseComObject(outlookCategory);
                        return newCategory.CategoryId;
                    }
                }

                // Reached when the name is already installed: the stored ID is returned and
                // nothing is changed.
                return ((InternalCategory) _InstalledCategoriesByName[newCategory.Name]).CategoryId;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Rules that use the category are dropped from the table, and the table is persisted,
        /// before the Outlook category is removed; this happens only when Outlook still has the
        /// category. Items keep whatever categories they already carry. The table entry, the cache
        /// entry and any search folder are removed in every case. Any exception is logged and gives
        /// false.
        /// </summary>
        public bool DeleteCategory(InternalCategory categoryToRemove)
        {
            try
            {
                if (CheckIfCategoryExistsInOutlook(categoryToRemove.Name) != string.Empty)
                {
                    List<InternalRule> rulesLinkedToCategory = FindInternalRulesByCategory(categoryToRemove);
                    if (rulesLinkedToCategory.Count > 0)
                    {
                        // So we are forced to remove linked rules
                        foreach (InternalRule internalRule in rulesLinkedToCategory)
                        {
                            if (_InstalledRules.Contains(internalRule.GetDisplayName()))
                            {
                                _InstalledRules.Remove(internalRule.GetDisplayName());
                            }
                        }
                        _AddInManager.CacheManagerProp.UpdateRules(_InstalledRules);
                    }
                    // Remove category from Outlook
                    RemoveCategory(categoryToRemove.Name);
                }
                if (_InstalledCategoriesByName.Contains(categoryToRemove.Name))
                {
                    _InstalledCategoriesByName.Remove(categoryToRemove.Name);
                }
                CacheManager.GetCacheManager().DeleteCategory(categoryToRemove);

                Folder srchFolder = FindSearchFolder(categoryToRemove.Name);
                if (srchFolder != null)
                {
                    srchFolder.Delete();
                }

                LogWriter.GetLogger().WriteInfo(string.Format("successfully Deleted catgeroy {0}", categoryToRemove));

                return true;
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError(string.Format("Failed to Delete catgeroy {0}", categoryToRemove), ex);
                return false;
            }
        }

        /// <summary>
        /// Looks the category up by name. When found, Outlook's colour counts: a differing colour
        /// is copied into cat and written to the cache under cat.Name. Returns Outlook's
        /// CategoryID, or string.Empty when no category has that name. The Category found is
        /// released in finally.
        /// </summary>
        public string CheckIfCategoryExistsInOutlook(InternalCategory cat)
        {
            Category outlookCategory = null;
            int catIndex = -1;
            try
            {
                if (FindCategoryByName(cat.Name, out outlookCategory, out catIndex))
                {
                    if (cat.Color != outlookCategory.Color)
                    {
                        cat.Color = outlookCategory.Color;
                        CacheManager.GetCacheManager().UpdateCategory(cat.Name, cat);
                    }
                    return outlookCategory.CategoryID;
                }
                return string.Empty;
            }
            finally
            {
                if (outlookCategory != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(outlookCategory);
                }
            }
        }

        /// <summary>
        /// Name-only lookup with no side effects. Returns Outlook's CategoryID or string.Empty, and
        /// callers compare the result with string.Empty to decide whether the category exists.
        /// </summary>
        public string CheckIfCategoryExistsInOutlook(string catName)
        {
            Category outlookCategory = null;
            int catIndex = -1;
            try
            {
                if (FindCategoryByName(catName, out outlookCategory, out catIndex))
                {
                    return outlookCategory.CategoryID;
                }
                return string.Empty;
            }
            finally
            {
                if (outlookCategory != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(outlookCategory);
                }
            }
        }

        /// <summary>
        /// Removes the category at the 1-based position FindCategoryByName reports, which is where
        /// the match sits in the same Categories collection. Returns false without logging when no
        /// category has the name, and false with a logged error on failure.
        /// </summary>
        private bool RemoveCategory(string cName)
        {
            try
            {
                Category outlookCategory;
                int catIndex;

                if (FindCategoryByName(cName, out outlookCategory, out catIndex))
                {
                    _Application.Session.Categories.Remove(catIndex);
                    LogWriter.GetLogger().WriteInfo(string.Format("successfully removed catgeroy {0}", cName));
                    if (outlookCategory != null)
                    {
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(outlookCategory);
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError(string.Format("Failed to remove catgeroy {0}", cName), ex);
                return false;
            }
        }

        /// <summary>
        /// Linear scan that returns the first installed category whose CategoryId equals ID
        /// exactly, or null.
        /// </summary>
        private InternalCategory FindInternalCateogryByID(string ID)
        {
            foreach (DictionaryEntry dictionaryEntry in _InstalledCategoriesByName)
            {
                if (((InternalCategory)(dictionaryEntry.Value)).CategoryId.Equals(ID))
                {
                    return dictionaryEntry.Value as InternalCategory;
                }
            }

            return null;
        }

        /// <summary>
        /// Walks Outlook's categories, counting positions from 1 because index is incremented
        /// before the name test. Example: a match on the third category gives index 3, the value
        /// RemoveCategory passes to Categories.Remove. Non-matching categories are released as the
        /// loop passes them. The match is returned unreleased in cat, and the caller must release
        /// it. With no match, cat is null and index equals the number of categories. Names compare
        /// case-sensitively.
        /// </summary>
        public bool FindCategoryByName(string catName, out Category cat, out int index)
        {
            cat = null;
            index = 0;
            foreach (Category category in _Application.Session.Categories)
            {
                ++index;
                if (category.Name.Equals(catName))
                {
                    cat = category;
                    return true;
                }
                TorleRen.Utils.ComUtils.FinalReleaseComObject(category);
            }
            return false;
        }

        /// <summary>
        /// Same walk, matched by CategoryID and without a position. The returned Category belongs
        /// to the caller.
        /// </summary>
        private bool FindCategoryById(string catId, out Category cat)
        {
            cat = null;
            foreach (Category category in _Application.Session.Categories)
            {
                if (category.CategoryID.Equals(catId))
                {
                    cat = category;
                    return true;
                }
                TorleRen.Utils.ComUtils.FinalReleaseComObject(category);
            }
            return false;
        }

        public void InstallView()
        {
        }


        #endregion

        #region Rule Manager Methods

        /// <summary>
        /// Strips each rule's category from the items that carry it, then empties the rule table
        /// and persists it. The whole pass holds MainAppSyncObj, the lock
        /// BackwardUpdateRuleDefinition also takes, so the two never run at once. Mail rules are
        /// cleared in each store that is not a public-folder store, from its root folder down.
        /// Calendar rules are cleared only in the default calendar. A failing store is logged and
        /// the next store is tried.
        /// </summary>
        public bool DeleteAllRules(CloseFormHandler closePleaseWaitForm)
        {
            try
            {
                LogWriter.GetLogger().WriteInfo("Begin RulesManager DeleteAllRules");

                lock (AddInManager.MainAppSyncObj)
                {
                    Folder calendarFolder =
                        (Folder)AddInManager.Instance.GetAccountDefualtFolder(OlDefaultFolders.olFolderCalendar);

                    foreach (InternalRule rule in _InstalledRules.Values)
                    {
                        // Iterate stores to delete in other stores
                        for (int storeCounter = 1;
                             storeCounter <= _Application.Session.Stores.Count;
                             storeCounter++)
                        {
                            try
                            {
                                // Outlook's Stores collection is 1-based, so the counter runs from
                                // 1 to Count inclusive. Count is read again on each pass.
                                Store tmpStore = _Application.Session.Stores[storeCounter];
                                if (tmpStore.ExchangeStoreType != OlExchangeStoreType.olExchangePublicFolder &&
                                    rule.AnalysisType == AnalysisType.Email)
                                {
                                    ClearFolderItemsRules((Folder)tmpStore.GetRootFolder(), rule);
                                }
                                if (tmpStore != null)
                                {
                                    TorleRen.Utils.ComUtils.FinalReleaseComObject(tmpStore);
                                }
                            }
                            catch (Exception ex)
                            {
                                LogWriter.GetLogger().WriteError("RulesManager DeleteAllRules specifc store deletion failed", ex);
                            }
                        }

                        // Calendar rules skip the store loop and use the default calendar folder
                        // fetched once, before the rule loop.
                        if (rule.AnalysisType == AnalysisType.Calendar)
                        {
                            if (calendarFolder != null)
                            {
                                ClearFolderItemsRules(calendarFolder, rule);
                            }
                        }
                    }

                    if (calendarFolder != null)
                    {
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(calendarFolder);
                    }


                    // Rules are forgotten only after the clearing pass, so a failure before this
                    // point leaves the table and the cache unchanged and returns false.
                    _InstalledRules.Clear();
                    _AddInManager.CacheManagerProp.UpdateRules(_InstalledRules);
                }
                LogWriter.GetLogger().WriteInfo("End RulesManager DeleteAllRules");

                return true;
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("DeleteAllRules Failed", ex);
                return false;
            }
        }

        // For each folder search for items that are mail and contain a certian category
        // then set the item.Categories = string.Empty
        private void ClearFolderItemsRules(Folder tmpFolder, InternalRule rule)
        {
            Search search = null;

            try
            {
                // Destroy all data that has been matched by the rule in all folders
                string scope = "'" + tmpFolder.FolderPath + "'";

                // The scope is the folder path in single quotes. The DASL filter compares the
                // Keywords property, which holds an item's categories, with the category name.
                // true includes subfolders, and a new GUID gives each search its own tag.
                search = OutlookUtils.OutlookApplication.AdvancedSearch(scope,
                                                                        string.Format(
                                                                            "urn:schemas-microsoft-com:office:office#Keywords = '{0}'",
                                                                            rule.Category.Name),
                                                                        true,
                                                                        Guid.NewGuid().ToString());

                LogWriter.GetLogger().WriteInfo(
                    string.Format("searching folder {0} for category {1} result count {2}", tmpFolder.Name,
                                  rule.Category.Name, search.Results.Count.ToString()));

                // Inumerate restriction results
                if (search.Results.Count > 0)
                {
                    // Each matched mail, meeting or appointment loses all of its categories, not
                    // only the rule's one, and is saved. Other item types are left unchanged.
                    // Every result is released after it is handled.
                    foreach (object p in search.Results)
                    {
                        if (p is MailItem)
                        {
                            (p as MailItem).Categories = string.Empty;
                            (p as MailItem).Save();
                        }
                        else if (p is MeetingItem)
                        {
                            (p as MeetingItem).Categories = string.Empty;
                            (p as MeetingItem).Save();
                        }
                        else if (p is AppointmentItem)
                        {
                            (p as AppointmentItem).Categories = string.Empty;
                            (p as AppointmentItem).Save();
                        }
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(p);
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError(
                    string.Format("RulesManager Delete Rule {0} for folder {1} Failed", rule, tmpFolder.Name), ex);
            }
            finally
            {
                if (search != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(search);
                }
                // The folder passed in is released here as well, so the caller hands it over and
                // must not use it afterwards.
                if (tmpFolder != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(tmpFolder);
                }
            }
        }

        #endregion

        #region Update Rule methods

        /// <summary>
        /// Signature of the begin and end notifications that InternalUpdateRules raises.
        /// </summary>
        public delegate void OnUpdateRuleHandler();

        /// <summary>
        /// Raised on whichever thread runs InternalUpdateRules, before any definition is applied.
        /// </summary>
        public event OnUpdateRuleHandler OnBeginUpdateRuleEvent;
        /// <summary>
        /// Raised in InternalUpdateRules' finally block, even after a failure, just before the
        /// please-wait form is closed. When the backward pass runs on its own thread, it may still
        /// be running at that point.
        /// </summary>
        public event OnUpdateRuleHandler OnEndUpdateRuleEvent;

        /// <summary>
        /// Copies the definitions into a new list so the worker does not hold on to the caller's
        /// array, then runs InternalUpdateRules inline or on a background thread. A background
        /// thread does not keep the process alive, so unfinished work stops when the application
        /// exits. runInBackground also travels into DispatcherParams, where it decides whether the
        /// backward pass gets a thread of its own.
        /// </summary>
        public void UpdateRules(RuleDefinition[] rulesDetails,
                                CloseFormHandler closePleaseWaitForm,
                                bool runInBackground)
        {
            var tmpRuleList = new List<RuleDefinition>();
            foreach (RuleDefinition ruleDef in rulesDetails)
            {
                tmpRuleList.Add(ruleDef);
            }

            if (runInBackground)
            {
                var th = new Thread(InternalUpdateRules)
                             {
                                 IsBackground = true,
                                 Name = "UpdateRules Thread"
                             };
                th.Start(new DispatcherParams(tmpRuleList, runInBackground, closePleaseWaitForm));
            }
            else
            {
                InternalUpdateRules(new DispatcherParams(tmpRuleList, runInBackground, closePleaseWaitForm));
            }
        }

        /// <summary>
        /// Carries three arguments through Thread.Start, which accepts a single object.
        /// _RunBackwards holds UpdateRules' runInBackground flag.
        /// </summary>
        private class DispatcherParams
        {
            public List<RuleDefinition> _RuleDefs;
            public bool _RunBackwards;
            public CloseFormHandler _ClosePleaseWaitForm;

            public DispatcherParams(List<RuleDefinition> ruleDefs,
                                    bool runBackwards,
                                    CloseFormHandler closePleaseWaitForm)
            {
                _RuleDefs = ruleDefs;
                _RunBackwards = runBackwards;
                _ClosePleaseWaitForm = closePleaseWaitForm;
            }
        }

        /// <summary>
        /// Moves one key (a sender, a subject or a domain) into the rule for rulDef's category. It
        /// merges into an existing rule of the same category, analysis type and kind instead of
        /// adding a second one. Example: a sender sits in the High rule and the target Low already
        /// has a sender rule. The sender is removed from High and added to Low; Low is stored
        /// again, and High is stored again only if it still has senders. Changes stay in memory.
        /// </summary>
        private bool UpdateRuleDefinition(RuleDefinition rulDef)
        {
            try
            {
                LogWriter.GetLogger().WriteInfo("Begin RulesManager UpdateRuleDefinition");
                switch (rulDef.ApplyRuleTo)
                {
                    case RuleApplyTo.Sender:
                        InternalRule rule = FindInternalRuleByUser(rulDef.User, rulDef.AnalysisType);
                        if (rule != null)
                        {
                            InternalRule uCatRule = FindInternalRuleByCategory(
                                rulDef.Category, rulDef.AnalysisType, RuleApplyTo.Sender);
                            if (uCatRule != null)
                            {
                                // The sender already belongs to the target category's rule
                                // (compared through ToString), so nothing changes and true is
                                // returned.
                                if (uCatRule.ToString().Equals(rule.ToString()))
                                {
                                    return true;
                                }
                                // RemoveUserFromInternalRule drops an emptied rule from the table
                                // itself, so the old rule is stored again only while it still has
                                // senders.
                                if (RemoveUserFromInternalRule(rule, rulDef.User))
                                {
                                    AddUserToInternalRule(uCatRule, rulDef.User);
                                    AddRule(uCatRule);

                                    if (rule.FromRecipients.Count > 0)
                                    {
                                        AddRule(rule);
                                    }
                                }
                            }
                            else
                            {
                                if (RemoveUserFromInternalRule(rule, rulDef.User))
                                {
                                    if (rule.FromRecipients.Count > 0)
                                    {
                                        AddRule(rule);
                                    }

                                    // No rule exists yet for the target category, so a new one is
                                    // built from rulDef. If the category's colour is None, no rule
                                    // is built and the sender is left without one.
                                    if (rulDef.Category.Color != OlCategoryColor.olCategoryColorNone)
                                    {
                                        AddRule(rulDef);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The sender is in no rule yet. It joins the target category's rule if
                            // there is one; otherwise a rule is created, unless the colour is
                            // None.
                            InternalRule uCatRule = FindInternalRuleByCategory(
                                rulDef.Category, rulDef.AnalysisType, RuleApplyTo.Sender);
                            if (uCatRule != null)
                            {
                                AddUserToInternalRule(uCatRule, rulDef.User);
                                AddRule(uCatRule);
                            }
                            else if (rulDef.Category.Color != OlCategoryColor.olCategoryColorNone)
                            {
                                AddRule(rulDef);
                            }
                        }
                        break;

                    case RuleApplyTo.Subject:
                        // The same three cases for subjects, except that the already-there test
                        // compares display names instead of ToString.
                        InternalRule subRule = FindInternalRuleBySubject(rulDef.Subject, rulDef.AnalysisType);
                        if (subRule != null)
                        {
                            InternalRule sCatRule = FindInternalRuleByCategory(
                                rulDef.Category, rulDef.AnalysisType, RuleApplyTo.Subject);
                            if (sCatRule != null)
                            {
                                if (sCatRule.GetDisplayName().Equals(subRule.GetDisplayName()))
                                {
                                    return true;
                                }
                                if (RemoveSubjectFromInternalRule(subRule, rulDef.Subject))
                                {
                                    AddSubjectToInternalRule(sCatRule, rulDef.Subject);
                                    AddRule(sCatRule);

                                    if (subRule.Subjects.Count > 0)
                                    {
                                        AddRule(subRule);
                                    }
                                }
                            }
                            else
                            {
                                if (RemoveSubjectFromInternalRule(subRule, rulDef.Subject))
                                {
                                    if (subRule.Subjects.Count > 0)
                                    {
                                        AddRule(subRule);
                                    }
                                    if (rulDef.Category.Color != OlCategoryColor.olCategoryColorNone)
                                    {
                                        AddRule(rulDef);
                                    }
                                }
                            }
                        }
                        else
                        {
                            InternalRule sCatRule = FindInternalRuleByCategory(
                                rulDef.Category, rulDef.AnalysisType, RuleApplyTo.Subject);
                            if (sCatRule != null)
                            {
                                AddSubjectToInternalRule(sCatRule, rulDef.Subject);
                                AddRule(sCatRule);
                            }
                            else if (rulDef.Category.Color != OlCategoryColor.olCategoryColorNone)
                            {
                                AddRule(rulDef);
                            }
                        }
                        break;
                    case RuleApplyTo.Domain:
                        // The same three cases for domains, where the already-there test compares
                        // ToString as it does for senders.
                        InternalRule domainBaseRule = FindInternalRuleByDomain(rulDef.Domain, rulDef.AnalysisType);
                        if (domainBaseRule != null)
                        {
                            InternalRule domainCatRule = FindInternalRuleByCategory(
                                rulDef.Category, rulDef.AnalysisType, RuleApplyTo.Domain);
                            if (domainCatRule != null)
                            {
                                if (domainCatRule.ToString().Equals(domainBaseRule.ToString()))
                                {
                                    return true;
                                }
                                if (RemoveDomainFromInternalRule(domainBaseRule, rulDef.Domain))
                                {
                                    AddDomainToInternalRule(domainCatRule, rulDef.Domain);
                                    AddRule(domainCatRule);

                                    if (domainBaseRule.Domains.Count > 0)
                                    {
                                        AddRule(domainBaseRule);
                                    }
                                }
                            }
                            else
                            {
                                if (RemoveDomainFromInternalRule(domainBaseRule, rulDef.Domain))
                                {
                                    if (domainBaseRule.Domains.Count > 0)
                                    {
                                        AddRule(domainBaseRule);
                                    }

                                    if (rulDef.Category.Color != OlCategoryColor.olCategoryColorNone)
                                    {
                                        AddRule(rulDef);
                                    }
                                }
                            }
                        }
                        else
                        {
                            InternalRule dCatRule = FindInternalRuleByCategory(
                                rulDef.Category, rulDef.AnalysisType, RuleApplyTo.Domain);
                            if (dCatRule != null)
                            {
                                AddDomainToInternalRule(dCatRule, rulDef.Domain);
                                AddRule(dCatRule);
                            }
                            else if (rulDef.Category.Color != OlCategoryColor.olCategoryColorNone)
                            {
                                AddRule(rulDef);
                            }
                        }
                        break;
                }
                LogWriter.GetLogger().WriteInfo("End RulesManager UpdateRuleDefinition");
                return true;
            }
            catch (Exception)
            {
                // Any failure gives false, and InternalUpdateRules then leaves this definition out
                // of the backward pass. The exception object itself is not passed to the log.
                LogWriter.GetLogger().WriteError(string.Format("Failed to update Specific Rule Definition {0}", rulDef));
                return false;
            }
        }

        /// <summary>
        /// Adds the domain only if no existing entry equals it (ordinal, case-sensitive) and marks
        /// the rule modified. Returns whether the domain was added.
        /// </summary>
        private bool AddDomainToInternalRule(InternalRule domainRule, string domain)
        {
            bool foundDomain = false;
            foreach (string s in domainRule.Domains)
            {
                if (s.Equals(domain))
                {
                    foundDomain = true;
                }
            }

            if (!foundDomain)
            {
                domainRule.Domains.Add(domain);
                domainRule.HasModified = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes the domain if present. A rule left with no domains is removed from the table by
        /// display name, even when this call removed nothing; otherwise the rule is marked
        /// modified. Returns whether the domain was found.
        /// </summary>
        private bool RemoveDomainFromInternalRule(InternalRule domainRule, string domain)
        {
            bool foundDomain = false;
            foreach (string s in domainRule.Domains)
            {
                if (s.Equals(domain))
                {
                    foundDomain = true;
                }
            }

            if (foundDomain)
            {
                domainRule.Domains.Remove(domain);
            }

            if (domainRule.Domains.Count == 0)
            {
                _InstalledRules.Remove(domainRule.GetDisplayName());
            }
            else
            {
                domainRule.HasModified = true;
            }

            return foundDomain;
        }

        /// <summary>
        /// Returns the first domain rule of the analysis type that lists the domain, compared
        /// case-sensitively, and skips blank entries. Hashtable enumeration order is not defined,
        /// so the result is predictable only while each domain sits in one rule per analysis type.
        /// UpdateRuleDefinition keeps that by removing a domain from its old rule before adding it
        /// elsewhere.
        /// </summary>
        private InternalRule FindInternalRuleByDomain(string domain, AnalysisType analysisType)
        {
            foreach (DictionaryEntry dictionaryEntry in _InstalledRules)
            {
                var rule = (InternalRule)dictionaryEntry.Value;
                if (rule.AnalysisType == analysisType)
                {
                    if (rule.ApplyRuleTo == RuleApplyTo.Domain)
                    {
                        foreach (string dom in rule.Domains)
                        {
                            if (!string.IsNullOrEmpty(dom))
                            {
                                if (dom.Equals(domain))
                                {
                                    return rule;
                                }        
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Applies the definitions in list order, then writes the whole rule table to the cache
        /// once. An exception that escapes before that write leaves the in-memory edits
        /// unpersisted. Only definitions that succeed and set RunRuleBackward go to the backward
        /// pass. The end event and the close callback run in finally.
        /// </summary>
        private void InternalUpdateRules(object ruleParamsDetailsObj)
        {
            var ruleParams = (DispatcherParams)ruleParamsDetailsObj;
            var rulesToRunBackwards = new List<RuleDefinition>();
            try
            {
                if (OnBeginUpdateRuleEvent != null)
                {
                    OnBeginUpdateRuleEvent();
                }

                foreach (RuleDefinition ruleDef in ruleParams._RuleDefs)
                {
                    if (UpdateRuleDefinition(ruleDef))
                    {
                        if (ruleDef.RunRuleBackward)
                        {
                            rulesToRunBackwards.Add(ruleDef);
                        }
                    }
                }

                _AddInManager.CacheManagerProp.UpdateRules(_InstalledRules);

                if (rulesToRunBackwards.Count > 0)
                {
                    // Spawn a thread to start rule Change Backwards
                    // on the categorization of items
                    if (ruleParams._RunBackwards)
                    {
                        // On the background path the backward pass gets another background thread,
                        // so this method, together with the end event and the close callback,
                        // finishes without waiting for it.
                        var th = new Thread(BackwardUpdateRuleDefinitionDispatcher)
                                     {
                                         IsBackground = true,
                                         Name = "BackwardUpdateRuleDefinitionDispatcher Thread"
                                     };
                        th.Start(rulesToRunBackwards);
                    }
                    else
                    {
                        // Inline path: the backward pass finishes before the finally block runs.
                        BackwardUpdateRuleDefinitionDispatcher(rulesToRunBackwards);
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("Failed to update rules", ex);
            }
            finally
            {
                if (OnEndUpdateRuleEvent != null)
                {
                    OnEndUpdateRuleEvent();
                }

                if (ruleParams._ClosePleaseWaitForm != null)
                {
                    ruleParams._ClosePleaseWaitForm();
                }
            }
        }

        /// <summary>
        /// Computes one window for all definitions, from AnalyzeDurationInDays days before now to
        /// 30 days after now. Example: with 90 days configured, the window runs from 90 days back
        /// to 30 days ahead. Definitions are applied one at a time, and each takes the shared lock
        /// separately. Any exception, including one from the cast, is swallowed without logging.
        /// </summary>
        private void BackwardUpdateRuleDefinitionDispatcher(object ruleDefsObj)
        {
            try
            {
                var rulesToRunBackwards = (List<RuleDefinition>)ruleDefsObj;
                var startTime = DateTime.Now - TimeSpan.FromDays(GlobalSettings.AnalysisOptions.AnalyzeDurationInDays);
                var endTime = DateTime.Now + TimeSpan.FromDays(30);


                foreach (RuleDefinition ruleDef in rulesToRunBackwards)
                {
                    BackwardUpdateRuleDefinition(new BackwardRuleDefinition(ruleDef, startTime, endTime));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applies a rule definition to the existing items of the given time range.
        /// </summary>
        /// <param name="backwardRuleDefinition">BackwardRuleDefinition</param>
        private void BackwardUpdateRuleDefinition(object backwardRuleDefinition)
        {
            // The parameter is typed object to fit a thread-start signature. These casts run
            // before the try, so a wrong argument throws out of the method.
            var subRuleDef = ((BackwardRuleDefinition)backwardRuleDefinition).RuleDef;
            var startDate = ((BackwardRuleDefinition)backwardRuleDefinition).StartTime;
            var endDate = ((BackwardRuleDefinition)backwardRuleDefinition).EndTime;

            try
            {
                // Holds MainAppSyncObj for the whole pass over every folder, so DeleteAllRules and
                // any other holder of that lock waits until all items are done.
                lock (AddInManager.MainAppSyncObj)
                {
                    LogWriter.GetLogger().WriteInfo(string.Format("Begin RulesManager BackwardUpdateRuleDefinition - Rule Definitions {0}", subRuleDef));
                    // Calendar definitions branch on item type. AppointmentItem walks the private
                    // calendar folders; MeetingItem walks meeting requests in the inbox and the
                    // current folder. Any other or null ItemSubType changes nothing. Every other
                    // analysis type takes the mail path below.
                    if (subRuleDef.AnalysisType == AnalysisType.Calendar)
                    {
                        #region Calendar Analysis

                        // First we need to check if we are dealing with a Delegate Folder Items (Rpct Support)
                        // Whether this folder is a Delegate Folder or not we can then find the email address to what to look for
                        // We will need to do this to check if this item represents a receivedByEmailAddress

                        if (subRuleDef.ItemSubType != null && subRuleDef.ItemSubType == typeof(AppointmentItem))
                        {
                            // An empty set only logs a warning, and the loop below then has
                            // nothing to do.
                            if (AddInManager.Instance.FoldersManagerProp.PrivateCalendarFolders.Count == 0)
                            {
                                LogWriter.GetLogger().WriteWarning("Begin RulesManager BackwardUpdateRuleDefinition - NO PRIVATE Calendars - probably not connected to exchange");
                            }
                            // Update only private calendars
                            foreach (object calFolderObj in AddInManager.Instance.FoldersManagerProp.PrivateCalendarFolders.Values)
                            {
                                var inCalFolder = (InternalFolder)calFolderObj;
                                // The Outlook folder is opened only to pass to FillRpctDetails.
                                // The items come from RetrieveSpecificFolderAppointmentItems,
                                // which receives the definition and the window.
                                var tmpCalOutlookFolder =
                                    (Folder)
                                    (OutlookUtils.OutlookApplication.Session.GetFolderFromID(inCalFolder.EntryID,
                                                                                             inCalFolder.StoreId));
                                List<InternalAppointmentItem> calItems =
                                    AddInManager.Instance.CalendarManagerProp.RetrieveSpecificFolderAppointmentItems(inCalFolder.EntryID, inCalFolder.StoreId, startDate, endDate, false, subRuleDef, false);
                                if (calItems != null && calItems.Count > 0)
                                {
                                    // Appointments whose busy status is free are skipped.
                                    foreach (InternalAppointmentItem internalAppointmentItem in calItems)
                                    {
                                        // Check if it is not out of office no need
                                        if (internalAppointmentItem.BusyStatus != OlBusyStatus.olFree)
                                        {
                                            try
                                            {
                                                var appt = (AppointmentItem) _Application.Session.GetItemFromID(internalAppointmentItem.EntryId, internalAppointmentItem.ParentFolderStoreId);
                                                if (appt != null)
                                                {
                                                    try
                                                    {
                                                        // The organizer string is passed as both the address
                                                        // and the name. Only the first recipient returned is
                                                        // used below, and an empty list leaves the
                                                        // appointment untouched.
                                                        List<InternalRecipient> apptSendFromFolders =
                                                            AddInManager.Instance.CalendarManagerProp.
                                                                FillRpctDetails(
                                                                    tmpCalOutlookFolder,
                                                                    internalAppointmentItem.ParentFolderStoreId,
                                                                    appt.EntryID,
                                                                    appt.Organizer,
                                                                    false,
                                                                    1,
                                                                    OlItemType.olAppointmentItem,
                                                                    false,
                                                                    appt.Organizer);

                                                        if (apptSendFromFolders.Count > 0)
                                                        {
                                                            if (subRuleDef.ApplyRuleTo == RuleApplyTo.Domain)
                                                            {
                                                                string domain =
                                                                    OutlookUtils.ParseDomain(
                                                                        apptSendFromFolders.First().Address);

                                                                InternalRule internalRuleDomain =
                                                                    FindInternalRuleByDomain(domain,
                                                                                             AnalysisType.Calendar);

                                                                // A more important domain rule (smaller Importance)
                                                                // for this organizer's domain wins. Example: an
                                                                // existing rule at 1 and a definition at 3 skip the
                                                                // item, while equal values let the definition apply.
                                                                // continue still runs the finally, so the
                                                                // appointment is released.
                                                                if (internalRuleDomain != null)
                                                                {
                                                                    if (
                                                                        internalRuleDomain.Category.Importance <
                                                                        subRuleDef.Category.Importance)
                                                                    {
                                                                        // Do Nothing the Domain rule has greater or equal than the current rule
                                                                        continue;
                                                                    }
                                                                }

                                                                // Domains are compared case-insensitively, e.g.
                                                                // "Example.com" matches "example.com". When they
                                                                // differ, the item is left as it is.
                                                                if (domain.ToLower().Equals(
                                                                    subRuleDef.Domain.ToLower()))
                                                                {
                                                                    // If the colour is None, all categories are cleared;
                                                                    // otherwise the appointment gets this one category
                                                                    // in place of any it had.
                                                                    if (subRuleDef.Category.Color !=
                                                                        OlCategoryColor.olCategoryColorNone)
                                                                    {
                                                                        appt.Categories = subRuleDef.Category.Name;
                                                                    }
                                                                    else
                                                                    {
                                                                        appt.Categories = string.Empty;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    continue;
                                                                }
                                                            }
                                                            else if (subRuleDef.ApplyRuleTo == RuleApplyTo.Sender)
                                                            {
                                                                // The sender branch makes no address comparison of
                                                                // its own. It relies on the item list above, and it
                                                                // yields only to a more important sender rule for
                                                                // the organizer.
                                                                InternalRule intRuleUser =
                                                                    FindInternalRuleByUser(
                                                                        apptSendFromFolders.First().Address,
                                                                        AnalysisType.Calendar);

                                                                if (intRuleUser != null)
                                                                {
                                                                    if (intRuleUser.Category.Importance <
                                                                        subRuleDef.Category.Importance)
                                                                    {
                                                                        // Do Nothing the User rule has greater or equal than the current rule
                                                                        continue;
                                                                    }
                                                                }
                                                                if (subRuleDef.Category.Color !=
                                                                    OlCategoryColor.olCategoryColorNone)
                                                                {
                                                                    appt.Categories = subRuleDef.Category.Name;
                                                                }
                                                                else
                                                                {
                                                                    appt.Categories = string.Empty;
                                                                }
                                                            }

                                                            // Only an item the rule matched gets here: it is saved
                                                            // and the cache is told its category.
                                                            appt.Save();
                                                            AddInManager.Instance.CacheManagerProp.
                                                                UpdateCategoryForMailItem(subRuleDef.Category.CategoryId,
                                                                                          internalAppointmentItem.EntryId);
                                                        }
                                                    }
                                                    finally
                                                    {
                                                        TorleRen.Utils.ComUtils.FinalReleaseComObject(appt);
                                                    }
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                LogWriter.GetLogger().WriteError(
                                                    string.Format(
                                                        "Failed to update category for item {0}", internalAppointmentItem), e);
                                            }
                                        }
                                    }
                                }

                                if (tmpCalOutlookFolder != null)
                                {
                                    TorleRen.Utils.ComUtils.FinalReleaseComObject(tmpCalOutlookFolder);
                                }
                            }
                        }
                        else if (subRuleDef.ItemSubType != null && subRuleDef.ItemSubType == typeof(MeetingItem))
                        {
                            // Now we are going to select a list of folders, 1 which is the Selected folder if
                            // it is not the Outlook Inbox defaul folder and plus the outlook inbox folder.
                            // This is for meeting requests placed in the inbox, and in the current user folder that is not the deafult folder

                            var foldersToCheck = new List<InternalFolder>();

                            // Builds at most two folders: the explorer's current folder when it is
                            // not the default inbox, then the default inbox, so the inbox is never
                            // searched twice. Example: with the inbox selected, only one folder is
                            // searched.
                            if (OutlookUtils.OutlookApplication.ActiveExplorer().CurrentFolder.EntryID !=
                                ((AddInManager.Instance.GetAccountDefualtFolder(
                                    OlDefaultFolders.olFolderInbox)) as Folder).EntryID)
                            {
                                foldersToCheck.Add(
                                    new InternalFolder(
                                        (OutlookUtils.OutlookApplication.ActiveExplorer().CurrentFolder) as Folder, false));
                            }

                            foldersToCheck.Add(
                                new InternalFolder(
                                    (AddInManager.Instance.GetAccountDefualtFolder(
                                    OlDefaultFolders.olFolderInbox)) as Folder, false));

                            foreach (object folder in foldersToCheck)
                            {
                                Folder tmpOutlookFolder = null;
                                try
                                {
                                    tmpOutlookFolder =
                                        _Application.Session.GetFolderFromID(((InternalFolder)folder).EntryID, ((InternalFolder)folder).StoreId) as Folder;
                                    // Here we need to retreive all meeting request using .Net then easily we can find each item's sender address
                                    object[,] items = AddInManager.Instance.MailManagerProp.RetrieveMailRawData(tmpOutlookFolder, startDate,
                                                                                                              endDate, subRuleDef);
                                    // RetrieveMailRawData returns rows with the entry ID in column
                                    // 0 and the message class in column 4. Only rows whose class
                                    // is exactly a meeting request are opened.
                                    if (items != null)
                                    {
                                        for (int i = 0; i < items.GetLength(0); i++)
                                        {
                                            try
                                            {
                                                string messageClass = items[i, 4].ToString();
                                                if (messageClass != "IPM.Schedule.Meeting.Request")
                                                {
                                                    continue;
                                                }
                                                var meetingItem =
                                                    _Application.Session.GetItemFromID(
                                                        items[i, 0].ToString(),
                                                        ((InternalFolder)folder).StoreId) as MeetingItem;

                                                // The sender is resolved through FillRpctDetails as
                                                // a mail item, and the first recipient's address
                                                // drives the rule checks below.
                                                List<InternalRecipient> recips =
                                                    AddInManager.Instance.CalendarManagerProp.FillRpctDetails(
                                                        tmpOutlookFolder,
                                                        tmpOutlookFolder.StoreID,
                                                        meetingItem.EntryID,
                                                        meetingItem.SenderEmailAddress,
                                                        false,
                                                        1,
                                                        OlItemType.olMailItem,
                                                        false,
                                                        meetingItem.SenderName);

                                                if (meetingItem != null)
                                                {
                                                    try
                                                    {
                                                        // Same precedence as the appointment path: an
                                                        // existing, more important rule for this sender's
                                                        // domain or address skips the item. continue still
                                                        // releases the meeting through finally.
                                                        if (subRuleDef.ApplyRuleTo == RuleApplyTo.Domain)
                                                        {
                                                            string domain = OutlookUtils.ParseDomain(recips.First().Address);

                                                            InternalRule internalRuleDomain = FindInternalRuleByDomain(domain, AnalysisType.Calendar);

                                                            if (internalRuleDomain != null)
                                                            {
                                                                if (internalRuleDomain.Category.Importance < subRuleDef.Category.Importance)
                                                                {
                                                                    // Do Nothing the Domain rule has greater or equal than the current rule
                                                                    continue;
                                                                }
                                                            }

                                                            if (domain.ToLower().Equals(subRuleDef.Domain.ToLower()))
                                                            {
                                                                if (subRuleDef.Category.Color !=
                                                                    OlCategoryColor.olCategoryColorNone)
                                                                {
                                                                    meetingItem.Categories = subRuleDef.Category.Name;
                                                                }
                                                                else
                                                                {
                                                                    meetingItem.Categories = string.Empty;
                                                                }
                                                            }
                                                        }
                                                        else if (subRuleDef.ApplyRuleTo == RuleApplyTo.Sender)
                                                        {
                                                            InternalRule intRuleUser =
                                                                FindInternalRuleByUser(recips.First().Address,
                                                                                       AnalysisType.Calendar);

                                                            if (intRuleUser != null)
                                                            {
                                                                if (intRuleUser.Category.Importance <
                                                                    subRuleDef.Category.Importance)
                                                                {
                                                                    // Do Nothing the User rule has greater or equal than the current rule
                                                                    continue;
                                                                }
                                                            }
                                                            if (subRuleDef.Category.Color !=
                                                                OlCategoryColor.olCategoryColorNone)
                                                            {
                                                                meetingItem.Categories = subRuleDef.Category.Name;
                                                            }
                                                            else
                                                            {
                                                                meetingItem.Categories = string.Empty;
                                                            }
                                                        }

                                                        // Saves the meeting and records the category against
                                                        // the row's entry ID from column 0.
                                                        meetingItem.Save();
                                                        AddInManager.Instance.CacheManagerProp.UpdateCategoryForMailItem(subRuleDef.Category.CategoryId,
                                                                                                                          items[i, 0].ToString());
                                                    }
                                                    finally
                                                    {
                                                        TorleRen.Utils.ComUtils.FinalReleaseComObject(meetingItem);
                                                    }
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                // Errors are caught per row, so one bad item does
                                                // not stop the rest of the folder.
                                                LogWriter.GetLogger().WriteError(
                                                    string.Format(
                                                        "Failed to update category for item {0}", items[i, 0].ToString()),
                                                    e);
                                            }
                                        }
                                    }
                                }

                                finally
                                {
                                    if (tmpOutlookFolder != null)
                                    {
                                        TorleRen.Utils.ComUtils.FinalReleaseComObject(tmpOutlookFolder);
                                    }
                                }
                            }
                        }

                        #endregion
                    }
                    else
                    {
                        #region Email Analysis

                        // Mail definitions use the same current-folder-plus-inbox list as meeting
                        // requests.
                        var foldersToCheck = new List<InternalFolder>();

                        if (OutlookUtils.OutlookApplication.ActiveExplorer().CurrentFolder.EntryID !=
                            ((AddInManager.Instance.GetAccountDefualtFolder(
                                OlDefaultFolders.olFolderInbox)) as Folder).EntryID)
                        {
                            foldersToCheck.Add(
                                new InternalFolder(
                                    (OutlookUtils.OutlookApplication.ActiveExplorer().CurrentFolder) as Folder, false));
                        }

                        foldersToCheck.Add(
                            new InternalFolder(
                                (AddInManager.Instance.GetAccountDefualtFolder(
                                OlDefaultFolders.olFolderInbox)) as Folder, false));

                        foreach (object folder in foldersToCheck)
                        {
                            Folder tmpOutlookFolder = null;
                            try
                            {
                                tmpOutlookFolder =
                                    _Application.Session.GetFolderFromID(((InternalFolder)folder).EntryID, ((InternalFolder)folder).StoreId) as Folder;
                                // Items arrive as InternalEMailItem records for the window and
                                // definition. Each one is reopened through the session only after
                                // its class passes the filter below.
                                List<InternalEMailItem> inMails = AddInManager.Instance.MailManagerProp.
                                    RetrieveSpecificFolderMailItems(((InternalFolder)folder).EntryID, ((InternalFolder)folder).StoreId, startDate, endDate, subRuleDef, false);
                                if (inMails != null)
                                {

                                    foreach (InternalEMailItem inEMail in inMails)
                                    {
                                        try
                                        {
                                            // Only messages whose class is exactly IPM.Note are
                                            // changed; items of any other class in the folder are
                                            // skipped.
                                            if (inEMail.MessageClass != "IPM.Note")
                                            {
                                                continue;
                                            }
                                            var mail =
                                                (MailItem) _Application.Session.GetItemFromID(inEMail.EntryId, inEMail.ParentFolderStoreId);
                                            if (mail != null)
                                            {
                                                try
                                                {
                                                    List<InternalRecipient> mailSendFromFolders =
                                                        AddInManager.Instance.CalendarManagerProp.FillRpctDetails(
                                                            tmpOutlookFolder,
                                                            tmpOutlookFolder.StoreID,
                                                            mail.EntryID,
                                                            mail.SenderEmailAddress,
                                                            false,
                                                            1,
                                                            OlItemType.olMailItem,
                                                            false,
                                                            mail.SenderName);

                                                    if (subRuleDef.ApplyRuleTo == RuleApplyTo.Domain)
                                                    {


                                                        // Only the first recipient from FillRpctDetails is
                                                        // used. An empty list makes First() throw, which is
                                                        // caught and logged for this item.
                                                        string domain = OutlookUtils.ParseDomain(mailSendFromFolders.First().Address);
                                                        InternalRule internalRuleDomain = FindInternalRuleByDomain(domain, AnalysisType.Email);

                                                        // An existing domain rule whose Importance is
                                                        // smaller than the definition's leaves the item as
                                                        // it is.
                                                        if (internalRuleDomain != null)
                                                        {
                                                            if (
                                                                internalRuleDomain.Category.Importance <
                                                                subRuleDef.Category.Importance)
                                                            {
                                                                // Do Nothing the Domain rule has greater or equal than the current rule
                                                                continue;
                                                            }
                                                        }

                                                        if (domain.ToLower().Equals(subRuleDef.Domain.ToLower()))
                                                        {
                                                            if (subRuleDef.Category.Color !=
                                                                OlCategoryColor.olCategoryColorNone)
                                                            {
                                                                mail.Categories = subRuleDef.Category.Name;
                                                            }
                                                            else
                                                            {
                                                                mail.Categories = string.Empty;
                                                            }
                                                        }
                                                    }
                                                    else if (subRuleDef.ApplyRuleTo == RuleApplyTo.Sender)
                                                    {
                                                        InternalRule intRuleUser =
                                                            FindInternalRuleByUser(mailSendFromFolders.First().Address,
                                                                                   AnalysisType.Email);

                                                        if (intRuleUser != null)
                                                        {
                                                            if (intRuleUser.Category.Importance <
                                                                subRuleDef.Category.Importance)
                                                            {
                                                                // Do Nothing the User rule has greater or equal than the current rule
                                                                continue;
                                                            }
                                                        }
                                                        if (subRuleDef.Category.Color !=
                                                            OlCategoryColor.olCategoryColorNone)
                                                        {
                                                            mail.Categories = subRuleDef.Category.Name;
                                                        }
                                                        else
                                                        {
                                                            mail.Categories = string.Empty;
                                                        }
                                                    }

                                                    mail.Save();
                                                    // User rules record the category against the item's
                                                    // entry ID. Domain rules pass the domain string in
                                                    // that argument instead, which is how the domain reports read it (they join MailItemId on the domain).
                                                    if (subRuleDef.ApplyRuleTo == RuleApplyTo.Sender)
                                                    {
                                                        AddInManager.Instance.CacheManagerProp.
                                                            UpdateCategoryForMailItem(subRuleDef.Category.CategoryId,
                                                                                      inEMail.EntryId);
                                                    }
                                                    else
                                                    {
                                                        AddInManager.Instance.CacheManagerProp.
                                                            UpdateCategoryForMailItem(subRuleDef.Category.CategoryId,
                                                                                      subRuleDef.Domain);
                                                    }
                                                }
                                                finally
                                                {
                                                    // Released in finally, which also runs when continue
                                                    // leaves the loop body above.
                                                    TorleRen.Utils.ComUtils.FinalReleaseComObject(mail);
                                                }
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            LogWriter.GetLogger().WriteError(
                                                string.Format(
                                                    "Failed to update category for item {0}", inEMail), e);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A folder-level failure is logged, and the next folder in the
                                // list is still processed.
                                LogWriter.GetLogger().WriteError("Failed to update category", ex);
                            }
                            finally
                            {
                                if (tmpOutlookFolder != null)
                                {
                                    TorleRen.Utils.ComUtils.FinalReleaseComObject(tmpOutlookFolder);
                                }
                            }
                        }

                        #endregion
                    }
                    LogWriter.GetLogger().WriteInfo(string.Format("End RulesManager BackwardUpdateRuleDefinition - Rule Definitions {0}", subRuleDef));
                }
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("RulesManager BackwardUpdateRuleDefinition Failed", ex);
            }
        }


        /// <summary>
        /// Builds one definition per non-empty ID that can be resolved, in input order; IDs that
        /// resolve nowhere are dropped. Each definition reports the sender's current rule category
        /// and kind. A sender with no rule of this analysis type gets NO_SELECTION_CATEGORY with
        /// kind Sender.
        /// </summary>
        public List<RuleDefinition> GetRulesForUsers(string[] users,
                                                     AnalysisType analysis)
        {
            var rulDefs = new List<RuleDefinition>();
            foreach (string recip in users)
            {
                if (!string.IsNullOrEmpty(recip))
                {
                    InternalRecipient rec = null;
                    // Resolution order: the cache by ID, then the JSON held in
                    // CachedRecipients.RecipientsById, then Outlook's GetRecipientFromID. The
                    // first source that yields a recipient wins.
                    rec = CacheManager.GetCacheManager().GetRecipient(recip, string.Empty);
                    if (rec == null)
                    {
                        if (CachedRecipients.RecipientsById.Contains(recip))
                        {
                            rec =
                                JsonConvert.DeserializeObject<InternalRecipient>(
                                    CachedRecipients.RecipientsById[recip].ToString());
                        }
                    }

                    if (rec == null)
                    {
                        var tmpRecipient =
                            OutlookUtils.OutlookApplication.Session.GetRecipientFromID(recip);
                        if (tmpRecipient != null)
                        {
                            // The Outlook recipient is wrapped in an InternalRecipient and then
                            // released; the definition keeps the InternalRecipient.
                            rec = new InternalRecipient(tmpRecipient, false);
                        }
                        if (tmpRecipient != null)
                        {
                            TorleRen.Utils.ComUtils.FinalReleaseComObject(tmpRecipient);
                        }
                    }

                    if (rec != null)
                    {

                        InternalRule belongToRule = FindInternalRuleByUser(rec, analysis);
                        if (belongToRule != null)
                        {
                            if (belongToRule.AnalysisType == analysis)
                            {
                                rulDefs.Add(new RuleDefinition(belongToRule.AnalysisType,
                                    rec,
                                    belongToRule.Category,
                                    belongToRule.ApplyRuleTo,
                                    string.Empty));
                            }
                            else
                            {
                                rulDefs.Add(new RuleDefinition(analysis,
                                    rec,
                                    InternalCategory.NO_SELECTION_CATEGORY,
                                    RuleApplyTo.Sender,
                                    string.Empty));
                            }
                        }
                        else
                        {
                            rulDefs.Add(new RuleDefinition(analysis,
                                rec,
                                InternalCategory.NO_SELECTION_CATEGORY,
                                RuleApplyTo.Sender,
                                string.Empty));
                        }
                    }
                }
            }
            return rulDefs;
        }

        /// <summary>
        /// One definition per non-empty domain, carrying the domain and no recipient. It takes the
        /// domain's rule category and kind when a rule exists for this analysis type; otherwise
        /// NO_SELECTION_CATEGORY with kind Domain.
        /// </summary>
        public List<RuleDefinition> GetRulesForDomains(string[] Domains,
                                                       AnalysisType analysis)
        {
            var rulDefs = new List<RuleDefinition>();
            foreach (string domain in Domains)
            {
                if (!string.IsNullOrEmpty(domain))
                {

                    InternalRule belongToRule = FindInternalRuleByDomain(domain, analysis);
                    if (belongToRule != null)
                    {
                        if (belongToRule.AnalysisType == analysis)
                        {
                            rulDefs.Add(new RuleDefinition(belongToRule.AnalysisType, 
                                // On For Users use the other GetRulesForUsers constructor
                                null,
                               belongToRule.Category,
                               belongToRule.ApplyRuleTo,
                               string.Empty,
                                domain));
                        }
                        else
                        {
                            rulDefs.Add(new RuleDefinition(analysis,
                                null,
                                InternalCategory.NO_SELECTION_CATEGORY,
                                RuleApplyTo.Domain,
                                string.Empty,
                                domain));
                        }
                    }
                    else
                    {
                        rulDefs.Add(new RuleDefinition(analysis,
                            null,
                            InternalCategory.NO_SELECTION_CATEGORY,
                            RuleApplyTo.Domain,
                            string.Empty,
                            domain));
                    }
                }
            }
            return rulDefs;
        }

        /// <summary>
        /// Same shape for subjects: an exact-match subject rule supplies the category and kind,
        /// otherwise NO_SELECTION_CATEGORY with kind Subject. Empty subjects are skipped.
        /// </summary>
        public List<RuleDefinition> GetRulesForSubjects(List<string> subjects,
                                                        AnalysisType analysis)
        {
            var rulDefs = new List<RuleDefinition>();
            foreach (string subject in subjects)
            {
                if (!string.IsNullOrEmpty(subject))
                {
                    InternalRule belongToRule = FindInternalRuleBySubject(subject, analysis);
                    if (belongToRule != null)
                    {
                        rulDefs.Add(new RuleDefinition(belongToRule.AnalysisType,
                           null,
                           belongToRule.Category,
                           belongToRule.ApplyRuleTo,
                           subject));
                    }
                    else
                    {
                        rulDefs.Add(new RuleDefinition(analysis,
                            null,
                            InternalCategory.NO_SELECTION_CATEGORY,
                            RuleApplyTo.Subject,
                            subject));
                    }
                }
            }
            return rulDefs;
        }

        public bool VerifyRules(out List<InternalRule> missingRules)
        {
            missingRules = new List<InternalRule>();
            return true;

        }

        /// <summary>
        /// Wraps the definition in a new InternalRule and stores it through AddRule.
        /// </summary>
        private bool AddRule(RuleDefinition ruleDef)
        {
            return AddRule(new InternalRule(ruleDef));
        }

        /// <summary>
        /// Stores the rule under its display name, replacing any rule already there, then pushes
        /// the category's Importance to each sender in the rule for its analysis type. When the
        /// cache cannot update a recipient, the importance is set on the recipient object (mail or
        /// calendar) and the recipient is inserted into the cache. The rule table is not persisted
        /// here. An exception gives false, possibly after the table entry has changed.
        /// </summary>
        public bool AddRule(InternalRule rule)
        {
            LogWriter.GetLogger().WriteInfo("Begin RulesManager AddRule");
            try
            {
                if (_InstalledRules.Contains(rule.GetDisplayName()))
                {
                    _InstalledRules.Remove(rule.GetDisplayName());
                }
                _InstalledRules.Add(rule.GetDisplayName(), rule);
                foreach (InternalRecipient recip in rule.FromRecipients)
                {
                    if (!_AddInManager.CacheManagerProp.UpdateRecipientImportance(rule.AnalysisType, recip.Address,
                                                                                 rule.Category.Importance))
                    {
                        if (rule.AnalysisType == AnalysisType.Email)
                        {
                            recip.MailImportance = rule.Category.Importance;
                        }
                        else if (rule.AnalysisType == AnalysisType.Calendar)
                        {
                            recip.CalendarImportance = rule.Category.Importance;
                        }

                        _AddInManager.CacheManagerProp.InsertCachedRecipient(recip);
                    }
                }
                LogWriter.GetLogger().WriteInfo(string.Format("Save Rule succeeded for Rule {0}", rule));
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("Failed AddRule During Save", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the sender whose Address equals recip's exactly (the last one if several match)
        /// and removes that object. An emptied rule leaves the table; otherwise it is marked
        /// modified. Returns whether a sender was removed, and a sender not in the rule changes
        /// nothing.
        /// </summary>
        private bool RemoveUserFromInternalRule(InternalRule r, InternalRecipient recip)
        {
            InternalRecipient tmpRecip = null;
            foreach (InternalRecipient recipient in r.FromRecipients)
            {
                if (recipient.Address.Equals(recip.Address))
                {
                    tmpRecip = recipient;
                }
            }

            if (tmpRecip != null)
            {
                r.FromRecipients.Remove(tmpRecip);

                if (r.FromRecipients.Count == 0)
                {
                    _InstalledRules.Remove(r.GetDisplayName());
                    // The removed sender was the rule's last one; its importance goes back to none.
                    _AddInManager.CacheManagerProp.UpdateRecipientImportance(r.AnalysisType, tmpRecip.Address,999);
                }
                else
                {
                    r.HasModified = true;
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds recip only when no sender in the rule has the same Address (case-sensitive), and
        /// marks the rule modified. Returns whether recip was added.
        /// </summary>
        private bool AddUserToInternalRule(InternalRule r, InternalRecipient recip)
        {
            InternalRecipient tmpRecip = null;
            foreach (InternalRecipient recipient in r.FromRecipients)
            {
                if (recipient.Address.Equals(recip.Address))
                {
                    tmpRecip = recipient;
                }
            }

            if (tmpRecip == null)
            {
                r.FromRecipients.Add(recip);
                r.HasModified = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds the subject when no identical entry exists and marks the rule modified. Returns
        /// whether the subject was added.
        /// </summary>
        private bool AddSubjectToInternalRule(InternalRule catRule, string subjectToFind)
        {
            bool foundSubject = false;
            foreach (string s in catRule.Subjects)
            {
                if (s.Equals(subjectToFind))
                {
                    foundSubject = true;
                }
            }

            if (!foundSubject)
            {
                catRule.Subjects.Add(subjectToFind);
                catRule.HasModified = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes one occurrence of the subject if present. A rule with no subjects left is
        /// removed from the table even if nothing was removed here; otherwise it is marked
        /// modified. Returns whether the subject was found.
        /// </summary>
        private bool RemoveSubjectFromInternalRule(InternalRule subjRule, string subjectToFind)
        {
            bool foundSubject = false;
            foreach (string s in subjRule.Subjects)
            {
                if (s.Equals(subjectToFind))
                {
                    foundSubject = true;
                }
            }

            if (foundSubject)
            {
                subjRule.Subjects.Remove(subjectToFind);
            }

            if (subjRule.Subjects.Count == 0)
            {
                _InstalledRules.Remove(subjRule.GetDisplayName());
            }
            else
            {
                subjRule.HasModified = true;
            }

            return foundSubject;
        }

        /// <summary>
        /// Renames the category object of every rule that uses the old name, across all analysis
        /// types and kinds. Rules are edited in place; their table keys and the cached rule table
        /// are not touched here. A failure on one rule is logged, and the remaining rules are still
        /// renamed.
        /// </summary>
        private void UpdateNewCategoryNameForExistingRules(string oldCategoryName, string newCategoryName)
        {
            List<InternalRule> categoryRules = FindInternalRulesByCategory(oldCategoryName);
            if (categoryRules.Count > 0)
            {
                foreach (InternalRule rule in categoryRules)
                {
                    try
                    {
                        // This is for certian that it will refer to the new category name
                        rule.Category.Name = newCategoryName;
                    }
                    catch (Exception ex)
                    {
                        LogWriter.GetLogger().WriteError(
                            string.Format("Failed to Update Existing Rule with new catgeroy name{0}",
                                          newCategoryName), ex);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first rule of the analysis type that lists a sender with exactly this
        /// address, or null. Rules of every kind are searched, not only sender rules. The
        /// comparison is case-sensitive, so an address differing only in case finds no rule.
        /// </summary>
        public InternalRule FindInternalRuleByUser(string recipAddress, AnalysisType analysisType)
        {
            foreach (DictionaryEntry dictionaryEntry in _InstalledRules)
            {
                var rule = (InternalRule)dictionaryEntry.Value;

                if (rule.AnalysisType == analysisType)
                {
                    foreach (InternalRecipient recipient in rule.FromRecipients)
                    {
                        if (recipient.Address.Equals(recipAddress))
                        {
                            return rule;
                        }
                    }
                }

            }

            return null;
        }

        private InternalRule FindInternalRuleByUser(InternalRecipient recip, AnalysisType analysisType)
        {
            return FindInternalRuleByUser(recip.Address, analysisType);
        }

        /// <summary>
        /// Returns every rule whose category name matches, whatever its analysis type or kind.
        /// DeleteCategory uses it to find the rules it must drop.
        /// </summary>
        public List<InternalRule> FindInternalRulesByCategory(InternalCategory cat)
        {
            return FindInternalRulesByCategory(cat.Name);
        }

        private List<InternalRule> FindInternalRulesByCategory(string catName)
        {
            var categoryRules = new List<InternalRule>();
            foreach (DictionaryEntry dictionaryEntry in _InstalledRules)
            {
                var rule = (InternalRule)dictionaryEntry.Value;
                if (rule.Category.Name.Equals(catName))
                {
                    categoryRules.Add(rule);
                }
            }

            return categoryRules;
        }

        /// <summary>
        /// Returns the first rule with this category name, analysis type and kind.
        /// UpdateRuleDefinition merges keys into that rule rather than adding a second rule for the
        /// same combination.
        /// </summary>
        private InternalRule FindInternalRuleByCategory(InternalCategory cat, AnalysisType analysisType, RuleApplyTo applyTo)
        {
            foreach (DictionaryEntry dictionaryEntry in _InstalledRules)
            {
                var rule = (InternalRule)dictionaryEntry.Value;
                if (rule.AnalysisType == analysisType)
                {
                    if (rule.Category.Name.Equals(cat.Name) && rule.ApplyRuleTo == applyTo)
                    {
                        return rule;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Matches the subject exactly, case-sensitively, against the subjects of subject rules of
        /// the analysis type, skipping blank entries.
        /// </summary>
        private InternalRule FindInternalRuleBySubject(string subject, AnalysisType analysisType)
        {
            foreach (DictionaryEntry dictionaryEntry in _InstalledRules)
            {
                var rule = (InternalRule)dictionaryEntry.Value;

                if (rule.AnalysisType == analysisType)
                {
                    if (rule.ApplyRuleTo == RuleApplyTo.Subject)
                    {
                        foreach (string heystack in rule.Subjects)
                        {
                            if (!string.IsNullOrEmpty(heystack))
                            {
                                if (heystack.Equals(subject))
                                {
                                    return rule;
                                } 
                            }
                        }
                    }
                }
            }
            return null;
        }

        #endregion

        #region Retreive Count

        /// <summary>
        /// Counts items per category for sender rules of the requested analysis type. For each
        /// sender, GetItems runs with the sender's display name, and the row count is added to the
        /// row for the rule's category. Example: senders with 4 and 2 items in one category's rule
        /// give a single row with Number 6. Categories with no items get no row. One exception ends
        /// the count and returns the rows built so far.
        /// </summary>
        public DataTable GetAllItemsPerAnalysisType(AnalysisType analysisType,
                                                    DateTime startTime,
                                                    DateTime endTime)
        {
            var tableToFill = new DataTable();
            tableToFill.Columns.Add(new DataColumn("Number", typeof(int)));
            tableToFill.Columns.Add(new DataColumn("Name", typeof(string)));

            try
            {
                foreach (DictionaryEntry dictionaryEntry in _InstalledRules)
                {
                    var rule = (InternalRule)dictionaryEntry.Value;
                    foreach (InternalRecipient irecip in rule.FromRecipients)
                    {
                        // The display name comes from the cache by address, or else from
                        // CachedRecipients.RecipientsByAddress. This lookup runs for every rule's
                        // senders, before the kind and type check below.
                        var rec = CacheManager.GetCacheManager().GetRecipient(string.Empty, irecip.Address);
                        if (rec == null)
                        {
                            rec =
                                JsonConvert.DeserializeObject<InternalRecipient>(
                                    CachedRecipients.RecipientsByAddress[irecip.Address].ToString());
                        }
                        string recDispName = rec.Name;
                        if (rule.ApplyRuleTo == RuleApplyTo.Sender && rule.AnalysisType == analysisType)
                        {
                            object[,] items = GetItems(startTime, endTime, recDispName, analysisType);
                            if (items != null && items.Length > 0)
                            {
                                // Single quotes in the category name are doubled so that the
                                // Select expression stays a valid string literal.
                                DataRow[] dr = tableToFill.Select("Name = '" + rule.Category.Name.Replace("'", "''") + "'");
                                if (dr.Length > 0)
                                {
                                    dr[0]["Number"] = (int)dr[0]["Number"] + items.GetLength(0);
                                }
                                else
                                {
                                    tableToFill.Rows.Add(new object[] { items.GetLength(0), rule.Category.Name });
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("RulesManager GetAllItemsPerAnalysisType failed", ex);
            }

            return tableToFill;
        }

        /// <summary>
        /// Returns the raw rows of the default inbox (for mail) or the default calendar (for any
        /// other type) whose CreationTime lies in the window, optionally limited to one sender.
        /// Returns null on any failure. The row count is GetLength(0).
        /// </summary>
        public object[,] GetItems(DateTime startTime,
                                  DateTime endTime,
                                  string sender,
                                  AnalysisType analysisType)
        {
            Folder sourceFolder = null;
            Table outlookItems = null;
            object[,] items = null;
            try
            {
                if (analysisType == AnalysisType.Email)
                {
                    sourceFolder =
                    AddInManager.Instance.GetAccountDefualtFolder(OlDefaultFolders.olFolderInbox) as
                    Folder;
                }
                else
                {
                    sourceFolder =
                    AddInManager.Instance.GetAccountDefualtFolder(OlDefaultFolders.olFolderCalendar) as
                    Folder;
                }
                string extraFilerParams = string.Empty;

                // Event folders There wont be a SentRepresentingDisplayName
                if (!string.IsNullOrEmpty(sender))
                {
                    if (analysisType == AnalysisType.Email)
                    {
                        // For mail the sender is matched on the display name, SentOnBehalfOfName,
                        // not on the address. A quote in a name is doubled inside the filter's quotes.
                        extraFilerParams = string.Format(" AND [SentOnBehalfOfName] = '{0}'", sender.Trim().Replace("'", "''"));
                    }
                    else
                    {
                        // Not important
                        extraFilerParams = string.Format(" AND [Organizer] = '{0}'", sender.Trim().Replace("'", "''"));
                    }
                }

                // Dates are written with the "g" format, the current culture's short date and
                // short time, and both ends of the window are inclusive.
                string filter =
                    "[CreationTime] >= '" + startTime.ToString("g") + "' AND [CreationTime] <= '" + endTime.ToString("g") +
                    "'"
                    + extraFilerParams;

                // GetArray with Int32.MaxValue asks for all rows at once. The Table and the folder
                // are released in finally, after the array has been taken.
                outlookItems = sourceFolder.GetTable(filter);

                // We place int.Max value because when we do not get okay so retreive all items
                items = outlookItems.GetArray(Int32.MaxValue) as object[,];
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("RulesManager GetItems failed", ex);
            }
            finally
            {
                if (outlookItems != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(outlookItems);
                }
                if (sourceFolder != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(sourceFolder);
                }
            }
            return items;
        }

        #endregion

        #region Install Search Folders

        /// <summary>
        /// Brings the search folders into line with importance: categories at 3 or less get a
        /// folder if missing, and less important ones lose any folder they have. The SortedList
        /// keys on Importance, so two categories with the same Importance make Add throw; the catch
        /// logs it before any folder is touched.
        /// </summary>
        public void InstallSearchFolders()
        {
            try
            {
                var tmpSortedList = new SortedList<int, InternalCategory>();

                foreach (DictionaryEntry dictionaryEntry in _InstalledCategoriesByName)
                {
                    var category = (InternalCategory)dictionaryEntry.Value;
                    tmpSortedList.Add(category.Importance, category);
                }

                foreach (KeyValuePair<int, InternalCategory> pair in tmpSortedList)
                {
                    Folder srchFolder = FindSearchFolder(pair.Value.Name);
                    // Example: a category at Importance 2 with no folder gets one, while one at 4
                    // that has a folder has it deleted.
                    if (pair.Value.Importance <= 3)
                    {
                        if (srchFolder == null)
                        {
                            // Create Seach Folder for this category somewhere in Outlook
                            InstallSearchFolder(pair.Value.Name);
                        }
                        else
                        {
                            TorleRen.Utils.ComUtils.FinalReleaseComObject(srchFolder);

                        }
                    }
                    else if (srchFolder != null)
                    {
                        srchFolder.Delete();
                    }

                }
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("OutlookUIManager InstallSearchFolders Failed", ex);
            }
        }

        /// <summary>
        /// Creates a saved search over the default inbox only (subfolders excluded) that shows
        /// items tagged with the category. Its name "TorleRen " + category is the name
        /// FindSearchFolder looks for.
        /// </summary>
        private void InstallSearchFolder(string categoryName)
        {
            Search advSrc = null;
            Folder inbox = (AddInManager.Instance.GetAccountDefualtFolder(OlDefaultFolders.olFolderInbox) as
                                                    Folder);
            try
            {
                // AdvancedSearch takes the scope as a quoted folder path. false keeps subfolders
                // out, and the search tag equals the name it is saved under.
                string scope = "'" + inbox.FolderPath + "'";

                advSrc = OutlookUtils.OutlookApplication.AdvancedSearch(scope,
                                                                       string.Format("urn:schemas-microsoft-com:office:office#Keywords = '{0}'", categoryName),
                                                                       false,
                                                                       "TorleRen " + categoryName);

                advSrc.Save("TorleRen " + categoryName);
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("OutlookUIManager InstallSearchFolder Failed", ex);
            }
            finally
            {
                if (advSrc != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(advSrc);
                }
                if (inbox != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(inbox);
                }

            }
        }

        /// <summary>
        /// Looks only in the default store's search folders and matches the exact name "TorleRen " +
        /// category. A returned folder is owned by the caller and must be released or deleted; null
        /// means not found or an error that was logged.
        /// </summary>
        private Folder FindSearchFolder(string categoryName)
        {
            Folders srchFolders = null;
            try
            {
                srchFolders =
                    _Application.Session.DefaultStore.GetSearchFolders();

                // Non-matching folders are released as the loop passes them. The match is returned
                // unreleased, and the Folders collection is released in finally either way.
                foreach (Folder folder in srchFolders)
                {
                    if (folder.Name.Equals("TorleRen " + categoryName))
                    {
                        LogWriter.GetLogger().WriteInfo(string.Format("OutlookUIManager FindSearchFolders Found Search Folder {0}", folder.Name));
                        return folder;
                    }
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(folder);
                }
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("OutlookUIManager InstallSearchFolders Failed", ex);
            }
            finally
            {
                if (srchFolders != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(srchFolders);
                }
            }
            return null;
        }

        #endregion
    }

}
