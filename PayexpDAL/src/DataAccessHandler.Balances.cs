/*
 * Computes balance figures for bank accounts and transactions from active TransactionMaster rows
 * in the given GalreLiaEntities context, and returns paged lists of transactions. Balances start
 * from an account's FinancialYearOpeningBalance, add "head_income" rows and subtract expense rows;
 * the "reconciled" figures count only rows that carry a BankDate. The Set methods write computed
 * values onto entity objects and return a list without saving anything. Every method queries
 * through the caller's context, and the paging methods treat the page number as zero-based.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utilities;
using System.Data.Objects.SqlClient;


namespace PayexpDAL
{
    public sealed partial class DataAccessHandler
    {
        /// <summary>
        /// For each account, sets AvailableBalance, ReonciledBalance and the earliest and latest
        /// BankDate among its active bank-dated rows, then returns the same list it was given.
        /// </summary>
        public List<BankAccount> SetBankBalances(List<BankAccount> bankAccountList, GalreLiaEntities context)
        {

            foreach (var bankAccount in bankAccountList)
            {
                // IQueryable, so each Count and Sum below runs its own query against the context.
                IQueryable<TransactionMaster> transactionMasterList = context.TransactionMasters.Where(t => t.IsActive && t.BankAccountsId.HasValue && t.BankAccountsId.Value.Equals(bankAccount.Id));
                decimal totalExpenses = 0, totalIncome = 0;
                IQueryable<TransactionMaster> expenses, income, allBankTransactionsForAccount;
                decimal totalExpensesWithBankDate;
                IQueryable<TransactionMaster> expensesWithBankDate;
                decimal totalIncomeWithBankDate;
                IQueryable<TransactionMaster> incomeWithBankDate;


                if (transactionMasterList.Count() > 0)
                {
                    // Each Sum runs only after a non-zero Count, so a total stays 0 when no rows
                    // match.
                    expenses = transactionMasterList.Where(t => t.Head.Equals("head_expense"));
                    if (expenses.Count() > 0)
                    {
                        totalExpenses = expenses.Sum(r => r.TransactionAmount);
                    }

                    // AvailableBalance counts every active expense but only income rows that
                    // already have a BankDate. For example, an opening balance of 1000, expenses
                    // of 300 and banked income of 500 give 1200, while an unbanked income of 200
                    // is left out.
                    income = transactionMasterList.Where(t => t.Head.Equals("head_income") && t.BankDate.HasValue);
                    if (income.Count() > 0)
                    {
                        totalIncome = income.Sum(r => r.TransactionAmount);
                    }

                }
                bankAccount.AvailableBalance = bankAccount.FinancialYearOpeningBalance + totalIncome - totalExpenses;



                // Uses the same filter as transactionMasterList plus a present BankDate, and feeds
                // both the reconciled totals and the date range.
                allBankTransactionsForAccount = context.TransactionMasters.Where(t => t.IsActive && t.BankDate.HasValue && t.BankAccountsId.HasValue
                && t.BankAccountsId.Value.Equals(bankAccount.Id));

                // The guard tests the unfiltered list. An account with active rows but none
                // bank-dated still gets its opening balance, because both totals stay 0. An
                // account with no active rows at all gets 0.
                if (transactionMasterList.Count() > 0)
                {
                    totalExpensesWithBankDate = 0;
                    expensesWithBankDate = allBankTransactionsForAccount.Where(t => t.Head.Equals("head_expense"));
                    if (expensesWithBankDate.Count() > 0)
                    {
                        totalExpensesWithBankDate = expensesWithBankDate.Sum(r => r.TransactionAmount);
                    }

                    totalIncomeWithBankDate = 0;
                    incomeWithBankDate = allBankTransactionsForAccount.Where(t => t.Head.Equals("head_income"));
                    if (incomeWithBankDate.Count() > 0)
                    {
                        totalIncomeWithBankDate = incomeWithBankDate.Sum(r => r.TransactionAmount);
                    }
                    bankAccount.ReonciledBalance = bankAccount.FinancialYearOpeningBalance + totalIncomeWithBankDate - totalExpensesWithBankDate;
                }
                else
                {
                    bankAccount.ReonciledBalance = 0;
                }


                // BankDate is nullable, so an account with no bank-dated rows gets null for both
                // dates.
                bankAccount.LatestBankDateTimeInCurrentFY = allBankTransactionsForAccount.Max(t => t.BankDate);


                bankAccount.EarliestBankDateTimeInCurrentFY = allBankTransactionsForAccount.Min(t => t.BankDate);

            }

            return bankAccountList;
        }

        /// <summary>
        /// Returns one page of active bank-dated rows for the account, newest BankDate first.
        /// totalNoOfRecords is the count before paging.
        /// </summary>
        public List<TransactionMaster> GetReconciledBankRecords(int bankAccountsId, int? pageNumber, int? numberOfRecords, out int totalNoOfRecords,
            GalreLiaEntities context)
        {
            // With the check below, a call missing either paging value throws, so both .Value
            // reads further down always have values.
            if (!pageNumber.HasValue && !numberOfRecords.HasValue)
            {
                throw new DALException("Please provide both the page number and the number of records to fetch.");
            }

            if(pageNumber.HasValue != numberOfRecords.HasValue)
            {
                throw new DALException("Please provide both the page number and the number of records to fetch.");
            }

            IQueryable<TransactionMaster> transactionMasterListIncExp = context.TransactionMasters.Where(t => t.IsActive && t.BankDate.HasValue && t.BankAccountsId.HasValue && t.BankAccountsId.Value.Equals(bankAccountsId));

            totalNoOfRecords = transactionMasterListIncExp.Count();
            // Pages are zero-based. For example, pageNumber 2 with numberOfRecords 10 skips 20
            // rows and returns rows 21 to 30.
            return transactionMasterListIncExp.OrderByDescending(t => t.BankDate.Value).
                Skip(pageNumber.Value * numberOfRecords.Value).Take(numberOfRecords.Value).ToList();
        }


        /// <summary>
        /// Sets each row's RollOverAmount to its TransactionAmount minus the active usages recorded
        /// against it under the given petty cash id, using one query per row.
        /// </summary>
        public List<TransactionMaster> SetRollOverAmount(List<TransactionMaster> transactionMasterList, int pettyCashIdForRollOverAmount, GalreLiaEntities context)
        {
            decimal totalUsedUpAmt;

            foreach (var cashExpenseTransactionMaster in transactionMasterList)
            {
                // Sum over no rows gives null, which counts as nothing used.
                totalUsedUpAmt = context.PettyCashUsages.Where(t => t.IsActive && t.PettyCashId.Equals(pettyCashIdForRollOverAmount) && t.TransactionMasterId.Equals(cashExpenseTransactionMaster.Id)).Sum(r => (decimal?)r.UsedUpAmount) ?? 0;
                // For example, an amount of 500 with usages of 200 and 120 gives 180.
                cashExpenseTransactionMaster.RollOverAmount = cashExpenseTransactionMaster.TransactionAmount - totalUsedUpAmt;

            }

            return transactionMasterList;
        }

        /// <summary>
        /// Builds a running balance over the account's rows and returns the rows that match the
        /// input list, newest first, with CurrentBalance set. The returned objects are the entities
        /// loaded from the context, not the input objects.
        /// </summary>
        public List<TransactionMaster> SetCurrentBalance(List<TransactionMaster> transactionMasterList, bool isBankDateSelected,
          int bankAccountsId, GalreLiaEntities context)
        {
            // When the input is empty, or no active account has this id, the input comes back
            // unchanged with no balances set.
            if (transactionMasterList.Count == 0)
            {
                return transactionMasterList;
            }


            var bankAccount = context.BankAccounts.Where(t => t.IsActive && t.Id.Equals(bankAccountsId)).FirstOrDefault();
            if (bankAccount == null)
            {
                return transactionMasterList;
            }

            DateTime maxDateTime;

            // The latest input date becomes the cut-off. In bank-date mode every input row must
            // have a BankDate, or .Value throws InvalidOperationException.
            if (isBankDateSelected)
            {
                maxDateTime = transactionMasterList.Max(t => t.BankDate.Value);
            }
            else
            {
                maxDateTime = transactionMasterList.Max(t => t.TransactionDate);
            }

            List<TransactionMaster> transactionMasterListUptoSelectedDate = new List<TransactionMaster>();

            if (isBankDateSelected)
            {
                // Loads every account row up to the cut-off, not just the inputs, in ascending
                // date order so the balance builds up chronologically. Bank-date mode also drops
                // rows without a BankDate.
                transactionMasterListUptoSelectedDate.AddRange(context.TransactionMasters.Where(t => t.IsActive &&
                t.BankDate.HasValue && t.BankAccountsId.HasValue && t.BankAccountsId.Value.Equals(bankAccountsId) &&
                t.BankDate.Value.CompareTo(maxDateTime) <= 0).OrderBy(m => m.BankDate.Value).ToList());
            }
            else
            {
                transactionMasterListUptoSelectedDate.AddRange(context.TransactionMasters.Where(t => t.IsActive
                && t.BankAccountsId.HasValue && t.BankAccountsId.Value.Equals(bankAccountsId)
                && t.TransactionDate.CompareTo(maxDateTime) <= 0).OrderBy(m => m.TransactionDate).ToList());
            }


            decimal balanceTransactionWise = bankAccount.FinancialYearOpeningBalance;


            #region
            //Set current balance of each income and expense transaction
            foreach (var transactionMaster in transactionMasterListUptoSelectedDate)
            {
                // Any head other than "head_income" is subtracted. For example, an opening balance
                // of 1000 plus an income of 200 gives 1200, and a following expense of 50 gives
                // 1150.
                if (transactionMaster.Head.Equals("head_income"))
                {
                    transactionMaster.CurrentBalance = balanceTransactionWise + transactionMaster.TransactionAmount;
                }
                else
                {
                    transactionMaster.CurrentBalance = balanceTransactionWise - transactionMaster.TransactionAmount;
                }

                balanceTransactionWise = transactionMaster.CurrentBalance; //Each transaction balance becomes the opening balance for next transaction 
            }

            // Keeps only rows that appear in the input list. Removed rows have already fed the
            // running balance, so the kept rows show balances that include them.
            for (int j = 0; j < transactionMasterListUptoSelectedDate.Count; j++)
            {
                TransactionMaster transactionMasterWithCurrentBalanceSet = transactionMasterListUptoSelectedDate[j];
                // A row is kept only if both Id and HeadDetailsLeafId match an entry in the input list.
                if (transactionMasterList.Where(t => t.Id.Equals(transactionMasterWithCurrentBalanceSet.Id) && t.HeadDetailsLeafId.Equals(transactionMasterWithCurrentBalanceSet.HeadDetailsLeafId)).FirstOrDefault() == null)
                {
                    transactionMasterListUptoSelectedDate.RemoveAt(j);
                    // Stepping j back after RemoveAt re-checks the element that moved into
                    // position j, so no row is skipped.
                    j--;
                }
            }

            //Show the descending order of balances
            if (isBankDateSelected)
            {
                // Sorts newest first for display only, since the balances were already fixed in
                // the ascending pass.
                transactionMasterListUptoSelectedDate = transactionMasterListUptoSelectedDate.OrderByDescending(m => m.BankDate.Value).ToList();
            }
            else
            {
                transactionMasterListUptoSelectedDate = transactionMasterListUptoSelectedDate.OrderByDescending(m => m.TransactionDate).ToList();
            }


            #endregion

            return transactionMasterListUptoSelectedDate;
        }

        /// <summary>
        /// Returns one zero-based page of active rows, newest TransactionDate first, with their
        /// cheque details included. totalRows counts all active rows.
        /// </summary>
        public List<TransactionMaster> GetTransactionMasterListAll(int pageNumber, int numberOfRows, out int totalRows, GalreLiaEntities context)
        {
            totalRows = context.TransactionMasters.Include("TransactionMasterChequeDetails").Where(t => t.IsActive).Count();

            var transactionMasterList = context.TransactionMasters.Include("TransactionMasterChequeDetails").Where(t => t.IsActive).OrderByDescending(r => r.TransactionDate).Skip(pageNumber * numberOfRows).Take(numberOfRows).ToList();

            // Runs on the paged rows only, after totalRows has already been counted.
            RemoveDeletedChildEntriesFromTransactionMaster(transactionMasterList);

            return transactionMasterList;
        }
    }
}
