/*
 * Returns up to 25 active transactions that have no bank date, oldest or newest first by
 * transaction date, leaving out cash expense entries, using the context the caller passes in. The
 * second method returns null with a count of zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PayexpDAL
{
    public sealed partial class DataAccessHandler
    {

        public List<TransactionMaster> GetUnreconciledTransactionMasterList(bool isAscending, GalreLiaEntities context)
        {

            List<TransactionMaster> lstUnreconciledRecords;
            // This query is not run by itself; Contains folds it into each listing query below as
            // a subquery, so the exclusion happens in one database round trip.
            var idsToExclude = context.TransactionMasters.Where(t => t.IsActive== true
                    && t.BankDate == null
                    && t.Head == "head_expense"
                    && t.TransactionModeValue == "transaction_mode_cash")
                .Select(u => u.Id);
            if (isAscending)
            {
                // Ordering comes before Take, so ascending yields the 25 earliest-dated records.
                lstUnreconciledRecords = context.TransactionMasters
                    .Where(t => t.IsActive == true
                        && t.BankDate == null
                        && !idsToExclude.Contains(t.Id))
                    .OrderBy(r => r.TransactionDate).Take(25).ToList();
            }
            else
            {
                // The same filter, but descending, so the 25 most recent records come back.
                lstUnreconciledRecords = context.TransactionMasters.Where(t => t.IsActive == true
                        && t.BankDate == null
                        && !idsToExclude.Contains(t.Id))
                    .OrderByDescending(r => r.TransactionDate).Take(25).ToList();
            }
            return lstUnreconciledRecords;

        }

        public List<TransactionMaster> GetFilteredTransactionMasterListOriginal(FilterCriteria filterCriteria, int? pageNumber, int? numberOfRecords, out int totalNumberOfRecords, GalreLiaEntities context)
        {
            // An out parameter must be assigned on every path, so the count is set before
            // returning.
            totalNumberOfRecords = 0;
            return null;

        }

    }
}
