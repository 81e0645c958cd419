/*
 * Entity Framework read and save helpers that all run against the GalreLiaEntities context the
 * caller passes in, so queries and pending changes share the caller's unit of work. Most reads
 * keep only rows with IsActive set. ReconcileTransactions saves the edited transactions, adds
 * history rows, then calls UpdateBankAccountDetailsAndStatistics, which recomputes each bank
 * account's reconciliation figures, saves them and reloads the bank accounts through
 * SettingsAndStaticListLoader. SaveNewTransactionMasterChequeDetailList writes rows to the
 * database before copying any scanned images to disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.Data.Objects.DataClasses;
using System.Data.Objects;
using System.Data;
using System.Data.EntityClient;
using System.Transactions;

namespace PayexpDAL
{
    public sealed partial class DataAccessHandler
    {
        #region "Generic methods"
        public int GetPettyCashEntrycount(GalreLiaEntities context)
        {
            return context.PettyCashes.Where(r => r.IsActive).Count();
        }

        /// <summary>
        /// pageNumber goes straight to Skip, so it counts rows, not pages: 20 and 10 give the 21st
        /// to 30th newest active entries.
        /// </summary>
        public List<PettyCash> GetPettyCashList(int pageNumber, int numberOfRecords, GalreLiaEntities context)
        {
            return context.PettyCashes.Where(r => r.IsActive).OrderByDescending(t => t.CreatedDate).Skip(pageNumber).Take(numberOfRecords).ToList<PettyCash>();
        }

        public decimal GetAvailablePettyCash(GalreLiaEntities context)
        {
            var pettyCashesWithBalanceActive = context.PettyCashes.Where(t => t.IsActive && t.BalanceAmount > 0);
            // The Count guard stops Sum from running on an empty set, where the SQL sum is null
            // and cannot become a non-nullable decimal. Only positive balances are added.
            if (pettyCashesWithBalanceActive.Count() > 0)
            {
                return pettyCashesWithBalanceActive.Sum(r => r.BalanceAmount);
            }
            else
            {
                return 0;
            }
        }

        public List<int> GetTransactionMasterIdListByPettyCashIdList(List<int> pettyCashIdList, GalreLiaEntities context)
        {
            List<int> transactionIdList = new List<int>();
            // Each id costs two round trips, one for Count and one for ToList. An empty input list
            // returns an empty list.
            foreach (int pettyCashId in pettyCashIdList)
            {
                string pettyCashIdString = pettyCashId.ToString();

                // The whole id is matched within the comma-joined stored id list. A transaction
                // that matches several of the given ids is added once per match, so the result can
                // hold duplicate Ids.
                var filterValuePettyCash = context.TransactionMasters.Where(t => ("," + t.PettyCashIdList + ",").Contains("," + pettyCashIdString + ",")).Select(r => r.Id);
                if (filterValuePettyCash.Count() > 0)
                {
                    transactionIdList.AddRange(filterValuePettyCash.ToList());
                }
            }

            return transactionIdList;

        }

        public List<ExpenseApprover> GetExpenseApproverList(GalreLiaEntities context)
        {
            return context.ExpenseApprovers.Where(t => t.IsActive).ToList<ExpenseApprover>();
        }

        public List<ExpenseApprover> GetExpenseApproverListByIdList(List<int> idList, GalreLiaEntities context)
        {
            // Ids that are missing or inactive are dropped without error, so the result can be
            // shorter than idList.
            return context.ExpenseApprovers.Where(t => t.IsActive && idList.Contains(t.Id)).ToList<ExpenseApprover>();
        }

        public List<string> GetExpenseApproverNameListByIdList(List<int> idList, GalreLiaEntities context)
        {
            // Names are built in the query as FirstName, a space, then LastName. There is no
            // OrderBy, so the order does not follow idList.
            return context.ExpenseApprovers.Where(t => t.IsActive && idList.Contains(t.Id)).Select(r => r.FirstName + " " + r.LastName).ToList<string>();
        }


        public List<BankAccount> GetAllBankAccounts(Utilities.FinancialStartEnd financialStartEnd, GalreLiaEntities context)
        {
            // Both financial year bounds must match exactly. A year that matches only at one end
            // returns nothing.
            return context.BankAccounts.Where(t => t.FinancialYearStart.Equals(financialStartEnd.FinancialYearStart) && t.FinancialYearEnd.Equals(financialStartEnd.FinancialYearEnd) && t.IsActive).ToList<BankAccount>();

        }

        public BankAccount GetBankAccount(Utilities.FinancialStartEnd financialStartEnd, string bankName, GalreLiaEntities context)
        {
            // Returns null when nothing matches. If several active rows share the name in that
            // year, the first one the database returns is used.
            return context.BankAccounts.Where(t => t.FinancialYearStart.Equals(financialStartEnd.FinancialYearStart) && t.FinancialYearEnd.Equals(financialStartEnd.FinancialYearEnd) && t.BankName.Equals(bankName) && t.IsActive).FirstOrDefault<BankAccount>();

        }

        public SequenceNumber GetCurrentSequenceNumbers(GalreLiaEntities context, int financialYearStart, int financialYearEnd)
        {
            // IsActive is not checked here. Returns null when no row exists for that year pair.
            return context.SequenceNumbers.Where(t => t.FinancialYearStart.Equals(financialYearStart) && t.FinancialYearEnd.Equals(financialYearEnd)).FirstOrDefault<SequenceNumber>();
        }

        public List<StaticList> GetListValuesByListType(string listType, GalreLiaEntities context)
        {
            // Both sides are lowered, so "Bank" and "bank" select the same list.
            return context.StaticLists.Where(t => t.ListType.ToLower().Equals(listType.ToLower()) && t.IsActive).ToList<StaticList>();
        }

        public List<string> GetDistinctListTypes(GalreLiaEntities context)
        {
            // Unlike the lookups above, inactive rows are included, so a type whose items are all
            // inactive still appears.
            return context.StaticLists.Select(t => t.ListType).Distinct().ToList<string>();
        }

        public List<StaticList> GetListValuesByCode(List<string> listCodes, GalreLiaEntities context)
        {
            return context.StaticLists.Where(t => listCodes.Contains(t.ListItemCode) && t.IsActive).ToList<StaticList>();
        }

        public List<PettyCashUsage> GetPettyCashUsage(int pettyCashId, GalreLiaEntities context)
        {
            return context.PettyCashUsages.Where(t => t.IsActive && t.PettyCashId.Equals(pettyCashId)).ToList<PettyCashUsage>();
        }

        public void SaveNewTransactionMasterChequeDetailList(List<TransactionMasterChequeDetail> transactionMasterChequeDetailListToSave, string scannedImagesRootFolderPath, GalreLiaEntities context)
        {
            //The Key is the path and the value is the file content
            Dictionary<string, byte[]> uploadedScannedChequeImages = new Dictionary<string, byte[]>();
            foreach (TransactionMasterChequeDetail transactionMasterChequeDetail in transactionMasterChequeDetailListToSave)
            {
                // A TransactionMasterId of null or 0 means no master, and the detail is added unlinked.
                // Otherwise an EntityKey is set so the detail points to the existing master
                // without loading it.
                if (transactionMasterChequeDetail.TransactionMasterId.HasValue && transactionMasterChequeDetail.TransactionMasterId != 0)
                {
                    if (transactionMasterChequeDetail.TransactionMasterReference == null)
                    {
                        transactionMasterChequeDetail.TransactionMasterReference = new System.Data.Objects.DataClasses.EntityReference<TransactionMaster>();
                    }

                    if (transactionMasterChequeDetail.TransactionMasterReference.EntityKey == null)
                    {
                        // The key names the qualified entity set and its Id member, so EF can
                        // resolve the reference when it saves.
                        transactionMasterChequeDetail.TransactionMasterReference.EntityKey = new EntityKey("GalreLiaEntities.TransactionMasters", "Id", transactionMasterChequeDetail.TransactionMasterId);
                    }
                }

                context.TransactionMasterChequeDetails.AddObject(transactionMasterChequeDetail);
                // Images are keyed by path. When two details share a path, only the first changed
                // detail's content is kept.
                if (transactionMasterChequeDetail.FileContentChanged && !uploadedScannedChequeImages.ContainsKey(transactionMasterChequeDetail.ScannedChequeImagePath))
                {
                    uploadedScannedChequeImages.Add(transactionMasterChequeDetail.ScannedChequeImagePath, transactionMasterChequeDetail.FileContent);
                }


            }

            // Files are copied only after this save succeeds. If the copy then fails, the rows
            // stay stored.
            context.SaveChanges();


            if (uploadedScannedChequeImages.Count > 0)
            {
                Utilities.Utils.CopyFiles(scannedImagesRootFolderPath, uploadedScannedChequeImages);
            }

        }

        public void SavePettyCash(PettyCash pettyCash, GalreLiaEntities context)
        {
            // Id 0 marks a new row. Any other Id is saved only if the context already tracks that
            // entity.
            if (pettyCash.Id == 0)
            {
                context.PettyCashes.AddObject(pettyCash);
            }

            context.SaveChanges();
        }

        public void UpdateBankAccountDetailsAndStatistics(GalreLiaEntities context)
        {
            // Only accounts for the financial year in Utilities.Utils.FinancialYear are
            // recomputed.
            List<BankAccount> bankAccountList = GetAllBankAccounts(Utilities.Utils.FinancialYear, context);
            foreach (BankAccount reconciledBankAccount in bankAccountList)
            {
                // A transaction counts as reconciled when it has both a bank account and a
                // BankDate.
                var reconciledTransactions = context.TransactionMasters.Where(t => t.IsActive && t.BankAccountsId.HasValue && t.BankDate.HasValue && t.BankAccountsId.Value.Equals(reconciledBankAccount.Id));
                TransactionMaster latestReconciledTransaction = reconciledTransactions.OrderByDescending(t => t.BankDate.Value).FirstOrDefault<TransactionMaster>();
                if (latestReconciledTransaction != null)
                {
                    reconciledBankAccount.LatestReconciledTransactionBankDate = latestReconciledTransaction.BankDate.Value;
                }
                else
                {
                    reconciledBankAccount.LatestReconciledTransactionBankDate = null;
                }

                // This query reuses the reconciled set, ordered by UpdatedDate instead of
                // BankDate, so the two dates can come from different transactions.
                TransactionMaster lastReconciliationTransaction = reconciledTransactions.OrderByDescending(t => t.UpdatedDate).FirstOrDefault<TransactionMaster>();
                if (lastReconciliationTransaction != null)
                {
                    reconciledBankAccount.LastReconciliationActivityDate = lastReconciliationTransaction.UpdatedDate;
                }
                else
                {
                    reconciledBankAccount.LastReconciliationActivityDate = null;
                }

                // An unreconciled transaction has no BankDate. Rows without an account never match
                // the Id test, and only the Head codes head_expense and head_income are counted.
                reconciledBankAccount.NoOfUnreconciledExpenseTransactions = context.TransactionMasters.Where(t => t.IsActive && !t.BankDate.HasValue && t.BankAccountsId.Value.Equals(reconciledBankAccount.Id) && t.Head.Equals("head_expense")).Count();

                reconciledBankAccount.NoOfUnreconciledIncomeTransactions = context.TransactionMasters.Where(t => t.IsActive && !t.BankDate.HasValue && t.BankAccountsId.Value.Equals(reconciledBankAccount.Id) && t.Head.Equals("head_income")).Count();

            }

            // One save writes all accounts. The cache reload comes after it so it reads the new
            // values.
            context.SaveChanges();

            SettingsAndStaticListLoader.LoadBankAccounts();
        }

        public void SaveBankAccount(BankAccount bankAccount, GalreLiaEntities context)
        {
            if (bankAccount.Id == 0)
            {
                context.BankAccounts.AddObject(bankAccount);
            }

            context.SaveChanges();
        }

        public void ReconcileTransactions(List<TransactionMaster> transactionListToReconile, GalreLiaEntities context)
        {
            // This save stores edits the caller already made to the tracked transactions. History
            // rows are added afterwards and saved by a second call. If that call fails, the first
            // save's edits stay stored.
            context.SaveChanges();
            foreach (TransactionMaster transaction in transactionListToReconile)
            {
                TransactionMasterHistory transactionMasterHistory = CreateTransactionMasterHistoryObject(transaction, context);
                context.TransactionMasterHistories.AddObject(transactionMasterHistory);
            }

            context.SaveChanges();

            //Now update the bank account statistics
            // An empty list gives null and DateTime.MinValue, which the block below never uses.
            string updatedBy = transactionListToReconile.Select(t => t.UpdatedBy).FirstOrDefault();
            DateTime updatedDateTime = transactionListToReconile.Select(t => t.UpdatedDate).FirstOrDefault();
            // Statistics are refreshed only when at least one transaction in the list has a
            // BankDate.
            if (transactionListToReconile.Any(t => t.BankDate.HasValue))
            {
                // Example: two transactions with a BankDate on account 4 and one without a
                // BankDate on account 7 give {4}.
                List<int> reconciledBankIdList = transactionListToReconile.Where(t => t.BankDate.HasValue && t.BankAccountsId.HasValue).Select(r => r.BankAccountsId.Value).Distinct().ToList<int>();

                List<BankAccount> bankAccountList = context.BankAccounts.Where(t => reconciledBankIdList.Contains(t.Id)).ToList<BankAccount>();
                // The first transaction's UpdatedBy and UpdatedDate are stamped on these accounts.
                // They are stored by the save inside UpdateBankAccountDetailsAndStatistics, even
                // for accounts outside its financial year, because that save writes every tracked
                // change.
                bankAccountList.ForEach(t =>
                {
                    t.UpdatedBy = updatedBy;
                    t.UpdatedDate = updatedDateTime;
                });

                // This recomputes every active account for the year, not just the reconciled ones.
                UpdateBankAccountDetailsAndStatistics(context);
            }
        }
        #endregion

    }
}
