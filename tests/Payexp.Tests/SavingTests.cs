/*
 * Exercises the save path of the data layer through GalreLiaEntities contexts. Each test seeds a
 * bank account and sequence numbers, builds entries with Entry, saves them with Save and checks
 * the results through Handler and the saved entities. The checks cover voucher and receipt
 * numbering, petty-cash withdrawals that cash expenses spend oldest first, refused shortfalls with
 * their amounts, and the history rows written for inserts, edits and deletes. Some tests open a
 * fresh context after saving, so they check what was stored rather than what the first context
 * still holds in memory.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PayexpDAL;
using Utilities;
using Xunit;

namespace Payexp.Tests
{
    public class SavingTests : DatabaseTest
    {
        /// <summary>
        /// Static-list codes that Entry takes as the head and the transaction mode. The tests below
        /// show that a withdrawal fills petty cash and a Cash-mode expense spends it.
        /// </summary>
        private const string Expense = "head_expense", Income = "head_income";
        private const string Cash = "transaction_mode_cash", ChequeMode = "transaction_mode_cheque", Withdrawal = "transaction_mode_pettycashwithdrawal";

        [Fact]
        public void NewEntriesGetConsecutiveVoucherAndReceiptNumbersAndAHistoryRow()
        {
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                BankAccount bank = AddBankAccount(context, "bankname_city", 10000);
                // The last numbers used are 41 and 7. The two expenses take voucher numbers 42 and
                // 43, and the income takes receipt number 8, so expenses and income are numbered
                // separately.
                AddSequenceNumbers(context, 41, 7);
                TransactionMaster first = Entry(Expense, ChequeMode, 100, 1, bank.Id), second = Entry(Expense, ChequeMode, 200, 2, bank.Id), income = Entry(Income, ChequeMode, 300, 3, bank.Id);
                Save(context, first, second, income);

                Assert.Equal(new int?[] { 42, 43, 8 }, new[] { first.VoucherReceiptNumber, second.VoucherReceiptNumber, income.VoucherReceiptNumber });
                // The stored sequence row for the current financial year has moved on to the last
                // numbers given out.
                SequenceNumber stored = Handler.GetCurrentSequenceNumbers(context, Utils.FinancialYear.FinancialYearStart, Utils.FinancialYear.FinancialYearEnd);
                Assert.Equal(43, stored.LastKnownVoucherNumber);
                Assert.Equal(8, stored.LastKnownReceiptNumber);
                // A new entry gets exactly one history row, with action Insert and a change value
                // of 1.
                TransactionMasterHistory history = Handler.GetTransactionMasterHistoryByTransactionMasterId(income.Id, context).Single();
                Assert.Equal("Insert", history.ActionTaken);
                Assert.Equal(1, history.ChangedFields);
            }
        }

        [Fact]
        public void CashExpensesDrawOnPettyCashWithdrawalsOldestFirst()
        {
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                BankAccount bank = AddBankAccount(context, "bankname_city", 10000);
                AddSequenceNumbers(context, 0, 0);
                TransactionMaster first = Entry(Expense, Withdrawal, 300, 1, bank.Id), second = Entry(Expense, Withdrawal, 500, 2, bank.Id);
                Save(context, first, second);
                // Each withdrawal gets exactly one PettyCash row, which starts with the whole
                // withdrawn amount as its balance.
                PettyCash firstCash = first.PettyCashes.Single(), secondCash = second.PettyCashes.Single();
                Assert.Equal(300m, firstCash.BalanceAmount);
                Assert.Equal(first.Id, firstCash.TransactionMasterId);

                // A cash expense takes no bank account. Its 600 is covered by all 300 of the first
                // withdrawal and then 300 of the second's 500, which leaves 200 available.
                TransactionMaster cashExpense = Entry(Expense, Cash, 600, 3);
                Save(context, cashExpense);

                // PettyCashIdList lists the rows drawn on, in the order they were drawn.
                // PettyCashUsages keeps the amount taken from each row.
                Assert.Equal(firstCash.Id + "," + secondCash.Id, cashExpense.PettyCashIdList);
                Assert.Equal(new[] { 300m, 300m }, cashExpense.PettyCashUsages.Select(u => u.UsedUpAmount));
                Assert.Equal(0m, firstCash.BalanceAmount);
                // A row drawn down to zero is stamped with UsedUpDate.
                Assert.NotNull(firstCash.UsedUpDate);
                Assert.Equal(200m, Handler.GetAvailablePettyCash(context));
                Assert.Equal("Insert", Handler.GetTransactionMasterHistoryByTransactionMasterId(cashExpense.Id, context).Single().ActionTaken);
            }
        }

        [Fact]
        public void ShortfallsOfPettyCashAndOfTheBankAreRefusedWithTheAmounts()
        {
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                // The static lists are loaded before saving. The cheque refusal below names the
                // bank behind the code bankname_city as City Bank.
                SettingsAndStaticListLoader.LoadStaticList();
                BankAccount bank = AddBankAccount(context, "bankname_city", 1000);
                AddSequenceNumbers(context, 0, 0);
                // Withdrawing 800 leaves 200 in the bank and 800 in petty cash.
                Save(context, Entry(Expense, Withdrawal, 800, 1, bank.Id));

                // A cash expense of 1000 against 800 in petty cash is refused, and the message
                // gives both the total and the shortfall of 200.
                DALException cashShort = Assert.Throws<DALException>(() => Save(context, Entry(Expense, Cash, 1000, 2)));
                Assert.Contains("Total cash expense to be saved is Rs 1000", cashShort.Message);
                Assert.Contains("falling short by Rs 200", cashShort.Message);

                // A cheque of 300 against the 200 left in the bank is refused as short by 100.
                DALException chequeShort = Assert.Throws<DALException>(() => Save(context, Entry(Expense, ChequeMode, 300, 3, bank.Id)));
                Assert.Contains("Rs 300 from City Bank", chequeShort.Message);
                Assert.Contains("available balance is Rs 200", chequeShort.Message);
                Assert.Contains("falling short by Rs 100", chequeShort.Message);

                // A batch refused for its cheque saves none of its cash expenses either.
                Assert.Throws<DALException>(() => Save(context, Entry(Expense, Cash, 100, 4), Entry(Expense, ChequeMode, 300, 4, bank.Id)));
                // Petty cash is still 800, so the 100 cash expense in the refused batch drew
                // nothing.
                Assert.Equal(800m, Handler.GetAvailablePettyCash(context));
            }
        }

        [Fact]
        public void EditsAndDeletesAreRecordedWithTheFieldsTheyChanged()
        {
            // The ids are kept so that a second context can read the history back from the
            // database.
            int entryId, chequeEntryId;
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                BankAccount first = AddBankAccount(context, "bankname_city", 10000), second = AddBankAccount(context, "bankname_other", 0);
                AddSequenceNumbers(context, 0, 0);
                TransactionMaster entry = Entry(Income, ChequeMode, 500, 1, first.Id), chequeEntry = Entry(Income, ChequeMode, 700, 1, first.Id);
                chequeEntry.TransactionMasterChequeDetails.Add(Cheque(111, 700, 1, "scan-111.png"));
                Save(context, entry, chequeEntry);
                // Saving the cheque wrote its scan file under ImageFolder.
                Assert.Equal(new byte[] { 7, 8, 9 }, File.ReadAllBytes(Path.Combine(ImageFolder, "scan-111.png")));

                // A single update moves the entry to the other bank, changes its amount and
                // renumbers the cheque.
                entry.BankAccountsId = second.Id;
                entry.TransactionAmount = 550;
                entry.UpdatedDate = Day(2);
                TransactionMasterChequeDetail cheque = chequeEntry.TransactionMasterChequeDetails.Single();
                cheque.ChequeNumber = 112;
                cheque.UpdatedDate = Day(2);
                chequeEntry.UpdatedDate = Day(2);
                Save(context, entry, chequeEntry);

                // Clearing IsActive is saved as a Delete in the history, not as a removed row.
                entry.IsActive = false;
                entry.UpdatedDate = Day(3);
                Save(context, entry);
                entryId = entry.Id;
                chequeEntryId = chequeEntry.Id;
            }
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                var history = Handler.GetTransactionMasterHistoryByTransactionMasterId(entryId, context);
                // History comes back newest first, and the version number counts up from 1 at the
                // insert.
                Assert.Equal(new[] { "Delete", "Update", "Insert" }, history.Select(h => h.ActionTaken));
                Assert.Equal(new[] { 2, 68, 1 }, history.Select(h => h.ChangedFields));
                Assert.Equal(new[] { 3, 2, 1 }, history.Select(h => h.VersionNumer));

                TransactionMasterHistory chequeEdit = Handler.GetTransactionMasterHistoryByTransactionMasterId(chequeEntryId, context).First();
                // For the cheque edit, the master history value is 1 plus the ChequeNumber value.
                // The cheque's own history row carries only ChequeNumber, together with the new
                // number 112.
                Assert.Equal(1 + (int)ChangedFields.ChequeNumber, chequeEdit.ChangedFields);
                TransactionMasterChequeDetailsHistory chequeHistory = chequeEdit.TransactionMasterChequeDetailsHistories.Single();
                Assert.Equal("Update", chequeHistory.ActionTaken);
                Assert.Equal((int)ChangedFields.ChequeNumber, chequeHistory.ChangedFields);
                Assert.Equal(112, chequeHistory.ChequeNumber);
            }
        }

        [Fact]
        public void PettyCashWithdrawalsAreEditedAndDeletedOnlyWhileUnspent()
        {
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                BankAccount bank = AddBankAccount(context, "bankname_city", 10000);
                AddSequenceNumbers(context, 0, 0);
                // The 200 cash expense is saved before the second withdrawal exists, so it can
                // draw only on the first one and leaves that balance at 300.
                TransactionMaster spent = Entry(Expense, Withdrawal, 500, 1, bank.Id), unspent = Entry(Expense, Withdrawal, 400, 2, bank.Id);
                Save(context, spent);
                Save(context, Entry(Expense, Cash, 200, 2));
                Save(context, unspent);

                spent.TransactionAmount = 150;
                // Lowering the withdrawal to 150, below the 200 already spent from it, is refused,
                // and the message quotes both amounts.
                DALException tooSmall = Assert.Throws<DALException>(() => Save(context, spent));
                Assert.Contains("Rs 150", tooSmall.Message);
                Assert.Contains("Rs 200", tooSmall.Message);

                spent.TransactionAmount = 700;
                spent.UpdatedDate = Day(3);
                // Raising it to 700 keeps the 200 spent, so the balance becomes 700 - 200 = 500.
                Save(context, spent);
                Assert.Equal(500m, spent.PettyCashes.Single().BalanceAmount);

                spent.IsActive = false;
                // A withdrawal that a cash expense drew on cannot be deleted. IsActive is then set
                // back to true so the entry stays active in this context.
                Assert.Contains("1 cash expense(s)", Assert.Throws<DALException>(() => Save(context, spent)).Message);
                spent.IsActive = true;

                unspent.IsActive = false;
                unspent.UpdatedDate = Day(4);
                // Deleting an unspent withdrawal deactivates its petty-cash row, so available cash
                // falls to the first withdrawal's 500.
                Save(context, unspent);
                Assert.False(unspent.PettyCashes.Single().IsActive);
                Assert.Equal(500m, Handler.GetAvailablePettyCash(context));
            }
        }

        [Fact]
        public void AnEntryReadWithARemovedChequeCanBeEditedAgain()
        {
            int entryId;
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                BankAccount bank = AddBankAccount(context, "bankname_city", 10000);
                AddSequenceNumbers(context, 0, 0);
                TransactionMaster entry = Entry(Income, ChequeMode, 700, 1, bank.Id);
                entry.TransactionMasterChequeDetails.Add(Cheque(111, 700, 1));
                Save(context, entry);
                // The cheque is deactivated, not removed from the collection.
                entry.TransactionMasterChequeDetails.Single().IsActive = false;
                Save(context, entry);
                entryId = entry.Id;
            }
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                // A fresh context loads no inactive cheques, so the list is empty, and an edit to
                // such an entry must still save.
                TransactionMaster entry = Handler.GetTransactionMasterListByIdList(new List<int> { entryId }, context).Single();
                Assert.Empty(entry.TransactionMasterChequeDetails);
                entry.Narration = "Edited";
                Save(context, entry);
            }
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                // A third context confirms that the edited narration was stored.
                Assert.Equal("Edited", Handler.GetTransactionMasterListByIdList(new List<int> { entryId }, context).Single().Narration);
            }
        }

        [Fact]
        public void EditingASavedChequeExpenseChecksOnlyTheChangeAgainstTheBalance()
        {
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                BankAccount bank = AddBankAccount(context, "bankname_city", 3000);
                AddSequenceNumbers(context, 0, 0);
                // This 2500 expense leaves 500 of the 3000 in the bank.
                TransactionMaster expense = Entry(Expense, ChequeMode, 2500, 1, bank.Id);
                Save(context, expense);

                expense.Narration = "Edited";
                // A narration-only edit saves even though 2500 exceeds the 500 left, so the amount
                // already saved is not checked again.
                Save(context, expense);

                // Raising the amount to 3100 checks only the extra 600 against the 500 left, which
                // is short by 100.
                expense.TransactionAmount = 3100;
                Assert.Contains("falling short by Rs 100", Assert.Throws<DALException>(() => Save(context, expense)).Message);
            }
        }

        [Fact]
        public void AWithdrawalIsLoweredToWhatItsActiveCashExpensesUsed()
        {
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                BankAccount bank = AddBankAccount(context, "bankname_city", 10000);
                AddSequenceNumbers(context, 0, 0);
                // The 500 withdrawal funds the 300 expense and then the 200 one. Once the 300
                // expense is deleted, only 200 counts as used.
                TransactionMaster withdrawal = Entry(Expense, Withdrawal, 500, 1, bank.Id), deleted = Entry(Expense, Cash, 300, 2);
                Save(context, withdrawal);
                Save(context, deleted);
                Save(context, Entry(Expense, Cash, 200, 3));
                deleted.IsActive = false;
                Save(context, deleted);

                // Lowering the withdrawal to 400 is allowed because only 200 is in active use, and
                // the balance becomes 400 - 200 = 200.
                withdrawal.TransactionAmount = 400;
                Save(context, withdrawal);
                Assert.Equal(200m, withdrawal.PettyCashes.Single().BalanceAmount);
            }
        }
    }
}
