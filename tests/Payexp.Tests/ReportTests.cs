/*
 * Checks the handler's filtering, paging, balance, running-balance and reconciliation calls
 * against one small set of books built anew for each test. The constructor creates two bank
 * accounts and zeroed sequence numbers. It then saves five transactions in one call and
 * deactivates one. Everything goes through a single context field that all tests share, so
 * entities the handler returns through it are the same tracked instances. Filter and AssertFound
 * run a FilterCriteria edited by a lambda and compare the matched ids in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PayexpDAL;
using Utilities;
using Xunit;

namespace Payexp.Tests
{
    /// <summary>Filtering, balances and reconciliation over one small set of books.</summary>
    public class ReportTests : DatabaseTest
    {
        /// <summary>
        /// Kept for the whole test so that bankA, bankB and the entries stay tracked, and the
        /// handler's updates show on these objects directly.
        /// </summary>
        private readonly GalreLiaEntities context = new GalreLiaEntities();
        private readonly BankAccount bankA, bankB;
        private readonly TransactionMaster donation, rent, withdrawal, undated, deleted;

        public ReportTests()
        {
            SettingsAndStaticListLoader.LoadStaticList();
            bankA = AddBankAccount(context, "bankname_city", 10000);
            bankB = AddBankAccount(context, "bankname_other", 5000);
            AddSequenceNumbers(context, 0, 0);
            // The books by day: donation, income of 1000 to bank A on day 5, cleared on day 6;
            // rent, expense of 200 from bank B on day 10 with cheque 555 and approvers 1 and 2;
            // withdrawal, petty cash 300 from bank A on day 15; undated, income of 400 to bank A
            // on day 18 with no bank date; deleted, income of 50 on day 20.
            donation = Entry("head_income", "transaction_mode_cheque", 1000, 5, bankA.Id, "[1],[2],[5]");
            donation.BankDate = Day(6);
            donation.Narration = "Donation from Asha";
            rent = Entry("head_expense", "transaction_mode_cheque", 200, 10, bankB.Id, "[1],[3],[15]");
            rent.Narration = "Office RENT";
            rent.ExpenseApproverIdList = "[1],[2]";
            rent.TransactionMasterChequeDetails.Add(Cheque(555, 200, 10));
            withdrawal = Entry("head_expense", "transaction_mode_pettycashwithdrawal", 300, 15, bankA.Id, "[1],[3],[5]");
            undated = Entry("head_income", "transaction_mode_cheque", 400, 18, bankA.Id, "[1],[2]");
            deleted = Entry("head_income", "transaction_mode_cheque", 50, 20, bankA.Id);
            // Saved together in this order; the filters below expect receipt numbers 1 and 2 on
            // donation and undated and voucher number 2 on withdrawal.
            Save(context, donation, rent, withdrawal, undated, deleted);
            // Deactivated and saved again, so deleted is stored as inactive.
            deleted.IsActive = false;
            Save(context, deleted);
        }

        private List<TransactionMaster> Filter(Action<FilterCriteria> set)
        {
            FilterCriteria criteria = new FilterCriteria(false);
            set(criteria);
            int total;
            // With no page index or size every match comes back, so total must equal the list
            // count.
            List<TransactionMaster> found = Handler.GetFilteredTransactionMasterList(criteria, null, null, out total, context);
            Assert.Equal(found.Count, total);
            return found;
        }

        private void AssertFound(Action<FilterCriteria> set, params TransactionMaster[] expected)
        {
            Assert.Equal(expected.Select(t => t.Id).OrderBy(i => i), Filter(set).Select(t => t.Id).OrderBy(i => i));
        }

        [Fact]
        public void EachFilterGroupNarrowsTheResult()
        {
            // With nothing set, deleted entries are left out.
            AssertFound(c => { }, donation, rent, withdrawal, undated);
            // Date bounds are inclusive, so day 10 takes rent in.
            AssertFound(c => { c.DateFrom = Day(4); c.DateTo = Day(10); }, donation, rent);
            // With TransactionDateSelected off the filter uses the bank date, and only donation
            // has one on day 6.
            AssertFound(c => { c.TransactionDateSelected = false; c.DateFrom = Day(6); c.DateTo = Day(6); }, donation);
            AssertFound(c => { c.AmountFrom = 250; c.AmountTo = 1000; }, donation, withdrawal, undated);
            // Head ids are looked for in the hierarchy lists: [5] appears in donation's and
            // withdrawal's.
            AssertFound(c => c.FirstHeadDetailsId = 5, donation, withdrawal);
            // A second head id widens the match: [15] adds rent.
            AssertFound(c => { c.FirstHeadDetailsId = 5; c.SecondHeadDetailsId = 15; }, donation, rent, withdrawal);
            AssertFound(c => c.TransactionModeList = SettingsAndStaticListLoader.TransactionModeList.Where(t => t.ListItemCode == "transaction_mode_pettycashwithdrawal").ToList(), withdrawal);
            // Approver 2 is in rent's list "[1],[2]".
            AssertFound(c => c.ExpenseApproverList.Add(new ExpenseApprover { Id = 2 }), rent);
            AssertFound(c => c.BankAccountsList.Add(bankB), rent);
            // The narration match ignores case: "rent" finds "Office RENT".
            AssertFound(c => c.Narration = "rent", rent);
            AssertFound(c => { c.ChequeNumberFrom = 550; c.ChequeNumberTo = 560; }, rent);
            // IsVoucherSelected true searches voucher numbers, which only the expenses here carry;
            // false searches receipt numbers, carried by the incomes.
            AssertFound(c => { c.IsVoucherSelected = true; c.VoucherReceiptFrom = 2; c.VoucherReceiptTo = 2; }, withdrawal);
            AssertFound(c => { c.IsVoucherSelected = false; c.VoucherReceiptFrom = 1; c.VoucherReceiptTo = 2; }, donation, undated);
            // Reconciled means having a bank date.
            AssertFound(c => c.OnlyReconciledRecords = true, donation);
            AssertFound(c => c.OnlyUnreconciledRecords = true, rent, withdrawal, undated);
            AssertFound(c => c.OnlyIncomeRecords = true, donation, undated);
            AssertFound(c => c.OnlyExpenseRecords = true, rent, withdrawal);
            // IncludeDeletedTransactions false returns only deleted entries and true returns all,
            // while leaving it unset excludes them.
            AssertFound(c => c.IncludeDeletedTransactions = false, deleted);
            AssertFound(c => c.IncludeDeletedTransactions = true, donation, rent, withdrawal, undated, deleted);
            // An id list still obeys the other rules, so deleted is dropped.
            AssertFound(c => c.TransactionMasterIdList = new List<int> { rent.Id, deleted.Id }, rent);
        }

        [Fact]
        public void FilterPagesNeedBothValuesAndCountAllMatches()
        {
            FilterCriteria criteria = new FilterCriteria(true);
            int total;
            // A page index without a size throws.
            Assert.Throws<DALException>(() => Handler.GetFilteredTransactionMasterList(criteria, 0, null, out total, context));
            // Matches run newest first (days 18, 15, 10, 5), so page 1 of size 3 skips three and
            // leaves donation, while total still counts all four.
            List<TransactionMaster> page = Handler.GetFilteredTransactionMasterList(criteria, 1, 3, out total, context);
            Assert.Equal(4, total);
            Assert.Equal(new[] { donation.Id }, page.Select(t => t.Id));
        }

        [Fact]
        public void FiltersUsedAsTextListsEachFilterInUse()
        {
            FilterCriteria criteria = new FilterCriteria(false) { DateFrom = new DateTime(2024, 4, 1), DateTo = new DateTime(2024, 4, 30), AmountFrom = 10, AmountTo = 20, Narration = "rent", IsVoucherSelected = false, VoucherReceiptFrom = 1, VoucherReceiptTo = 9, IncludeDeletedTransactions = false };
            criteria.FirstHeadDetailsId = 8;
            criteria.FirstHeadDetailsHierarchy = new List<TransactionType> { new TransactionType { Name = "Expense" }, new TransactionType { Name = "Rent" } };
            criteria.ExpenseApproverList.Add(new ExpenseApprover { FirstName = "Asha", LastName = "Rao" });
            criteria.BankAccountsList.Add(bankA);
            criteria.TransactionModeList = SettingsAndStaticListLoader.TransactionModeList.Take(1).ToList();
            // Each filter in use adds a clause joined by " And ": dates as d-MMM-yyyy, amounts
            // prefixed INR, the head hierarchy joined by "-->", the first mode's display name, the
            // approver's full name and the bank's display name; IsVoucherSelected false names
            // receipt numbers and IncludeDeletedTransactions false adds the only-deleted clause.
            Assert.Equal("This report contains transactions which match the criteria: Transaction date from '1-Apr-2024' To '30-Apr-2024' And Amount from 'INR 10' to 'INR 20' And Narration contains the word(s) 'rent' And Head details under ''Expense-->Rent'' And Transaction mode is 'Cash' And Expense approver is 'Asha Rao' And Transaction bank is 'City Bank' And Receipt number from '1' to '9' And Fetch only deleted transactions", criteria.FiltersUsedAsText);
        }

        [Fact]
        public void BankBalancesCountTheRightEntries()
        {
            // A third account with no entries, so three accounts now exist for the year.
            BankAccount empty = AddBankAccount(context, "bankname_empty", 700);
            Assert.Equal(3, Handler.GetAllBankAccounts(Utils.FinancialYear, context).Count);
            // The same context returns the very instance it already tracks.
            Assert.Same(bankB, Handler.GetBankAccount(Utils.FinancialYear, "bankname_other", context));
            List<BankAccount> balances = Handler.SetBankBalances(new List<BankAccount> { bankA, empty }, context);
            // 10000 + 1000 − 300 = 10700: the unreconciled income of 400 on undated is left out,
            // the unreconciled withdrawal is taken off, and the deleted 50 never counts.
            Assert.Equal(10000m + 1000 - 300, bankA.AvailableBalance);
            // Only donation has a bank date, so the reconciled balance is 11000 and the latest
            // bank date is its day 6.
            Assert.Equal(10000m + 1000, bankA.ReonciledBalance);
            Assert.Equal(Day(6), bankA.LatestBankDateTimeInCurrentFY);
            // With no entries the account keeps its opening 700, while its reconciled balance is
            // 0.
            Assert.Equal(700m, empty.AvailableBalance);
            Assert.Equal(0m, empty.ReonciledBalance);

            Handler.SetBankBalancesOriginal(balances, context);
            // SetBankBalancesOriginal also counts undated's 400, giving 11100.
            Assert.Equal(10000m + 1000 + 400 - 300, bankA.AvailableBalance);
            Assert.Equal(10000m + 1000, bankA.ReonciledBalance);
            // The empty account has no bank dates, so its earliest date stays null.
            Assert.Null(empty.EarliestBankDateTimeInCurrentFY);
        }

        [Fact]
        public void CurrentBalanceRunsInDateOrderOverAllEarlierEntries()
        {
            // Results come back withdrawal first, then donation; each balance counts the bank A
            // entries up to that entry's date, so withdrawal on day 15 gets 10700 and donation on
            // day 5 gets 11000.
            List<TransactionMaster> result = Handler.SetCurrentBalance(new List<TransactionMaster> { withdrawal, donation }, false, bankA.Id, context);
            Assert.Equal(new[] { withdrawal.Id, donation.Id }, result.Select(t => t.Id));
            // The 200 of rent, paid from bank B, does not run into bank A's balances.
            Assert.Equal(new[] { 10000m + 1000 - 300, 10000m + 1000 }, result.Select(t => t.CurrentBalance));

            // With true, donation alone still gets 11000; an empty list gives an empty result.
            result = Handler.SetCurrentBalance(new List<TransactionMaster> { donation }, true, bankA.Id, context);
            Assert.Equal(11000m, result.Single().CurrentBalance);
            Assert.Empty(Handler.SetCurrentBalance(new List<TransactionMaster>(), false, bankA.Id, context));
        }

        [Fact]
        public void ReconciledRecordsNeedBothPagingValues()
        {
            int total;
            // Both paging values are required: none, or only the index, throws.
            Assert.Throws<DALException>(() => Handler.GetReconciledBankRecords(bankA.Id, null, null, out total, context));
            Assert.Throws<DALException>(() => Handler.GetReconciledBankRecords(bankA.Id, 0, null, out total, context));
            // Only donation in bank A has a bank date.
            Assert.Equal(new[] { donation.Id }, Handler.GetReconciledBankRecords(bankA.Id, 0, 10, out total, context).Select(t => t.Id));
            Assert.Equal(1, total);
        }

        [Fact]
        public void ReconcilingSetsTheBankDateAndRefreshesTheAccountStatistics()
        {
            // Clears the withdrawal on day 16 with an update stamp of day 17.
            withdrawal.BankDate = Day(16);
            withdrawal.UpdatedDate = Day(17);
            Handler.ReconcileTransactions(new List<TransactionMaster> { withdrawal }, context);

            // The handler updates bankA's statistics in place: the latest reconciled bank date
            // moves from donation's day 6 to 16, and the last activity takes the UpdatedDate.
            Assert.Equal(Day(16), bankA.LatestReconciledTransactionBankDate);
            Assert.Equal(Day(17), bankA.LastReconciliationActivityDate);
            // Bank A keeps undated as its one unreconciled income, and bank B keeps rent as its
            // unreconciled expense.
            Assert.Equal(0, bankA.NoOfUnreconciledExpenseTransactions);
            Assert.Equal(1, bankA.NoOfUnreconciledIncomeTransactions);
            Assert.Equal(1, bankB.NoOfUnreconciledExpenseTransactions);
            // Reconciling writes a history row whose ChangedFields holds only the BankDate flag.
            TransactionMasterHistory history = Handler.GetTransactionMasterHistoryByTransactionMasterId(withdrawal.Id, context).First();
            Assert.Equal((int)ChangedFields.BankDate, history.ChangedFields);
            // The loader's bank list is reloaded and holds the two test accounts with their ids.
            Assert.Equal(2, SettingsAndStaticListLoader.BankAccountList.Count);
            Assert.Equal(bankA.Id, SettingsAndStaticListLoader.BankAccountList.First(b => b.BankName == "bankname_city").Id);
        }

        [Fact]
        public void SavedTransactionsAreReadBack()
        {
            TransactionMasterChequeDetail cheque = rent.TransactionMasterChequeDetails.Single();
            cheque.IsActive = false;
            // The cheque is deactivated through the shared context; the separate reader below then
            // reads from the database and not from the tracked objects.
            context.SaveChanges();
            using (GalreLiaEntities reader = new GalreLiaEntities())
            {
                List<TransactionMaster> byId = Handler.GetTransactionMasterListByIdList(new List<int> { rent.Id, deleted.Id }, reader);
                // deleted is inactive, so its id returns nothing, and rent's only cheque, now
                // inactive, is left out.
                Assert.Equal(new[] { rent.Id }, byId.Select(t => t.Id));
                Assert.Empty(byId.Single().TransactionMasterChequeDetails);

                int total;
                List<TransactionMaster> page = Handler.GetTransactionMasterListAll(0, 2, out total, reader);
                Assert.Equal(4, total);
                // Newest first: page 0 of size 2 holds the entries of days 18 and 15.
                Assert.Equal(new[] { undated.Id, withdrawal.Id }, page.Select(t => t.Id));

                // Comes back as rent, withdrawal, undated, which is the order of days 10, 15 and
                // 18.
                Assert.Equal(new[] { rent.Id, withdrawal.Id, undated.Id }, Handler.GetUnreconciledTransactionMasterList(true, reader).Select(t => t.Id));
                // Narration with padding and a different case still matches rent.
                Assert.Equal(new[] { rent.Id }, Handler.GetTransactionMasterListNOTUSED(null, null, null, null, null, " RENT ", reader).Select(t => t.Id));
                // Days 0 to 12, amounts 500 to 2000 and head [2] narrow the result to donation,
                // whose hierarchy holds [2]; the head [99] matches nothing.
                Assert.Equal(new[] { donation.Id }, Handler.GetTransactionMasterListNOTUSED(Day(0), Day(12), 500, 2000, "[2]", null, reader).Select(t => t.Id));
                Assert.Empty(Handler.GetTransactionMasterListNOTUSED(Day(0), Day(12), 500, 2000, "[99]", null, reader));
            }
        }
    }
}
