/*
 * Computes balances for each bank account in the given list from its active transactions and
 * writes them back onto the same account objects. The expense and income sums give the available
 * balance. The same sums over transactions with a bank date give the reconciled balance, along
 * with the earliest and latest bank dates. Each Count, Sum, Max and Min runs as its own query, so
 * the context must stay open for the whole call.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.Entity;

#endregion

namespace PayexpDAL
{
    #region Data Access Handler

    /// <summary>
    /// This class will handle all the underlying davatbase operations for the application.
    /// </summary>
    public sealed partial class DataAccessHandler
    {
        #region Bank Account Round Off

        /// <summary>
        /// This method gets the aggregate of bank transaction amounts for the applied filters.
        /// </summary>
        /// <param name="bankAccountList">List of filters</param>
        /// <param name="context">Context object</param>
        /// <returns>Pass on the sent list of filters along with the summed aggregates.</returns>
        public List<BankAccount> SetBankBalancesOriginal(List<BankAccount> bankAccountList, GalreLiaEntities context)
        {
            IQueryable<TransactionMaster> resultSearch;

            decimal sumExpIn;
            decimal sumIncIn;

            IQueryable<TransactionMaster> complexQuery;
            decimal balanceExpIn;
            decimal balanceIncIn;

            foreach (BankAccount bankAccount in bankAccountList)
            {
                // Deferred query: nothing runs until Count or Sum, and it is reused for both head
                // filters.
                resultSearch = context.TransactionMasters.Where<TransactionMaster>(t => t.IsActive && t.BankAccountsId.HasValue && t.BankAccountsId.Value.Equals(bankAccount.Id));

                sumExpIn = 0;
                sumIncIn = 0;
                // In LINQ to Entities, summing a non-nullable decimal over no rows fails because
                // SQL SUM returns null, so each sum is guarded by a Count check and otherwise
                // stays zero.
                if (resultSearch.Count() > 0)
                {
                    if (resultSearch.Where(t => t.Head.Equals("head_expense")).Count() > 0)
                    {
                        sumExpIn = resultSearch.Where(t => t.Head.Equals("head_expense")).Sum(r => r.TransactionAmount);
                    }
                    if (resultSearch.Where(t => t.Head.Equals("head_income")).Count() > 0)
                    {
                        sumIncIn = resultSearch.Where(t => t.Head.Equals("head_income")).Sum(r => r.TransactionAmount);
                    }

                }

                // Example: opening 1000, income 500 and expense 200 give 1300; heads other than
                // these two are ignored.
                bankAccount.AvailableBalance = bankAccount.FinancialYearOpeningBalance + sumIncIn - sumExpIn;


                //Reconciled Balance Goes here
                complexQuery = context.TransactionMasters.Where<TransactionMaster>(t => t.IsActive && t.BankDate.HasValue && t.BankAccountsId.HasValue && t.BankAccountsId.Value.Equals(bankAccount.Id));
                // This tests all active transactions, not just dated ones, so an account with none
                // gets zero rather than its opening balance.
                if (resultSearch.Count() > 0)
                {
                    balanceExpIn = 0;
                    if (complexQuery.Where<TransactionMaster>(t => t.Head.Equals("head_expense")).Count() > 0)
                    {
                        balanceExpIn = complexQuery.Where<TransactionMaster>(t => t.Head.Equals("head_expense")).Sum(r => r.TransactionAmount);
                    }
                    balanceIncIn = 0;
                    if (complexQuery.Where(t => t.Head.Equals("head_income")).Count() > 0)
                    {
                        balanceIncIn = complexQuery.Where<TransactionMaster>(t => t.Head.Equals("head_income")).Sum(r => r.TransactionAmount);
                    }
                    bankAccount.ReonciledBalance = bankAccount.FinancialYearOpeningBalance + balanceIncIn - balanceExpIn;
                }
                else
                {
                    bankAccount.ReonciledBalance = 0;
                }

                // =========== Banking Time Management  ========= START
                bankAccount.LatestBankDateTimeInCurrentFY = complexQuery.Max(t => (DateTime?)t.BankDate.Value);
                // Casting to DateTime? makes Min, like the Max above, return null when the account
                // has no dated active transactions instead of throwing.
                bankAccount.EarliestBankDateTimeInCurrentFY = complexQuery.Min(t => (DateTime?)t.BankDate.Value);
                // =========== Banking Time Management  ========= END
            }
            // The same list instance comes back with its accounts updated in place.
            return bankAccountList;
        }

        #endregion
    }

    #endregion
}
