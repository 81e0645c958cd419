/*
 * Data-access methods that work on a GalreLiaEntities context the caller passes in. They cover
 * thick-client user lookup and registration, transaction type and master queries, version
 * numbering of master history, and upserts of application settings and head default values. Each
 * writing method calls SaveChanges once after all its changes. The two settings writers then call
 * SettingsAndStaticListLoader, so the reload always reads data that has already been saved.
 */
using Utilities;

namespace PayexpDAL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public sealed partial class DataAccessHandler
    {
        /// <summary>
        /// Trims and lowercases the user name on both sides, so the match ignores case and outer
        /// spaces. The password must equal the encoded string exactly. Returns null when no user
        /// matches.
        /// </summary>
        public PayexpThickClientUser IsUserValid(string userName, string base64EncodedPassword, GalreLiaEntities context)
        {
            return context.PayexpThickClientUsers.Where(
                    t => t.UserName.ToLower().Trim().Equals(userName.ToLower().Trim()) && t.Password.Equals(base64EncodedPassword)).FirstOrDefault();
        }

        public bool AddUser(string userName, string base64EncodedPassword, GalreLiaEntities context)
        {
            // The name is stored trimmed and lowercased. The duplicate check compares stored names
            // exactly against this normalized form, so it only catches rows that were also saved
            // normalized.
            var lowerCaseUserName = userName.ToLower().Trim();

            if (context.PayexpThickClientUsers.Any(t => t.UserName.Equals(lowerCaseUserName)))
            {
                // A duplicate throws DALException; the method never returns false.
                throw new DALException(string.Format("User {0} already exists.", userName));
            }

            var entry = new PayexpThickClientUser { UserName = lowerCaseUserName, Password = base64EncodedPassword };
            context.PayexpThickClientUsers.AddObject(entry);
            context.SaveChanges();

            return true;
        }

        public List<string> GetRegisteredUserNames(GalreLiaEntities context)
        {
            // Names are lowercased, matching the normalized form AddUser stores.
            return context.PayexpThickClientUsers.Select(t => t.UserName.ToLower()).ToList();
        }

        public List<TransactionType> GetAllTransactionTypeList(GalreLiaEntities context)
        {
            return context.TransactionTypes.ToList();
        }

        public List<TransactionType> GetTransactionTypeList(int parentId, GalreLiaEntities context)
        {
            return context.TransactionTypes.Where(t => t.ParentId == parentId).ToList();
        }

        public List<TransactionType> GetTransactionTypeListByIdList(List<int> idList, GalreLiaEntities context)
        {
            // Contains becomes an SQL IN over the given ids; an empty list yields an empty result.
            return (from t in context.TransactionTypes where idList.Contains(t.Id) select t).ToList();
        }

        // no inactive entity/child entity should be returned
        public List<TransactionMaster> GetTransactionMasterListByIdList(List<int> idList, GalreLiaEntities context)
        {
            // Only active masters are loaded, with cheque details included and newest transaction
            // date first. The helper then works on these already loaded entities.
            var transactionMasterList = (context.TransactionMasters.Include("TransactionMasterChequeDetails").Where(t => idList.Contains(t.Id) && t.IsActive).OrderByDescending(t => t.TransactionDate)).ToList();

            RemoveDeletedChildEntriesFromTransactionMaster(transactionMasterList);

            return transactionMasterList;
        }

        public List<TransactionMasterHistory> GetTransactionMasterHistoryByTransactionMasterId(
            int transctionMasterId, GalreLiaEntities context)
        {
            var list = context.TransactionMasterHistories.Include("TransactionMasterChequeDetailsHistories").Where(t => t.TransactionMasterId.Equals(transctionMasterId)).OrderByDescending(t => t.UpdatedDate).ToList();

            // The list is newest first, so numbering counts down from the front and the oldest
            // entry gets version 1. With 3 entries, i=3 sets index 0 to 3, i=2 sets index 1 to 2,
            // and i=1 sets index 2 to 1. An empty list skips the loop.
            for (int i = list.Count; i >= 1; i--)
            {
                list[list.Count - i].VersionNumer = i;
            }

            return list;
        }

        public List<HeadDefaultValue> GetAllHeadDefaultValues(GalreLiaEntities context)
        {
            return context.HeadDefaultValues.Where(t => t.IsActive).ToList();
        }

        // Get all application setting
        public List<ApplicationSetting> GetAllApplicationSettings(GalreLiaEntities context)
        {
            return context.ApplicationSettings.Where(t => t.IsActive).ToList();
        }

        // Update only given application setting
        public void UpdateApplicationSettings(List<ApplicationSetting> applicationSettingList, GalreLiaEntities context)
        {
            // Only active settings can be updated. An input setting whose Id matches no active row
            // is ignored, and if two inputs share an Id, the first one wins.
            var existingSettings = GetAllApplicationSettings(context);

            foreach (var setting in existingSettings)
            {
                var matchingSetting = applicationSettingList.Where(t => t.Id == setting.Id).FirstOrDefault();

                if (matchingSetting != null)
                {
                    setting.SettingValue = matchingSetting.SettingValue;
                    setting.UpdatedBy = matchingSetting.UpdatedBy;
                    setting.UpdatedDate = matchingSetting.UpdatedDate;
                }
            }

            context.SaveChanges();
            // The reload runs after saving, so the settings cache picks up the new values.
            SettingsAndStaticListLoader.LoadAppSettings();
        }

        public void InsertOrUpdateHeadDefaultValues(List<TransactionType> leafNodeList, HeadDefaultValue newDefaultValue, GalreLiaEntities context)
        {
            var leafNodeIdList = leafNodeList.Select(t => t.Id).ToList();

            // Existing rows are fetched in one query instead of once per leaf node. Only active
            // rows count, so a leaf that has just an inactive row gets a new row inserted.
            var existingEntryList = context.HeadDefaultValues.Where(t => t.IsActive && leafNodeIdList.Contains(t.TransactionTypeId)).ToList();

            foreach (var leafNode in leafNodeList)
            {
                var matchingEntry = existingEntryList.Where(t => t.TransactionTypeId.Equals(leafNode.Id)).FirstOrDefault();

                // An update keeps the row's CreatedBy and CreatedDate and overwrites only the
                // content and Updated fields.
                if (matchingEntry != null)
                {
                    matchingEntry.TransactionModeValue = newDefaultValue.TransactionModeValue;
                    matchingEntry.BankName = newDefaultValue.BankName;
                    matchingEntry.Amount = newDefaultValue.Amount;
                    matchingEntry.Narration = newDefaultValue.Narration;
                    matchingEntry.IsAutoApproved = newDefaultValue.IsAutoApproved;
                    matchingEntry.ExpenseApproverIdList = newDefaultValue.ExpenseApproverIdList;
                    matchingEntry.UpdatedBy = newDefaultValue.UpdatedBy;
                    matchingEntry.UpdatedDate = newDefaultValue.UpdatedDate;
                    matchingEntry.IsActive = newDefaultValue.IsActive;
                    // Stores the ids of the leaf's ParentHierarchyList joined with commas. The
                    // same value is built in the insert branch.
                    matchingEntry.HierarchyIdList =
                        string.Join(",", leafNode.ParentHierarchyList.Select(t => t.Id).ToList().GetStringListFromIntegerList());
                    matchingEntry.DisplayText = leafNode.HierarchyDisplayText;
                }
                else
                {
                    // A new row takes its creation and update stamps from newDefaultValue and is
                    // linked to the leaf through TransactionTypeId.
                    var headDefaultValue = new HeadDefaultValue();

                    headDefaultValue.Amount = newDefaultValue.Amount;
                    headDefaultValue.BankName = newDefaultValue.BankName;
                    headDefaultValue.CreatedBy = newDefaultValue.CreatedBy;
                    headDefaultValue.CreatedDate = newDefaultValue.CreatedDate;
                    headDefaultValue.ExpenseApproverIdList = newDefaultValue.ExpenseApproverIdList;
                    headDefaultValue.IsActive = newDefaultValue.IsActive;
                    headDefaultValue.IsAutoApproved = newDefaultValue.IsAutoApproved;
                    headDefaultValue.Narration = newDefaultValue.Narration;
                    headDefaultValue.TransactionModeValue = newDefaultValue.TransactionModeValue;
                    headDefaultValue.UpdatedBy = newDefaultValue.UpdatedBy;
                    headDefaultValue.UpdatedDate = newDefaultValue.UpdatedDate;
                    headDefaultValue.HierarchyIdList =
                        string.Join(",", leafNode.ParentHierarchyList.Select(t => t.Id).ToList().GetStringListFromIntegerList());
                    headDefaultValue.DisplayText = leafNode.HierarchyDisplayText;
                    headDefaultValue.TransactionTypeId = leafNode.Id;
                    context.HeadDefaultValues.AddObject(headDefaultValue);
                }
            }

            // A single save covers every leaf's insert or update, followed by a reload of the
            // cached head default values.
            context.SaveChanges();
            SettingsAndStaticListLoader.LoadHeadDefaultValues();
        }
    }
}
