/*
 * Exercises DataAccessHandler's master-data calls on the database that DatabaseTest rebuilds for
 * each test: heads, head default values, application settings, list items, expense approvers,
 * petty cash and cheque details. Each test saves rows through a GalreLiaEntities context or the
 * base helpers. It then reads them back through the handler or through
 * SettingsAndStaticListLoader, whose static lists the handler's saves refresh. Some tests use
 * several contexts in turn so that what is read comes from the database and not from entities a
 * context still tracks. The tests rely on the script supplying Heads (1), Income (2) and Expense
 * (3) and the list items the lookups find.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PayexpDAL;
using Xunit;

namespace Payexp.Tests
{
    public class MasterDataTests : DatabaseTest
    {
        [Fact]
        public void HeadsAreSavedReadAndKnowTheirAncestors()
        {
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                TransactionType office = new TransactionType { ParentId = 3, Name = "Office" };
                // The save sets office.Id, which the next head takes as its parent.
                Handler.SaveTransactionTypeList(new List<TransactionType> { office }, context);
                TransactionType rent = new TransactionType { ParentId = office.Id, Name = "Rent" };
                Handler.SaveTransactionTypeList(new List<TransactionType> { rent }, context);

                // Five rows: the three heads from the script plus Office and Rent.
                Assert.Equal(5, Handler.GetAllTransactionTypeList(context).Count);
                // Only direct children of Expense come back; Rent, a grandchild, does not.
                Assert.Equal(new[] { "Office" }, Handler.GetTransactionTypeList(3, context).Select(t => t.Name));
                // Sorted before comparing so the order of the by-id result does not matter.
                Assert.Equal(new[] { "Income", "Rent" }, Handler.GetTransactionTypeListByIdList(new List<int> { 2, rent.Id }, context).Select(t => t.Name).OrderBy(n => n));
                rent.LoadParentHierarchyList(context);
                // Ancestors run from the root down and leave out Rent itself.
                Assert.Equal(new[] { "Heads", "Expense", "Office" }, rent.ParentHierarchyList.Select(t => t.Name));
            }
        }

        [Fact]
        public void HeadDefaultValuesAreInsertedThenUpdatedForTheSameLeaf()
        {
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                TransactionType rent = new TransactionType { ParentId = 3, Name = "Rent" };
                Handler.SaveTransactionTypeList(new List<TransactionType> { rent }, context);
                // Loads the ancestors Heads (1) and Expense (3), which match the stored
                // HierarchyIdList "1,3" checked below; DisplayText comes from the
                // HierarchyDisplayText set next.
                rent.LoadParentHierarchyList(context);
                rent.HierarchyDisplayText = "Expense-->Rent";
                HeadDefaultValue defaults = new HeadDefaultValue { Amount = 100, TransactionModeValue = "transaction_mode_cash", IsActive = true, CreatedBy = "test", CreatedDate = Day(1), UpdatedBy = "test", UpdatedDate = Day(1) };
                Handler.InsertOrUpdateHeadDefaultValues(new List<TransactionType> { rent }, defaults, context);
                defaults.Amount = 250;
                // A second call for the same leaf with amount 250; Single below shows that the row
                // was updated and not added again.
                Handler.InsertOrUpdateHeadDefaultValues(new List<TransactionType> { rent }, defaults, context);

                HeadDefaultValue stored = Handler.GetAllHeadDefaultValues(context).Single();
                Assert.Equal(250m, stored.Amount);
                Assert.Equal(rent.Id, stored.TransactionTypeId);
                Assert.Equal("1,3", stored.HierarchyIdList);
                Assert.Equal("Expense-->Rent", stored.DisplayText);
                // The loader's cached list already holds 250, so the save refreshed it.
                Assert.Equal(250m, SettingsAndStaticListLoader.HeadDefaultValueList.Single().Amount);
            }
        }

        [Fact]
        public void ApplicationSettingsAreUpdatedAndReloaded()
        {
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                context.AddToApplicationSettings(new ApplicationSetting { SettingName = "RowsPerPage", SettingValue = "30", IsActive = true, UpdatedBy = "test", UpdatedDate = Day(0) });
                // Inactive settings are left out of reads, so GetAllApplicationSettings returns
                // only RowsPerPage.
                context.AddToApplicationSettings(new ApplicationSetting { SettingName = "VoucherPrefix", SettingValue = "V", IsActive = false, UpdatedBy = "test", UpdatedDate = Day(0) });
                context.SaveChanges();
                ApplicationSetting rows = Handler.GetAllApplicationSettings(context).Single();
                // The update passes a new object carrying only the Id, the value and the audit
                // fields, not the tracked entity.
                Handler.UpdateApplicationSettings(new List<ApplicationSetting> { new ApplicationSetting { Id = rows.Id, SettingValue = "50", UpdatedBy = "asha", UpdatedDate = Day(1) } }, context);
            }
            // Read through the loader after the context is disposed; the inactive VoucherPrefix
            // gives an empty string and not its stored "V".
            Assert.Equal("50", SettingsAndStaticListLoader.GetAppSettingValue("RowsPerPage"));
            Assert.Equal(string.Empty, SettingsAndStaticListLoader.GetAppSettingValue("VoucherPrefix"));
        }

        [Fact]
        public void ListItemsAndBankNamesAreFoundByCode()
        {
            // Loads the static lists that BankDisplayName reads below.
            SettingsAndStaticListLoader.LoadStaticList();
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                // Codes are matched to their list items; sorting removes any dependence on order.
                Assert.Equal(new[] { "Cash", "Income" }, Handler.GetListValuesByCode(new List<string> { "head_income", "transaction_mode_cash" }, context).Select(t => t.ListItemValue).OrderBy(v => v));
                Assert.Equal(2, Handler.GetListValuesByListType("HEAD", context).Count);
            }
            // A known bank code maps to its display name; an unknown one comes back unchanged.
            Assert.Equal("City Bank", new BankAccount { BankName = "bankname_city" }.BankDisplayName);
            Assert.Equal("bankname_unknown", new BankAccount { BankName = "bankname_unknown" }.BankDisplayName);
        }

        [Fact]
        public void ExpenseApproversAreListedByIdAndName()
        {
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                context.AddToExpenseApprovers(new ExpenseApprover { FirstName = "Asha", LastName = "Rao", IsActive = true });
                context.AddToExpenseApprovers(new ExpenseApprover { FirstName = "Ravi", LastName = "Kumar", IsActive = true });
                // On a new database the three approvers get ids 1, 2 and 3 in insert order, which
                // the id lists below use.
                context.AddToExpenseApprovers(new ExpenseApprover { FirstName = "Old", LastName = "Approver", IsActive = false });
                context.SaveChanges();
                // Only active approvers are listed.
                Assert.Equal(2, Handler.GetExpenseApproverList(context).Count);
                // Id 3 is the inactive approver, so only Asha Rao comes back; in the name list
                // below only Ravi Kumar does.
                Assert.Equal(new[] { "Asha Rao" }, Handler.GetExpenseApproverListByIdList(new List<int> { 1, 3 }, context).Select(a => a.DisplayName));
                Assert.Equal(new[] { "Ravi Kumar" }, Handler.GetExpenseApproverNameListByIdList(new List<int> { 2, 3 }, context));
            }
        }

        [Fact]
        public void PettyCashIsListedWithItsUsagesAndRollOver()
        {
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                BankAccount bank = AddBankAccount(context, "bankname_city", 10000);
                AddSequenceNumbers(context, 0, 0);
                // The petty-cash withdrawal from the bank creates the PettyCash row read below,
                // and the later cash expense of 120 draws on it.
                TransactionMaster withdrawal = Entry("head_expense", "transaction_mode_pettycashwithdrawal", 500, 1, bank.Id);
                Save(context, withdrawal);
                TransactionMaster expense = Entry("head_expense", "transaction_mode_cash", 120, 2);
                Save(context, expense);
                PettyCash pettyCash = withdrawal.PettyCashes.Single();
                pettyCash.Narration = "Office cash";
                // SavePettyCash stores the edited narration on the existing row.
                Handler.SavePettyCash(pettyCash, context);

                Assert.Equal(1, Handler.GetPettyCashEntrycount(context));
                Assert.Equal("Office cash", Handler.GetPettyCashList(0, 10, context).Single().Narration);
                // Page indexes start at 0, so page 1 of size 10 lies past the single row.
                Assert.Empty(Handler.GetPettyCashList(1, 10, context));
                // 500 withdrawn minus 120 spent leaves 380.
                Assert.Equal(380m, Handler.GetAvailablePettyCash(context));
                Assert.Equal(120m, Handler.GetPettyCashUsage(pettyCash.Id, context).Single().UsedUpAmount);
                // The rollover comes out as 0 for the expense and the full 500 for the withdrawal.
                Assert.Equal(0m, Handler.SetRollOverAmount(new List<TransactionMaster> { expense }, pettyCash.Id, context).Single().RollOverAmount);
                Assert.Equal(500m, Handler.SetRollOverAmount(new List<TransactionMaster> { withdrawal }, pettyCash.Id, context).Single().RollOverAmount);
                // Only the expense that used the cash is linked, not the withdrawal that created
                // it.
                Assert.Equal(new List<int> { expense.Id }, Handler.GetTransactionMasterIdListByPettyCashIdList(new List<int> { pettyCash.Id }, context));
            }
        }

        [Fact]
        public void EntriesAreFoundByTheWholePettyCashId()
        {
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                BankAccount bank = AddBankAccount(context, "bankname_city", 10000);
                AddSequenceNumbers(context, 0, 0);
                // Eleven withdrawals of 100, one per day, give petty cash ids 1 to 11.
                Save(context, Enumerable.Range(1, 11).Select(day => Entry("head_expense", "transaction_mode_pettycashwithdrawal", 100, day, bank.Id)).ToArray());
                TransactionMaster fromFirst = Entry("head_expense", "transaction_mode_cash", 100, 12);
                // The three cash spends of 100, 900 and 100 add up to 1100 and use every pot;
                // fromFirst takes pot 1, so pots 10 and 11, whose ids also contain a 1, go to the
                // other two entries.
                Save(context, fromFirst);
                Save(context, Entry("head_expense", "transaction_mode_cash", 900, 13));
                Save(context, Entry("head_expense", "transaction_mode_cash", 100, 14));

                // Asking for pot 1 must return fromFirst alone and not the entries linked to pots
                // 10 or 11.
                Assert.Equal(new List<int> { fromFirst.Id }, Handler.GetTransactionMasterIdListByPettyCashIdList(new List<int> { 1 }, context));
            }
        }

        [Fact]
        public void ChequeDetailsAreLinkedToTheirMasterAndTheirImagesWritten()
        {
            // The master id is kept in a local so that the later contexts can use it after the
            // first one is disposed.
            int masterId;
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                BankAccount bank = AddBankAccount(context, "bankname_city", 10000);
                AddSequenceNumbers(context, 0, 0);
                TransactionMaster income = Entry("head_income", "transaction_mode_cheque", 900, 1, bank.Id);
                Save(context, income);
                masterId = income.Id;
            }
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                TransactionMasterChequeDetail cheque = Cheque(321, 900, 1, "cheque-321.png");
                cheque.TransactionMasterId = masterId;
                // Saved in a new context and linked by id only, with no tracked master entity.
                Handler.SaveNewTransactionMasterChequeDetailList(new List<TransactionMasterChequeDetail> { cheque }, ImageFolder, context);
            }
            // The bytes set by Cheque are written into this instance's ImageFolder under the given
            // name.
            Assert.Equal(new byte[] { 7, 8, 9 }, File.ReadAllBytes(Path.Combine(ImageFolder, "cheque-321.png")));
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                // A third context reads the master and its cheque detail back from the database.
                Assert.Equal(321, Handler.GetTransactionMasterListByIdList(new List<int> { masterId }, context).Single().TransactionMasterChequeDetails.Single().ChequeNumber);
            }
        }

        [Fact]
        public void AChequeDetailWithNoMasterIsSavedUnlinked()
        {
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                // No TransactionMasterId is set, and the save still stores the cheque, with a null
                // master.
                Handler.SaveNewTransactionMasterChequeDetailList(new List<TransactionMasterChequeDetail> { Cheque(1, 5, 1, "cheque-1.png") }, ImageFolder, context);
            }
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                Assert.Null(context.TransactionMasterChequeDetails.Single().TransactionMasterId);
            }
        }
    }
}
