/*
 * Builds a LINQ query over the context's TransactionMasters and narrows it with one Where clause
 * for each criterion set in filterCriteria, so that every set filter must hold. Nothing runs
 * against the store until the final Count and ToList calls. totalNumberOfRecords is the count of
 * all matching rows before any paging. Results are ordered newest first, by transaction date or by
 * bank date, and are returned whole or as one page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utilities;

namespace PayexpDAL
{
    public sealed partial class DataAccessHandler
    {
        /// <summary>
        /// pageNumber and numberOfRecords, pass both or neither thats' it, not just one of them
        /// </summary>
        public List<TransactionMaster> GetFilteredTransactionMasterList(FilterCriteria filterCriteria, int? pageNumber, int? numberOfRecords, out int totalNumberOfRecords, GalreLiaEntities context)
        {
            // Throws when only one of the two paging arguments is given. For example, pageNumber 2
            // with a null numberOfRecords fails here, while both null returns every match.
            if (pageNumber.HasValue != numberOfRecords.HasValue)
            {
                throw new Utilities.DALException("Please provide both the page number and the number of records to fetch. Or, provide none i.e. pass null for both");
            }
            // The query is deferred and each later Where narrows it further, so the order in which
            // filters are added does not change the result.
            var query = from t in context.TransactionMasters select t;
            // When IncludeDeletedTransactions is null, only active rows are kept. When it is true,
            // no activity filter is added.
            if (filterCriteria.IncludeDeletedTransactions.HasValue)
            {
                if (!filterCriteria.IncludeDeletedTransactions.Value)
                {
                    query = query.Where(t => t.IsActive == false);
                }
            }
            else
            {
                query = query.Where(t => t.IsActive == true);
            }

            if (filterCriteria.ReconciliationMode)
            {
                // Drops rows whose Head and TransactionModeValue, joined with no separator, equal
                // this exact literal.
                query = query.Where(t => (t.Head + t.TransactionModeValue).Equals("head_expensetransaction_mode_cash") == false);
            }

            if (filterCriteria.TransactionMasterIdList.Count > 0)
            {
                query = query.Where(t => filterCriteria.TransactionMasterIdList.Contains(t.Id));
            }

            // Only DateFrom is checked here, and both bounds are inclusive.
            // TransactionDateSelected picks which date column is compared. The bank-date branch
            // also drops rows that have no BankDate.
            if (filterCriteria.DateFrom.HasValue)
            {
                if (filterCriteria.TransactionDateSelected)
                {
                    query = query.Where(t => t.TransactionDate.CompareTo(filterCriteria.DateFrom.Value) >= 0 && t.TransactionDate.CompareTo(filterCriteria.DateTo.Value) <= 0);
                }
                else
                {
                    query = query.Where(t => t.BankDate.HasValue && t.BankDate.Value.CompareTo(filterCriteria.DateFrom.Value) >= 0 && t.BankDate.Value.CompareTo(filterCriteria.DateTo.Value) <= 0);
                }
            }
            // Applied only when exactly one of the two flags is set. Both true or both false adds
            // no filter.
            if ((filterCriteria.OnlyReconciledRecords == filterCriteria.OnlyUnreconciledRecords) == false)
            {
                if (filterCriteria.OnlyReconciledRecords)
                    query = query.Where(t => t.BankDate.HasValue);
                else
                    query = query.Where(t => t.BankDate.HasValue == false);
            }

            // Same rule as above: one flag set picks expense or income rows, and both or neither
            // keeps both heads.
            if ((filterCriteria.OnlyIncomeRecords == filterCriteria.OnlyExpenseRecords) == false)
            {
                if (filterCriteria.OnlyExpenseRecords)
                    query = query.Where(t => t.Head.Equals("head_expense"));
                else
                    query = query.Where(t => t.Head.Equals("head_income"));
            }

            if (filterCriteria.BankAccountsIdList.Count > 0)
            {
                query = query.Where(t => (t.BankAccountsId.HasValue && filterCriteria.BankAccountsIdList.Contains(t.BankAccountsId.Value)));
            }
            if (filterCriteria.AmountFrom.HasValue)
            {
                query = query.Where(t => t.TransactionAmount >= filterCriteria.AmountFrom.Value && t.TransactionAmount <= filterCriteria.AmountTo.Value);
            }
            // Ids are wrapped in square brackets so they match whole tokens in the
            // HeadDetailsHierarchyIdList string. For example, id 7 becomes "[7]", which does not
            // match "[17]". A row passes if any of the given levels appears. The third id is used
            // only when the second is also set.
            if (filterCriteria.FirstHeadDetailsId.HasValue)
            {
                string firstHead = "[" + filterCriteria.FirstHeadDetailsId.Value.ToString() + "]";
                if (filterCriteria.SecondHeadDetailsId.HasValue && filterCriteria.ThirdHeadDetailsId.HasValue)
                {
                    string secondHead = "[" + filterCriteria.SecondHeadDetailsId.Value.ToString() + "]";
                    string thirdHead = "[" + filterCriteria.ThirdHeadDetailsId.Value.ToString() + "]";

                    query = query.Where(t => t.HeadDetailsHierarchyIdList.Contains(firstHead) || t.HeadDetailsHierarchyIdList.Contains(secondHead) || t.HeadDetailsHierarchyIdList.Contains(thirdHead));
                }
                else if (filterCriteria.SecondHeadDetailsId.HasValue)
                {
                    string secondHead = "[" + filterCriteria.SecondHeadDetailsId.Value.ToString() + "]";
                    query = query.Where(t => t.HeadDetailsHierarchyIdList.Contains(firstHead) || t.HeadDetailsHierarchyIdList.Contains(secondHead));
                }
                else
                {
                    query = query.Where(t => t.HeadDetailsHierarchyIdList.Contains(firstHead));
                }
            }
            if (filterCriteria.TransactionModeStringList.Count > 0)
            {
                query = query.Where(t => filterCriteria.TransactionModeStringList.Contains(t.TransactionModeValue));
            }
            if (filterCriteria.ExpenseApproverIdSquareBracketedList.Count > 0)
            {
                // The approver ids arrive already bracketed, and a row passes if its approver list
                // is non-empty and contains any one of them.
                query=query.Where(t => filterCriteria.ExpenseApproverIdSquareBracketedList.Any(r => !string.IsNullOrEmpty(t.ExpenseApproverIdList) && t.ExpenseApproverIdList.Contains(r)));
            }
            if (filterCriteria.BankAccountsIdList.Count > 0)
            {
                query = query.Where(t => (t.BankAccountsId.HasValue && filterCriteria.BankAccountsIdList.Contains(t.BankAccountsId.Value)));
            }
            if (!string.IsNullOrEmpty(filterCriteria.Narration))
            {
                // Both sides are lowercased, so the narration match is a case-insensitive
                // substring test.
                string narrationLowerCase = filterCriteria.Narration.ToLower();
                query = query.Where(t => t.Narration.ToLower().Contains(narrationLowerCase));
            }

            if (filterCriteria.ChequeNumberFrom.HasValue)
            {
                // A row passes if at least one of its cheque detail rows has a number within the
                // inclusive range.
                query = query.Where(t => t.TransactionMasterChequeDetails.Any(r => r.ChequeNumber >= filterCriteria.ChequeNumberFrom && r.ChequeNumber <= filterCriteria.ChequeNumberTo));
            }

            // True keeps expense rows and false keeps income rows, each restricted to the
            // inclusive voucher or receipt number range.
            if (filterCriteria.IsVoucherSelected.HasValue)
            {
                if (filterCriteria.IsVoucherSelected.Value)
                {
                    query = query.Where(t => t.Head.Equals("head_expense") && (t.VoucherReceiptNumber >= filterCriteria.VoucherReceiptFrom && t.VoucherReceiptNumber <= filterCriteria.VoucherReceiptTo));
                }
                else
                {
                    query = query.Where(t => t.Head.Equals("head_income") && (t.VoucherReceiptNumber >= filterCriteria.VoucherReceiptFrom && t.VoucherReceiptNumber <= filterCriteria.VoucherReceiptTo));
                }
            }
            // The count is taken before Skip and Take, so it reports all matches rather than the
            // page size. Pages are zero-based: pageNumber 2 with 20 records skips 40 rows and
            // returns rows 41 to 60.
            if (filterCriteria.TransactionDateSelected)
            {
                if (pageNumber.HasValue == false)
                {
                    totalNumberOfRecords = query.Count();
                    return query.OrderByDescending(t => t.TransactionDate).ToList();
                }
                else
                {
                    totalNumberOfRecords = query.Count();
                    return query.OrderByDescending(t => t.TransactionDate).Skip(pageNumber.Value * numberOfRecords.Value).Take(numberOfRecords.Value).ToList();
                }
            }
            else
            {
                // This branch orders by bank date instead, using the same count and paging
                // arithmetic as above.
                if (pageNumber.HasValue == false)
                {
                    totalNumberOfRecords = query.Count();
                    return query.OrderByDescending(t => t.BankDate.Value).ToList();
                }
                else
                {
                    totalNumberOfRecords = query.Count();
                    return query.OrderByDescending(t => t.BankDate.Value).Skip(pageNumber.Value * numberOfRecords.Value).Take(numberOfRecords.Value).ToList();
                }
            }
        }
    }
}
