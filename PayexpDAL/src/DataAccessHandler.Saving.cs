using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Utilities;
using System.Data.Entity;

namespace PayexpDAL
{
    public sealed partial class DataAccessHandler
    {
        /// <summary>
        /// Saves a mixed batch of entries. New entries get voucher or receipt numbers. Cheque
        /// expenses are checked against bank balances. Cash expenses are split off and, once the
        /// other checks pass, drawn against petty cash. If any check fails, one DALException lists
        /// the errors found. Otherwise the entries and a history row for each are saved, and
        /// changed cheque images are copied to disk last.
        /// </summary>
        public void SaveTransactionMasterList(List<TransactionMaster> tansactionMasterListToSave, string scannedImagesRootFolderPath, GalreLiaEntities context)
        {
            //Dictionary to temporarily hold the sequence numbers
            Dictionary<string, SequenceNumber> sequenceNumberDictionary = new Dictionary<string, SequenceNumber>();
            int j = 0;
            for (; j < tansactionMasterListToSave.Count; j++)
            {
                TransactionMaster currentTransactionMaster = tansactionMasterListToSave[j];
                //Get the financial year start and end for the current transaction master
                FinancialStartEnd financialStartEnd = Utils.GetFinancialYearStartEnd(currentTransactionMaster.TransactionDate);

                SequenceNumber sequenceNumber = null;
                // Sequence numbers are read from the database once per financial year and then
                // cached, so several new entries in the same year get consecutive numbers instead
                // of all reading the same stored value.
                if (!sequenceNumberDictionary.ContainsKey(financialStartEnd.Key))
                {
                    sequenceNumber = GetCurrentSequenceNumbers(context, financialStartEnd.FinancialYearStart, financialStartEnd.FinancialYearEnd);
                    sequenceNumberDictionary.Add(financialStartEnd.Key, sequenceNumber);
                }
                else
                {
                    sequenceNumber = sequenceNumberDictionary[financialStartEnd.Key];
                }

                // Only unsaved entries (Id 0) are numbered; existing entries keep the number they
                // already have.
                if (currentTransactionMaster.Id == 0)
                {
                    // Any head other than "head_expense" draws from the receipt sequence, not the
                    // voucher sequence.
                    if (currentTransactionMaster.Head.Equals("head_expense"))
                    {
                        // Pre-increment changes the cached SequenceNumber itself. If the last
                        // known voucher number is 41, the first new expense gets 42 and the next
                        // one in that year gets 43.
                        currentTransactionMaster.VoucherReceiptNumber = ++sequenceNumber.LastKnownVoucherNumber;
                    }
                    else
                    {
                        currentTransactionMaster.VoucherReceiptNumber = ++sequenceNumber.LastKnownReceiptNumber;
                    }
                }

                //code for handling the petty cash withdrawal transactions
                if (currentTransactionMaster.IsActive && currentTransactionMaster.Id == 0 && currentTransactionMaster.Head.Equals("head_expense")
                    && currentTransactionMaster.TransactionModeValue.Equals("transaction_mode_pettycashwithdrawal"))
                {
                    PettyCash newPettyCashWithdrawal = new PettyCash();
                    newPettyCashWithdrawal.Amount = currentTransactionMaster.TransactionAmount;
                    newPettyCashWithdrawal.DateWithdrawnFromBank = currentTransactionMaster.TransactionDate;
                    newPettyCashWithdrawal.CreatedBy = currentTransactionMaster.CreatedBy;
                    newPettyCashWithdrawal.CreatedDate = currentTransactionMaster.CreatedDate;
                    newPettyCashWithdrawal.UpdatedBy = currentTransactionMaster.UpdatedBy;
                    newPettyCashWithdrawal.UpdatedDate = currentTransactionMaster.UpdatedDate;
                    // A fresh withdrawal has used nothing yet, so its balance starts equal to the
                    // full amount.
                    newPettyCashWithdrawal.BalanceAmount = newPettyCashWithdrawal.Amount;
                    newPettyCashWithdrawal.Narration = currentTransactionMaster.Narration;
                    newPettyCashWithdrawal.IsActive = true;
                    // The withdrawal is attached to the master and is saved together with it.
                    currentTransactionMaster.PettyCashes.Add(newPettyCashWithdrawal);
                }
            }

            //Store the errors
            List<string> databaseAccessErrors = new List<string>();

            //Find out if there are any petty cash withdrawal transactions
            //from the transactionMasterList which need to be edited or deleted
            databaseAccessErrors.AddRange(HandlePettyCashWithdrawalTransactionsEditDelete(
                                                            tansactionMasterListToSave));

            //Create the petty cash expense cash transaction list
            List<TransactionMaster> expenseCashTransactionMasterList = new List<TransactionMaster>();

            for (int i = 0; i < tansactionMasterListToSave.Count; ++i)
            {
                TransactionMaster transactionMaster = tansactionMasterListToSave[i];
                if (transactionMaster.Head.Equals("head_expense") && transactionMaster.TransactionModeValue.Equals("transaction_mode_cash"))
                {
                    expenseCashTransactionMasterList.Add(transactionMaster);
                    // Cash expenses leave the main list here, so the cheque check, the AddObject
                    // loop and the first history loop below never see them. Their history is
                    // written separately from expenseCashTransactionMasterList.
                    tansactionMasterListToSave.RemoveAt(i);
                    // Stepping back keeps the element that shifts into slot i from being skipped.
                    // With items [cash, cash, cheque], both cash items are removed, and only the
                    // cheque remains.
                    --i;
                }
            }

            //Check the expense transactions made by cheque against the bank balances
            databaseAccessErrors.AddRange(HandleChequeExpenseTransactions(tansactionMasterListToSave, context));

            if (expenseCashTransactionMasterList.Count > 0 && databaseAccessErrors.Count == 0)
            {
                // This path calls SaveChanges itself, so it runs only once the petty cash edit and
                // delete step and the cheque check have found nothing to refuse.
                databaseAccessErrors.AddRange(SaveCashExpenseTransactionMasterList(expenseCashTransactionMasterList, context));
            }

            // Errors from the petty cash edit and delete step and the cheque check, or else from
            // the cash expense step, are gathered first, then reported together in one exception.
            if (databaseAccessErrors.Count > 0)
            {
                string errors = string.Join(Environment.NewLine, databaseAccessErrors.ToArray());
                throw new DALException(errors);
            }
            

            //Set the cheque details to be inactive
            foreach (TransactionMaster transactionMaster in tansactionMasterListToSave.Where(t => !t.IsActive))
            {
                foreach (TransactionMasterChequeDetail transactionMasterChequeDetail in transactionMaster.TransactionMasterChequeDetails)
                {
                    transactionMasterChequeDetail.IsActive = false;
                }
            }
            //Add the new transaction masters which have id = 0 and collect
            //the scanned cheque images which have changed
            Dictionary<string, byte[]> scannedChequeImagesAndFileInfoDict = new Dictionary<string, byte[]>();
            foreach (TransactionMaster transactionMaster in tansactionMasterListToSave)
            {
                if (transactionMaster.Id == 0)
                {
                    context.TransactionMasters.AddObject(transactionMaster);
                }
                foreach (TransactionMasterChequeDetail transactionMasterChequeDetail in transactionMaster.TransactionMasterChequeDetails.Where(t => t.FileContentChanged))
                {
                    // If two cheque details share an image path, the first content found for that
                    // path is kept.
                    if (!scannedChequeImagesAndFileInfoDict.ContainsKey(transactionMasterChequeDetail.ScannedChequeImagePath))
                    {
                        scannedChequeImagesAndFileInfoDict.Add(transactionMasterChequeDetail.ScannedChequeImagePath, transactionMasterChequeDetail.FileContent);
                    }
                }
            }
            // This save has to happen before the history rows are built. It gives new masters
            // their database Id, which CreateTransactionMasterHistoryObject copies into
            // TransactionMasterId.
            context.SaveChanges();

            //Save the transaction master history details
            foreach (TransactionMaster transactionMaster in tansactionMasterListToSave)
            {
                TransactionMasterHistory newTransactionMasterHistory = CreateTransactionMasterHistoryObject(transactionMaster, context);
                context.TransactionMasterHistories.AddObject(newTransactionMasterHistory);
            }
            
            foreach (TransactionMaster transactionMaster in expenseCashTransactionMasterList)
            {
                TransactionMasterHistory newTransactionMasterHistory = CreateTransactionMasterHistoryObject(transactionMaster, context);
                context.TransactionMasterHistories.AddObject(newTransactionMasterHistory);
            }

            // Image files are copied only after both saves have succeeded, so a failed save leaves
            // no new files on disk.
            context.SaveChanges();
            if (scannedChequeImagesAndFileInfoDict.Count > 0)
            {
                Utils.CopyFiles(scannedImagesRootFolderPath, scannedChequeImagesAndFileInfoDict);
            }
        }


        /// <summary>
        /// This function goes through the list of expense transactions where expense is carried out by way of cheque and
        /// sees if the money can be paid out or not.
        /// </summary>
        /// <param name="tansactionMasterListToSave"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        private List<string> HandleChequeExpenseTransactions(List<TransactionMaster> tansactionMasterListToSave, GalreLiaEntities context)
        {
            List<string> databaseAccessErrors = new List<string>();
            //Find all the bank accounts for the financial year
            List<BankAccount> allBankAccounts = GetAllBankAccounts(Utils.FinancialYear, context);

            //Get the bank account balances
            List<BankAccount> allBankAccountsWithBalances = SetBankBalances(allBankAccounts, context);

            //Create a dictionary which stores bankAccountsId and totalAmount. Total amount is calculated so that 
            //we can see if the bank account has the ability to make this big a payout or not
            Dictionary<int, decimal> bankAccountsIdTransactionAmountDict = new Dictionary<int, decimal>();
            // Only cheque expenses are checked here. BankAccountsId.Value assumes every such entry
            // has a bank account set.
            List<TransactionMaster> expenseChequeTransactionMasterList = tansactionMasterListToSave.Where(t => t.Head.Equals("head_expense") && t.TransactionModeValue.Equals("transaction_mode_cheque")).ToList();
            foreach (TransactionMaster expenseChequeTransactionMasterItem in expenseChequeTransactionMasterList)
            {
                // A saved entry that stays active is already counted in the available balance at its
                // stored amount, so that amount is given back to the stored account first and only
                // the change is checked.
                if (expenseChequeTransactionMasterItem.Id != 0 && expenseChequeTransactionMasterItem.IsActive)
                {
                    DbDataRecord storedValues = context.ObjectStateManager.GetObjectStateEntry(expenseChequeTransactionMasterItem).OriginalValues;
                    if ((bool)storedValues["IsActive"] && storedValues["Head"].Equals("head_expense") && storedValues["BankAccountsId"] is int)
                    {
                        int storedBankAccountsId = (int)storedValues["BankAccountsId"];
                        decimal amountSoFar;
                        bankAccountsIdTransactionAmountDict.TryGetValue(storedBankAccountsId, out amountSoFar);
                        bankAccountsIdTransactionAmountDict[storedBankAccountsId] = amountSoFar - (decimal)storedValues["TransactionAmount"];
                    }
                }
                // The result is the net change per bank account. An active cheque adds its amount
                // and a deactivated one gives it back. For example, a 5000 cheque added and a 2000
                // cheque removed on the same account leave a net 3000 to check.
                if (bankAccountsIdTransactionAmountDict.ContainsKey(expenseChequeTransactionMasterItem.BankAccountsId.Value))
                {
                    if (expenseChequeTransactionMasterItem.IsActive)
                    {
                        bankAccountsIdTransactionAmountDict[expenseChequeTransactionMasterItem.BankAccountsId.Value] += expenseChequeTransactionMasterItem.TransactionAmount;
                    }
                    else
                    {
                        bankAccountsIdTransactionAmountDict[expenseChequeTransactionMasterItem.BankAccountsId.Value] -= expenseChequeTransactionMasterItem.TransactionAmount;
                    }
                }
                else
                {
                    decimal expenseAmount = 0;
                    if (expenseChequeTransactionMasterItem.IsActive)
                    {
                        expenseAmount = expenseChequeTransactionMasterItem.TransactionAmount;
                    }
                    else
                    {
                        expenseAmount = -expenseChequeTransactionMasterItem.TransactionAmount;
                    }
                    bankAccountsIdTransactionAmountDict.Add(expenseChequeTransactionMasterItem.BankAccountsId.Value, expenseAmount);
                }
            }

            //Now iterate over the bankAccountsIdTransactionAmountDict and see if the balances can be paid
            //out or not for each bank account separately
            foreach (int bankAccountsId in bankAccountsIdTransactionAmountDict.Keys)
            {
                decimal expenseAmount = bankAccountsIdTransactionAmountDict[bankAccountsId];
                // A net amount of zero or less cannot overdraw the account, so it is not checked.
                if (expenseAmount < 0)
                {
                    //If the available balance of the bank is being increased, then no issues. do not check
                    continue;
                }
                // This assumes the account appears among the current financial year's accounts.
                // FirstOrDefault would give null otherwise.
                BankAccount bankAccountForCurrentBalanceCheck = allBankAccountsWithBalances.Where(t => t.Id == bankAccountsId).FirstOrDefault();
                decimal availableBalance = bankAccountForCurrentBalanceCheck.AvailableBalance;
                // The check is per account, so a surplus in one account never covers a shortfall
                // in another.
                if (expenseAmount > availableBalance)
                {
                    databaseAccessErrors.Add(string.Format("You intend to expend Rs {0} from {1} by way of cheque(s). However, current available balance is Rs {2}. You are falling short by Rs {3}", expenseAmount, bankAccountForCurrentBalanceCheck.BankDisplayName,
                        bankAccountForCurrentBalanceCheck.AvailableBalance, expenseAmount - bankAccountForCurrentBalanceCheck.AvailableBalance));
                }
            }
            return databaseAccessErrors;
        }

        /// <summary>
        /// This function goes through the petty cash withdrawal transactions where the transactions needs to edited or deleted
        /// and handles the same. Transactions like adding new petty cash withdrawal anfd folowing through based on that
        /// are not handled here, but in SaveCashExpenseTransactionMasterList
        /// </summary>
        /// <param name="pettyCashWithdrawalTransactionEditedDeletedList"></param>
        /// <returns></returns>
        private List<string> HandlePettyCashWithdrawalTransactionsEditDelete(List<TransactionMaster> pettyCashWithdrawalTransactionEditedDeletedList)
        {
            List<string> databaseAccessErrors = new List<string>();
            // Only saved petty cash withdrawals are handled here. New ones got their PettyCash row
            // in SaveTransactionMasterList.
            foreach (TransactionMaster transactionMaster in pettyCashWithdrawalTransactionEditedDeletedList.Where(t => t.Id != 0 && t.Head.Equals("head_expense")
                    && t.TransactionModeValue.Equals("transaction_mode_pettycashwithdrawal")))
            {
                //an editactivity can basically only do 2 work.
                //one is to mark the record as active, which is a case which does not arise here which is handled in the block handling all expense cash
                //transactions the other is to mark the record as inactive which is the point of check for us here.

                //Only one petty cash withdrawal is made one transaction
                PettyCash pettyCashWithdrawal = transactionMaster.PettyCashes.FirstOrDefault();
                //Is the transaction being made inactive
                if (!transactionMaster.IsActive)
                {
                    //Get the list of petty cash usage and see if it has already been used.
                    //mark the master as false
                    if (pettyCashWithdrawal.PettyCashUsages.Any(t => t.IsActive))
                    {
                        databaseAccessErrors.Add(string.Format(Environment.NewLine + "Cannot delete the desired petty cash transactions becuase {0} cash expense(s) has been done using the withdrawn money. Please look at the related transactions made against petty cash Id {1}.", pettyCashWithdrawal.PettyCashUsages.Where(t => t.IsActive).ToList().Count.ToString(), pettyCashWithdrawal.Id.ToString()));
                        //Cannot edit it anymore
                    }
                    else
                    {
                        pettyCashWithdrawal.IsActive = false;
                        foreach (PettyCashUsage pettyCashUsage in pettyCashWithdrawal.PettyCashUsages)
                        {
                            // Every usage row, active or not, is deactivated together with the
                            // withdrawal.
                            pettyCashUsage.IsActive = false;
                        }

                        //since petty cash withdrawal can come only from bank.
                        foreach (TransactionMasterChequeDetail transactionMasterChequeDetail in transactionMaster.TransactionMasterChequeDetails)
                        {
                            transactionMasterChequeDetail.IsActive = false;
                        }
                    }

                }
                //Else just handle all changes in a straightforward manner
                else
                {
                    //Handling the edit of amounts for the withdrawn petty cash amount. amount changes possible here.
                    decimal newPettyCashWithdrawalAmount = transactionMaster.TransactionAmount;
                    // Only active usage rows count; a deleted cash expense has given its amount back.
                    decimal usedUpPettyCash = pettyCashWithdrawal.PettyCashUsages.Where(t => t.IsActive).Sum(t => t.UsedUpAmount);
                    if (usedUpPettyCash > newPettyCashWithdrawalAmount)
                    {
                        databaseAccessErrors.Add(string.Format(Environment.NewLine + "The new amount of Rs {0} for the petty cash transaction is less than what has already been expended against this petty cash withdrawal and which is Rs {1}. Please correct your amount value.", newPettyCashWithdrawalAmount, usedUpPettyCash));
                    }
                    else
                    {
                        // The balance moves by the same amount as the withdrawal. If the amount is
                        // 1000 and the balance is 300, a new amount of 1500 gives a difference of
                        // 500 and a balance of 800. A new amount of 700 gives a balance of 0,
                        // which stamps UsedUpDate.
                        decimal diffInAmounts = newPettyCashWithdrawalAmount - pettyCashWithdrawal.Amount;
                        pettyCashWithdrawal.Amount = newPettyCashWithdrawalAmount;
                        pettyCashWithdrawal.BalanceAmount = pettyCashWithdrawal.BalanceAmount + diffInAmounts;
                        pettyCashWithdrawal.DateWithdrawnFromBank = transactionMaster.TransactionDate;
                        pettyCashWithdrawal.UpdatedBy = transactionMaster.UpdatedBy;
                        pettyCashWithdrawal.UpdatedDate = transactionMaster.UpdatedDate;
                        pettyCashWithdrawal.Narration = transactionMaster.Narration;
                        //Not something that the UI will contol. but still a backup code
                        pettyCashWithdrawal.IsActive = true;
                        if (pettyCashWithdrawal.BalanceAmount == 0)
                        {
                            pettyCashWithdrawal.UsedUpDate = DateTime.Now;
                        }
                    }
                }
            }
            return databaseAccessErrors;
        }


        private List<string> SaveCashExpenseTransactionMasterList(List<TransactionMaster> pettyCashExpenseTransactions, 
                                            GalreLiaEntities context)
        {
            List<string> databaseAccessErrors = new List<string>();
            //Get the total transaction amount for the expense transactions

            decimal totalExpenseCashTransactionAmount = pettyCashExpenseTransactions.Where(r => r.IsActive && r.Id == 0).Sum(t => t.TransactionAmount);


            //Remove the info from the PettyCashUsage table for petty cash entries which are being edited or deleted
            foreach (TransactionMaster transactionMaster in pettyCashExpenseTransactions.Where(t => !t.IsActive && t.Head.Equals("head_expense")))
            {
                foreach (PettyCashUsage pettyCashUsage in transactionMaster.PettyCashUsages)
                {
                    // Each deactivated expense returns what it used to the withdrawal it came
                    // from.
                    PettyCash pettyCash = context.PettyCashes.Where(t => t.Id.Equals(pettyCashUsage.PettyCashId)).FirstOrDefault();
                    pettyCash.BalanceAmount += pettyCashUsage.UsedUpAmount;
                    pettyCashUsage.IsActive = false;
                }
            }
            // This save lets GetAvailablePettyCash, which reads from the database, see the
            // restored balances.
            context.SaveChanges();
            //Get the total amount currently available as petty cash
            decimal availablePettyCashFromPettyCashWithdrawals = GetAvailablePettyCash(context);

            //check against amount of expenditure
            if (totalExpenseCashTransactionAmount > availablePettyCashFromPettyCashWithdrawals)
            {
                string databaseAccessError = string.Format("Total cash expense to be saved is Rs {0}.  Available petty cash is Rs {1}. You are falling short by Rs {2}.", totalExpenseCashTransactionAmount, availablePettyCashFromPettyCashWithdrawals, 
                                        totalExpenseCashTransactionAmount - availablePettyCashFromPettyCashWithdrawals);
                databaseAccessErrors.Add(databaseAccessError);
                // On a shortfall nothing is drawn and the new cash entries are not added. The
                // balances restored above have already been saved.
                return databaseAccessErrors;
            }
            else
            {
                //Get the list of petty cash balances
                List<PettyCash> pettyCashWithdrawlsList = context.PettyCashes.Where(t => t.IsActive == true && t.BalanceAmount > 0).OrderBy(r => r.CreatedDate).ToList();
                
                foreach (TransactionMaster transactionMaster in pettyCashExpenseTransactions.Where(t => t.IsActive && t.Id == 0))
                {
                    //Only process those petty cash cash expense transactions which are being newly added
                    decimal totalExpenseCashAmoushtToDeduct = transactionMaster.TransactionAmount;
                    List<string> pettyCashIdList = new List<string>();

                    //Before starting, mark all the petty cash usage transactions to be in-active so that 
                    //they can all be generated if need be
                    if (transactionMaster.PettyCashUsages.Count > 0)
                    {
                        foreach (PettyCashUsage pettyCashUsage in transactionMaster.PettyCashUsages)
                        {
                            pettyCashUsage.IsActive = false;
                        }
                    }

                    bool transactionComplete = false;
                    // An expense can span several withdrawals. With balances 300 and 500 and an
                    // expense of 600, the first is emptied (usage 300) and the second drops to 200
                    // (usage 300). That gives two usage rows and both Ids in PettyCashIdList.
                    for (int i = 0; i < pettyCashWithdrawlsList.Count; i++)
                    {
                        decimal usedPettyCashAmount = 0;
                        // Balances already emptied by an earlier expense in this same batch are
                        // skipped.
                        if (pettyCashWithdrawlsList[i].BalanceAmount == 0)
                        {
                            continue;
                        }
                        else if (pettyCashWithdrawlsList[i].BalanceAmount >= totalExpenseCashAmoushtToDeduct)
                        {
                            pettyCashWithdrawlsList[i].BalanceAmount = pettyCashWithdrawlsList[i].BalanceAmount - totalExpenseCashAmoushtToDeduct;
                            pettyCashIdList.Add(pettyCashWithdrawlsList[i].Id.ToString());
                            if (pettyCashWithdrawlsList[i].BalanceAmount == 0)
                            {
                                pettyCashWithdrawlsList[i].UsedUpDate = DateTime.Now;
                            }
                            usedPettyCashAmount = totalExpenseCashAmoushtToDeduct;
                            // This withdrawal covers the whole remaining amount, so the loop stops
                            // once its usage row has been added.
                            transactionComplete = true;
                        }
                        else
                        {
                            totalExpenseCashAmoushtToDeduct = totalExpenseCashAmoushtToDeduct - pettyCashWithdrawlsList[i].BalanceAmount;
                            usedPettyCashAmount = pettyCashWithdrawlsList[i].BalanceAmount;
                            pettyCashWithdrawlsList[i].BalanceAmount = 0;
                            pettyCashWithdrawlsList[i].UsedUpDate = DateTime.Now;
                            pettyCashIdList.Add(pettyCashWithdrawlsList[i].Id.ToString());
                        }

                        //Create the petty cash usage object and set all the values
                        PettyCashUsage pettyCashUsage = new PettyCashUsage();
                        pettyCashUsage.IsActive = true;
                        pettyCashUsage.PettyCashId = pettyCashWithdrawlsList[i].Id;
                        pettyCashUsage.UsedUpAmount = usedPettyCashAmount;
                        pettyCashUsage.CreatedBy = transactionMaster.CreatedBy;
                        pettyCashUsage.CreatedDate = transactionMaster.CreatedDate;
                        pettyCashUsage.UpdatedBy = transactionMaster.UpdatedBy;
                        pettyCashUsage.UpdatedDate = transactionMaster.UpdatedDate;
                        //Add it to the new transaction master
                        transactionMaster.PettyCashUsages.Add(pettyCashUsage);

                        if (transactionComplete)
                        {
                            break;
                        }
                    }
                    // The Ids are stored comma-joined in the order they were drawn; the list is
                    // empty if no withdrawal was used.
                    transactionMaster.PettyCashIdList = string.Join(",", pettyCashIdList.ToArray());
                    if (transactionMaster.Id == 0)
                    {
                        context.TransactionMasters.AddObject(transactionMaster);
                    }
                }
                context.SaveChanges();
            }

            return databaseAccessErrors;
        }

        //Save the transaction type. This will be used mainly inside the TransactionTypes.xaml.cs file
        //Only the code behind will call this function
        public void SaveTransactionTypeList(List<TransactionType> transactionTypeListToSave, GalreLiaEntities context)
        {
            // Only new types are added. Edits to types the context already tracks are picked up by
            // the same SaveChanges.
            transactionTypeListToSave.ForEach(delegate(TransactionType r)
            {
                if (r.Id == 0)
                {
                    context.TransactionTypes.AddObject(r);
                }
            });

            //Save when the entire list has been iterated over so that we enure a save first before we destroy the context object
            context.SaveChanges();
        }

        /// <summary>
        /// This function goes through the transaction master list and removes the transactional entries which have been deleted.
        /// This is usually confined to the transaction master cheque details where the user willing asks to remove
        /// the transaction master cheque details
        /// </summary>
        /// <param name="transactionMasterList"></param>
        private void RemoveDeletedChildEntriesFromTransactionMaster(List<TransactionMaster> transactionMasterList)
        {
            if (transactionMasterList == null)
            {
                return;
            }

            foreach (TransactionMaster transactionMaster in transactionMasterList)
            {
                // The inactive details are copied into a list first, because removing items from
                // the collection while enumerating it would fail.
                List<TransactionMasterChequeDetail> allTransactionMasterChequeDetailsToRemove = transactionMaster.TransactionMasterChequeDetails.Where(t => t.IsActive == false).ToList();
                foreach (TransactionMasterChequeDetail transactionMasterChequeDetail in allTransactionMasterChequeDetailsToRemove)
                {
                    transactionMaster.TransactionMasterChequeDetails.Remove(transactionMasterChequeDetail);
                }
            }
        }


        private TransactionMasterHistory CreateTransactionMasterHistoryObject(TransactionMaster transactionMaster, GalreLiaEntities context)
        {
            TransactionMasterHistory transactionMasterHistory = new TransactionMasterHistory();
            transactionMasterHistory.BankAccountsId = transactionMaster.BankAccountsId;
            transactionMasterHistory.BankDate = transactionMaster.BankDate;
            // The history row is stamped with the master's update user and time, so each row marks
            // the moment of that change. SetChangeDetails picks the latest row by this
            // CreatedDate.
            transactionMasterHistory.CreatedBy = transactionMaster.UpdatedBy;
            transactionMasterHistory.CreatedDate = transactionMaster.UpdatedDate;
            transactionMasterHistory.ExpenseApproverIdList = transactionMaster.ExpenseApproverIdList;
            transactionMasterHistory.Head = transactionMaster.Head;
            transactionMasterHistory.HeadDetailsHierarchyIdList = transactionMaster.HeadDetailsHierarchyIdList;
            transactionMasterHistory.HeadDetailsLeafId = transactionMaster.HeadDetailsLeafId;
            transactionMasterHistory.InvoiceOrBillNumber = transactionMaster.InvoiceOrBillNumber;
            transactionMasterHistory.IsActive = true;
            // History rows are themselves always active. A deactivated master is recorded as a
            // deleted row instead.
            transactionMasterHistory.IsDeleted = !transactionMaster.IsActive;
            transactionMasterHistory.Narration = transactionMaster.Narration;
            transactionMasterHistory.PettyCashIdList = transactionMaster.PettyCashIdList;
            transactionMasterHistory.PONumber = transactionMaster.PONumber;
            transactionMasterHistory.TransactionAmount = transactionMaster.TransactionAmount;
            transactionMasterHistory.TransactionDate = transactionMaster.TransactionDate;
            transactionMasterHistory.TransactionMasterId = transactionMaster.Id;
            transactionMasterHistory.TransactionModeValue = transactionMaster.TransactionModeValue;
            transactionMasterHistory.UpdatedBy = transactionMaster.UpdatedBy;
            transactionMasterHistory.UpdatedDate = transactionMaster.UpdatedDate;
            transactionMasterHistory.VoucherReceiptNumber = transactionMaster.VoucherReceiptNumber;
            transactionMasterHistory.VoucherReceiptPrefix = transactionMaster.VoucherReceiptPrefix;
            transactionMasterHistory.VoucherReceiptPrintedOn = transactionMaster.VoucherReceiptPrintedOn;
            //Set the change information
            SetChangeDetails(transactionMasterHistory, context);

            if (transactionMaster.TransactionMasterChequeDetails.Count > 0)
            {
                // Only the first cheque detail is written to history.
                TransactionMasterChequeDetail transactionMasterChequeDetail = transactionMaster.TransactionMasterChequeDetails.First();
                TransactionMasterChequeDetailsHistory newTransactionMasterChequeDetailsHistory = CreateTransactionMasterChequeDetailsHistoryObject(transactionMasterChequeDetail, context);
                // Cheque flags are added only when they differ from the master's. This keeps two
                // "added" values of 1 from summing to 2, which is the deleted value. A master edit
                // of 68 with a cheque value of 1 gives 69.
                if (transactionMasterHistory.ChangedFields != newTransactionMasterChequeDetailsHistory.ChangedFields)
                {
                    transactionMasterHistory.ChangedFields = transactionMasterHistory.ChangedFields + newTransactionMasterChequeDetailsHistory.ChangedFields;
                }
                transactionMasterHistory.TransactionMasterChequeDetailsHistories.Add(newTransactionMasterChequeDetailsHistory);
            }

            return transactionMasterHistory;
        }

        private TransactionMasterChequeDetailsHistory CreateTransactionMasterChequeDetailsHistoryObject(TransactionMasterChequeDetail transactionMasterChequeDetail, GalreLiaEntities context)
        {
            TransactionMasterChequeDetailsHistory transactionMasterChequeDetailsHistory = new TransactionMasterChequeDetailsHistory();
            transactionMasterChequeDetailsHistory.ChequeAmount = transactionMasterChequeDetail.ChequeAmount;
            transactionMasterChequeDetailsHistory.ChequeDate = transactionMasterChequeDetail.ChequeDate;
            transactionMasterChequeDetailsHistory.ChequeDrawnOnBank = transactionMasterChequeDetail.ChequeDrawnOnBank;
            transactionMasterChequeDetailsHistory.ChequeNumber = transactionMasterChequeDetail.ChequeNumber;
            transactionMasterChequeDetailsHistory.ChequeStatus = transactionMasterChequeDetail.ChequeStatus;
            transactionMasterChequeDetailsHistory.CreatedBy = transactionMasterChequeDetail.UpdatedBy;
            transactionMasterChequeDetailsHistory.CreatedDate = transactionMasterChequeDetail.UpdatedDate;
            transactionMasterChequeDetailsHistory.IsActive = true;
            transactionMasterChequeDetailsHistory.IsDeleted = !transactionMasterChequeDetail.IsActive;
            transactionMasterChequeDetailsHistory.Narration = transactionMasterChequeDetail.Narration;
            transactionMasterChequeDetailsHistory.TransactionMasterChequeDetailsId = transactionMasterChequeDetail.Id;
            transactionMasterChequeDetailsHistory.TransactionMasterId = transactionMasterChequeDetail.TransactionMasterId;
            transactionMasterChequeDetailsHistory.UpdatedBy = transactionMasterChequeDetail.UpdatedBy;
            transactionMasterChequeDetailsHistory.UpdatedDate = transactionMasterChequeDetail.UpdatedDate;
            //Set the change information
            SetChangeDetails(transactionMasterChequeDetailsHistory, context);
            return transactionMasterChequeDetailsHistory;
        }
        private void SetChangeDetails(TransactionMasterHistory toBeSavedTransactionMasterHistory, GalreLiaEntities context)
        {
            // The query goes to the database, so history rows added to the context but not yet
            // saved are not seen as the latest.
            IQueryable<TransactionMasterHistory> transactionMasterHistoryQueryable = context.TransactionMasterHistories.Where(t => t.TransactionMasterId == toBeSavedTransactionMasterHistory.TransactionMasterId);
            TransactionMasterHistory latestTransactionMasterHistory = transactionMasterHistoryQueryable.OrderByDescending(t => t.CreatedDate).FirstOrDefault();

            // ChangedFields is a bit set: 1 means added, 2 means deleted, and each edited field
            // adds its own power of two from 4 upward. A change of bank account plus amount gives
            // 4 + 64 = 68.
            if (latestTransactionMasterHistory == null)
            {
                //Most likely a new entry
                toBeSavedTransactionMasterHistory.ActionTaken = Utilities.ActionTaken.Insert.ToString();
                toBeSavedTransactionMasterHistory.ChangedFields = (int)Utilities.ChangedFields.NoChange;
            }
            else if (toBeSavedTransactionMasterHistory.IsDeleted)
            {
                toBeSavedTransactionMasterHistory.ActionTaken = Utilities.ActionTaken.Delete.ToString();
                toBeSavedTransactionMasterHistory.ChangedFields = (int)Utilities.ChangedFields.Deleted;
            }
            else
            {
                toBeSavedTransactionMasterHistory.ActionTaken = Utilities.ActionTaken.Update.ToString();
                int changedCount = 0;
                // Two nulls count as equal; one null and one value count as a change.
                if (!(latestTransactionMasterHistory.BankAccountsId == null && toBeSavedTransactionMasterHistory.BankAccountsId == null)
                    && !(latestTransactionMasterHistory.BankAccountsId != null && toBeSavedTransactionMasterHistory.BankAccountsId != null && ((int)latestTransactionMasterHistory.BankAccountsId).Equals(toBeSavedTransactionMasterHistory.BankAccountsId)))
                {
                    changedCount += (int)Utilities.ChangedFields.BankAccountsId;
                }

                if (!latestTransactionMasterHistory.TransactionModeValue.Equals(toBeSavedTransactionMasterHistory.TransactionModeValue))
                {
                    changedCount += (int)Utilities.ChangedFields.TransactionModeValue;
                }

                // Only the date part is compared, so a time-of-day difference alone is not a
                // change.
                if (!latestTransactionMasterHistory.TransactionDate.Date.Equals(toBeSavedTransactionMasterHistory.TransactionDate.Date))
                {
                    changedCount += (int)Utilities.ChangedFields.TransactionDate;
                }

                if (!(latestTransactionMasterHistory.BankDate == null && toBeSavedTransactionMasterHistory.BankDate == null)
                    && !(latestTransactionMasterHistory.BankDate != null && toBeSavedTransactionMasterHistory.BankDate != null && ((DateTime)latestTransactionMasterHistory.BankDate).Date.Equals(((DateTime)toBeSavedTransactionMasterHistory.BankDate).Date)))
                {
                    changedCount += (int)Utilities.ChangedFields.BankDate;
                }

                if (!latestTransactionMasterHistory.TransactionAmount.Equals(toBeSavedTransactionMasterHistory.TransactionAmount))
                {
                    changedCount += (int)Utilities.ChangedFields.TransactionAmount;
                }

                // Null and empty narrations are treated as the same value.
                if (!(string.IsNullOrEmpty(latestTransactionMasterHistory.Narration) && string.IsNullOrEmpty(toBeSavedTransactionMasterHistory.Narration))
                    && !(!string.IsNullOrEmpty(latestTransactionMasterHistory.Narration) && !string.IsNullOrEmpty(toBeSavedTransactionMasterHistory.Narration) && latestTransactionMasterHistory.Narration.Equals(toBeSavedTransactionMasterHistory.Narration)))
                {
                    changedCount += (int)Utilities.ChangedFields.Narration;
                }

                if (!Utils.IsCommaSeparatedListIdentical(latestTransactionMasterHistory.HeadDetailsHierarchyIdList, toBeSavedTransactionMasterHistory.HeadDetailsHierarchyIdList))
                {
                    changedCount += (int)Utilities.ChangedFields.HeadDetails;
                }

                // The list comparison ignores how Utils.IsCommaSeparatedListIdentical treats
                // order, but an empty list and a null list are treated as equal here.
                if (!(string.IsNullOrEmpty(latestTransactionMasterHistory.PettyCashIdList) && string.IsNullOrEmpty(toBeSavedTransactionMasterHistory.PettyCashIdList))
                    && !(!string.IsNullOrEmpty(latestTransactionMasterHistory.PettyCashIdList) && !string.IsNullOrEmpty(toBeSavedTransactionMasterHistory.PettyCashIdList) && Utils.IsCommaSeparatedListIdentical(latestTransactionMasterHistory.PettyCashIdList, toBeSavedTransactionMasterHistory.PettyCashIdList)))
                {
                    changedCount += (int)Utilities.ChangedFields.PettyCashDetails;
                }
                if (!(string.IsNullOrEmpty(latestTransactionMasterHistory.ExpenseApproverIdList) && string.IsNullOrEmpty(toBeSavedTransactionMasterHistory.ExpenseApproverIdList))
                    && !(!string.IsNullOrEmpty(latestTransactionMasterHistory.ExpenseApproverIdList) && !string.IsNullOrEmpty(toBeSavedTransactionMasterHistory.ExpenseApproverIdList) && Utils.IsCommaSeparatedListIdentical(latestTransactionMasterHistory.ExpenseApproverIdList, toBeSavedTransactionMasterHistory.ExpenseApproverIdList)))
                {
                    changedCount += (int)Utilities.ChangedFields.ExpenseApproverList;
                }

                // An edit with no detected field change is still stored as 1, never 0, so
                // ChangedFields is always nonzero.
                if (changedCount == 0)
                {
                    //IMPORTANT
                    changedCount = (int)Utilities.ChangedFields.NoChange;
                }
                toBeSavedTransactionMasterHistory.ChangedFields = changedCount;
            }
        }

        private void SetChangeDetails(TransactionMasterChequeDetailsHistory toBeSavedTransactionMasterChequeDetailsHistory, GalreLiaEntities context)
        {
            // Same rules as for the master's history, against the latest saved history row of the
            // same cheque detail. Only the cheque flags of Utilities.ChangedFields are used here.
            int chequeDetailsId = toBeSavedTransactionMasterChequeDetailsHistory.TransactionMasterChequeDetailsId;
            TransactionMasterChequeDetailsHistory latestHistory = context.TransactionMasterChequeDetailsHistories.Where(t => t.TransactionMasterChequeDetailsId == chequeDetailsId).OrderByDescending(t => t.CreatedDate).FirstOrDefault();

            if (latestHistory == null)
            {
                toBeSavedTransactionMasterChequeDetailsHistory.ActionTaken = Utilities.ActionTaken.Insert.ToString();
                toBeSavedTransactionMasterChequeDetailsHistory.ChangedFields = (int)Utilities.ChangedFields.NoChange;
            }
            else if (toBeSavedTransactionMasterChequeDetailsHistory.IsDeleted)
            {
                toBeSavedTransactionMasterChequeDetailsHistory.ActionTaken = Utilities.ActionTaken.Delete.ToString();
                toBeSavedTransactionMasterChequeDetailsHistory.ChangedFields = (int)Utilities.ChangedFields.Deleted;
            }
            else
            {
                toBeSavedTransactionMasterChequeDetailsHistory.ActionTaken = Utilities.ActionTaken.Update.ToString();
                int changedCount = 0;
                if (!Nullable.Equals(latestHistory.ChequeNumber, toBeSavedTransactionMasterChequeDetailsHistory.ChequeNumber))
                {
                    changedCount += (int)Utilities.ChangedFields.ChequeNumber;
                }

                // Only the date part is compared, as for the master's dates.
                if (!Nullable.Equals(latestHistory.ChequeDate?.Date, toBeSavedTransactionMasterChequeDetailsHistory.ChequeDate?.Date))
                {
                    changedCount += (int)Utilities.ChangedFields.ChequeDate;
                }

                // Null and empty texts are treated as the same value.
                if ((latestHistory.ChequeDrawnOnBank ?? string.Empty) != (toBeSavedTransactionMasterChequeDetailsHistory.ChequeDrawnOnBank ?? string.Empty))
                {
                    changedCount += (int)Utilities.ChangedFields.ChequeDrawnOnBank;
                }

                if ((latestHistory.Narration ?? string.Empty) != (toBeSavedTransactionMasterChequeDetailsHistory.Narration ?? string.Empty))
                {
                    changedCount += (int)Utilities.ChangedFields.ChequeNarration;
                }

                if (!latestHistory.ChequeAmount.Equals(toBeSavedTransactionMasterChequeDetailsHistory.ChequeAmount))
                {
                    changedCount += (int)Utilities.ChangedFields.ChequeAmount;
                }

                if (changedCount == 0)
                {
                    changedCount = (int)Utilities.ChangedFields.NoChange;
                }
                toBeSavedTransactionMasterChequeDetailsHistory.ChangedFields = changedCount;
            }
        }
    }
}
