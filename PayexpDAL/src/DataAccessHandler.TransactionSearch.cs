/*
 * Searches transaction masters through the supplied entity context and returns only active ones.
 * The filters are an inclusive date range, an inclusive amount range, a transaction-type substring
 * and a narration substring. A type string is first turned into a list of matching master ids,
 * which the later queries use as an extra filter. Four query blocks follow, and which one runs
 * depends on which range pairs are complete; their conditions exclude each other, so at most one
 * adds rows. The collected list is passed to RemoveDeletedChildEntriesFromTransactionMaster before
 * it is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq.Expressions;

namespace PayexpDAL
{
    public sealed partial class DataAccessHandler
    {
        /// <summary>
        /// A range counts only when both of its ends are non-null, and a single bound is ignored as
        /// if that range were absent. If neither range is complete and narration is null or empty,
        /// no block runs and the result is an empty list, even when transaction types are given.
        /// </summary>
        public List<TransactionMaster> GetTransactionMasterListNOTUSED( DateTime? transactionDateFrom, DateTime? transactionDateTo, int? amountFrom, int? amountTo, string containsTheseTransactionTypes, string narration, GalreLiaEntities context)
        {
            List<TransactionMaster> transactionMasterList = new List<TransactionMaster>();
            // Holds the ids of masters whose hierarchy string matches the requested types, and
            // stays empty when no type string is given.
            List<int> transactionMasterIdList = new List<int>();
            
            if(!string.IsNullOrEmpty(containsTheseTransactionTypes))
            {
                // Matching is a plain substring test on HeadDetailsHierarchyIdList and does not
                // check IsActive, because the later queries apply the activity check. Distinct
                // drops repeated ids.
                transactionMasterIdList.AddRange( context.TransactionMasters.Where(t=>t.HeadDetailsHierarchyIdList.Contains(containsTheseTransactionTypes)).Select(r=>r.Id).Distinct());
            }

            // Runs when both ranges are complete. For example, with both dates given, amountFrom
            // 100 and amountTo 500, it keeps active masters inside the dates whose
            // TransactionAmount is from 100 through 500, both ends included.
            if (transactionDateFrom != null && transactionDateTo != null && amountFrom != null && amountTo != null)
            {
                // The id list is used as a filter whenever transaction types are given, so types
                // that no master matches give an empty result.
                if (string.IsNullOrEmpty(containsTheseTransactionTypes))
                {
                    if (!string.IsNullOrEmpty(narration))
                    {
                        // Narration is compared after lower-casing and trimming both sides, so a
                        // search for "  Rent " matches any narration containing "rent".
                        transactionMasterList.AddRange(context.TransactionMasters.Where(t => t.IsActive && t.TransactionDate >= transactionDateFrom.Value && t.TransactionDate <= transactionDateTo.Value && t.TransactionAmount >= amountFrom.Value && t.TransactionAmount <= amountTo.Value && t.Narration.ToLower().Trim().Contains(narration.ToLower().Trim())).ToList());
                    }
                    else
                    {
                        transactionMasterList.AddRange(context.TransactionMasters.Where(t => t.IsActive && t.TransactionDate >= transactionDateFrom.Value && t.TransactionDate <= transactionDateTo.Value && t.TransactionAmount >= amountFrom.Value && t.TransactionAmount <= amountTo.Value ).ToList());
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(narration))
                    {
                        transactionMasterList.AddRange(context.TransactionMasters.Where(t => t.IsActive && transactionMasterIdList.Contains(t.Id) && t.TransactionDate >= transactionDateFrom.Value && t.TransactionDate <= transactionDateTo.Value && t.TransactionAmount >= amountFrom.Value && t.TransactionAmount <= amountTo.Value && t.Narration.ToLower().Trim().Contains(narration.ToLower().Trim())).ToList());
                    }
                    else
                    {
                        transactionMasterList.AddRange(context.TransactionMasters.Where(t => t.IsActive && transactionMasterIdList.Contains(t.Id) && t.TransactionDate >= transactionDateFrom.Value && t.TransactionDate <= transactionDateTo.Value && t.TransactionAmount >= amountFrom.Value && t.TransactionAmount <= amountTo.Value).ToList());
                    }
                }
            }

            // Runs when the dates are complete but the amount range is not. For example,
            // amountFrom 100 with amountTo null lands here, the lone amount bound is dropped, and
            // only the dates filter.
            if (transactionDateFrom != null && transactionDateTo != null && (amountFrom == null || amountTo == null))
            {
                if (string.IsNullOrEmpty(containsTheseTransactionTypes))
                {
                    if (!string.IsNullOrEmpty(narration))
                    {
                        transactionMasterList.AddRange(context.TransactionMasters.Where(t => t.IsActive && t.TransactionDate >= transactionDateFrom.Value && t.TransactionDate <= transactionDateTo.Value && t.Narration.ToLower().Trim().Contains(narration.ToLower().Trim())).ToList());
                    }
                    else
                    {
                        transactionMasterList.AddRange(context.TransactionMasters.Where(t => t.IsActive && t.TransactionDate >= transactionDateFrom.Value && t.TransactionDate <= transactionDateTo.Value).ToList());
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(narration))
                    {
                        transactionMasterList.AddRange(context.TransactionMasters.Where(t => t.IsActive && transactionMasterIdList.Contains(t.Id) && t.TransactionDate >= transactionDateFrom.Value && t.TransactionDate <= transactionDateTo.Value && t.Narration.ToLower().Trim().Contains(narration.ToLower().Trim())).ToList());
                    }
                    else
                    {
                        transactionMasterList.AddRange(context.TransactionMasters.Where(t => t.IsActive && transactionMasterIdList.Contains(t.Id) && t.TransactionDate >= transactionDateFrom.Value && t.TransactionDate <= transactionDateTo.Value).ToList());
                    }
                }
            }

            // Mirrors the previous block with the roles swapped: the amounts are complete and the
            // date range is not, so any single date bound is ignored.
            if (amountFrom != null && amountTo != null && (transactionDateFrom == null || transactionDateTo == null))
            {
                if (string.IsNullOrEmpty(containsTheseTransactionTypes))
                {
                    if (!string.IsNullOrEmpty(narration))
                    {
                        transactionMasterList.AddRange(context.TransactionMasters.Where(t => t.IsActive && t.TransactionAmount >= amountFrom.Value && t.TransactionAmount <= amountTo.Value && t.Narration.ToLower().Trim().Contains(narration.ToLower().Trim())).ToList());
                    }
                    else
                    {
                        transactionMasterList.AddRange(context.TransactionMasters.Where(t => t.IsActive && t.TransactionAmount >= amountFrom.Value && t.TransactionAmount <= amountTo.Value).ToList());
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(narration))
                    {
                        transactionMasterList.AddRange(context.TransactionMasters.Where(t => t.IsActive && transactionMasterIdList.Contains(t.Id) && t.TransactionAmount >= amountFrom.Value && t.TransactionAmount <= amountTo.Value && t.Narration.ToLower().Trim().Contains(narration.ToLower().Trim())).ToList());
                    }
                    else
                    {
                        transactionMasterList.AddRange(context.TransactionMasters.Where(t => t.IsActive && transactionMasterIdList.Contains(t.Id) && t.TransactionAmount >= amountFrom.Value && t.TransactionAmount <= amountTo.Value).ToList());
                    }
                }
            }

            // With no complete range, the narration alone drives the search, and without a
            // narration this block is skipped as well.
            if ((amountFrom == null || amountTo == null) && (transactionDateFrom == null || transactionDateTo == null) && !string.IsNullOrEmpty(narration))
            {
                if (string.IsNullOrEmpty(containsTheseTransactionTypes))
                {
                    transactionMasterList.AddRange(context.TransactionMasters.Where(t => t.IsActive && t.Narration.ToLower().Trim().Contains(narration.ToLower().Trim())).ToList());
                }
                else
                {
                    // The type id list narrows the narration match here in the same way it does in
                    // the range blocks.
                    transactionMasterList.AddRange(context.TransactionMasters.Where(t => t.IsActive && transactionMasterIdList.Contains(t.Id) && t.Narration.ToLower().Trim().Contains(narration.ToLower().Trim())).ToList());
                }
            }

            // Runs on whatever the one matching block produced, including an empty list when no
            // block ran.
            RemoveDeletedChildEntriesFromTransactionMaster(transactionMasterList);

            // The list is built fresh in this call, and the entities in it come from the context
            // passed in.
            return transactionMasterList;
        }
    }
}
