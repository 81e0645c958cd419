/*
 * Runs the data-access library against a local SQLite database, then shows the head-picking dialog
 * from the user-controls library. Main first creates the database file from a script if it is
 * absent. It then adds a user and checks two passwords, and saves a bank account, a
 * sequence-number row and three heads. Next it saves two vouchers, reads the balances back and
 * runs a one-day expense filter, all through one shared context. An optional argument lets
 * PickAndPressOK choose a head and close the dialog without anyone at the screen.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.EntityClient;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PayexpDAL;
using PayexpUserControls;
using Utilities;

namespace PayexpExample
{
    /// <summary>
    /// The libraries in use, the way the desktop program used them. An optional argument such as
    /// "Expense-->Office-->Rent" picks that head in the dialog and presses OK, for a run without a
    /// person at the screen.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            // This has to run before the context is built, so that the tables exist when the
            // handler calls use them.
            CreateDatabaseWhenMissing();
            DataAccessHandler handler = new DataAccessHandler();
            // The password is passed around as Base64 of its UTF-8 bytes, the same form that both
            // AddUser and IsUserValid receive below.
            string password = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("secret"));
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                // The database file survives between runs, so the user may already exist on a
                // rerun; a DALException is printed and the run carries on.
                try
                {
                    Console.WriteLine("AddUser asha: " + handler.AddUser("asha", password, context));
                }
                catch (DALException refused)
                {
                    Console.WriteLine("AddUser asha: " + refused.Message);
                }
                // Each check prints True when IsUserValid returns an object and False when it
                // returns null.
                Console.WriteLine("IsUserValid with the right password: " + (handler.IsUserValid("Asha", password, context) != null));
                Console.WriteLine("IsUserValid with a wrong password: " + (handler.IsUserValid("Asha", "d3Jvbmc=", context) != null));

                DateTime today = DateTime.Today;
                BankAccount bankAccount = new BankAccount
                {
                    BankName = "bankname_city", AccountNumber = "0001", FinancialYearStart = Utils.FinancialYear.FinancialYearStart,
                    FinancialYearEnd = Utils.FinancialYear.FinancialYearEnd, FinancialYearOpeningBalance = 10000, IsBankAccountActive = true,
                    IsActive = true, CreatedBy = "asha", CreatedDate = today, UpdatedBy = "asha", UpdatedDate = today
                };
                handler.SaveBankAccount(bankAccount, context);
                context.AddToSequenceNumbers(new SequenceNumber { FinancialYearStart = Utils.FinancialYear.FinancialYearStart, FinancialYearEnd = Utils.FinancialYear.FinancialYearEnd });
                context.SaveChanges();
                TransactionType office = new TransactionType { ParentId = 3, Name = "Office" };
                handler.SaveTransactionTypeList(new List<TransactionType> { office, new TransactionType { ParentId = 2, Name = "Donations" } }, context);
                // office.Id is read only after the first SaveTransactionTypeList call, so the two
                // saves must stay in this order for Rent to hang under Office.
                TransactionType rent = new TransactionType { ParentId = office.Id, Name = "Rent" };
                handler.SaveTransactionTypeList(new List<TransactionType> { rent }, context);
                Console.WriteLine("Saved bank account {0} and heads Office, Rent, Donations", bankAccount.BankDisplayName);

                TransactionMaster income = new TransactionMaster
                {
                    Head = "head_income", TransactionModeValue = "transaction_mode_cheque", TransactionAmount = 2500, TransactionDate = today, BankDate = today,
                    BankAccountsId = bankAccount.Id, HeadDetailsHierarchyIdList = "[1],[2]", HeadDetailsLeafId = 2, Narration = "Donation",
                    IsActive = true, CreatedBy = "asha", CreatedDate = today, UpdatedBy = "asha", UpdatedDate = today
                };
                // The hierarchy list runs from the top head down to the leaf, and its last entry
                // equals HeadDetailsLeafId; here it is [1],[3],[office],[rent] with rent as the
                // leaf.
                TransactionMaster expense = new TransactionMaster
                {
                    Head = "head_expense", TransactionModeValue = "transaction_mode_cheque", TransactionAmount = 800, TransactionDate = today,
                    BankAccountsId = bankAccount.Id, HeadDetailsHierarchyIdList = "[1],[3],[" + office.Id + "],[" + rent.Id + "]", HeadDetailsLeafId = rent.Id,
                    Narration = "Office rent", IsActive = true, CreatedBy = "asha", CreatedDate = today, UpdatedBy = "asha", UpdatedDate = today
                };
                // The cheque amount of 800 matches the voucher's TransactionAmount.
                expense.TransactionMasterChequeDetails.Add(new TransactionMasterChequeDetail { ChequeNumber = 100234, ChequeAmount = 800, ChequeDate = today, IsActive = true, UpdatedBy = "asha", UpdatedDate = today });
                handler.SaveTransactionMasterList(new List<TransactionMaster> { income, expense }, Path.Combine(Path.GetTempPath(), "payexp-example-images"), context);
                Console.WriteLine("Saved income receipt {0} and cheque expense voucher {1}", income.VoucherReceiptNumber, expense.VoucherReceiptNumber);

                handler.SetBankBalances(new List<BankAccount> { bankAccount }, context);
                Console.WriteLine("Balances of {0}: available {1}, reconciled {2}", bankAccount.BankDisplayName, bankAccount.AvailableBalance, bankAccount.ReonciledBalance);

                // DateTo is the last tick of today, so today 00:00 plus one day minus one tick
                // covers the whole day inclusively.
                FilterCriteria filter = new FilterCriteria(false) { DateFrom = today, DateTo = today.AddDays(1).AddTicks(-1), OnlyExpenseRecords = true };
                int total;
                List<TransactionMaster> expenses = handler.GetFilteredTransactionMasterList(filter, null, null, out total, context);
                // First() needs at least one match, which the cheque expense saved above supplies.
                Console.WriteLine("{0} ({1} found, first: {2})", filter.FiltersUsedAsText, total, expenses.First().Narration);
            }

            using (TransactionTypeTreeViewForm form = new TransactionTypeTreeViewForm(false, false, false))
            {
                form.CreateTreeView(new List<string>(), true, true);
                if (args.Length > 0)
                {
                    // Selection waits for Shown because ShowDialog blocks until the dialog closes,
                    // and the tree must already be on screen.
                    form.Shown += (sender, e) => PickAndPressOK(form, args[0]);
                }
                if (form.ShowDialog() == DialogResult.OK)
                {
                    Console.WriteLine("Picked head: " + form.GetSelectedFullText());
                }
                else
                {
                    Console.WriteLine("No head was picked");
                }
            }
        }

        /// <summary>
        /// Walks the tree from the first root node, taking the segments split on "--&gt;" one by
        /// one and matching each to a child's exact Text. For "Expense--&gt;Office--&gt;Rent" it
        /// finds Expense under the root, then Office, then Rent. A missing control or a segment
        /// with no match throws.
        /// </summary>
        private static void PickAndPressOK(TransactionTypeTreeViewForm form, string headPath)
        {
            TreeView tree = (TreeView)form.Controls.Find("treeViewTransTypes", false)[0];
            TreeNode node = tree.Nodes[0];
            foreach (string name in headPath.Split(new[] { "-->" }, StringSplitOptions.None))
            {
                node = node.Nodes.Cast<TreeNode>().First(n => n.Text == name);
            }
            tree.SelectedNode = node;
            ((Button)form.Controls.Find("buttonOK", false)[0]).PerformClick();
        }

        private static void CreateDatabaseWhenMissing()
        {
            // The configured Entity Framework connection string wraps the SQLite one, and only
            // that inner provider string is used here.
            string connectionString = new EntityConnectionStringBuilder(ConfigurationManager.ConnectionStrings["GalreLiaEntities"].ConnectionString).ProviderConnectionString;
            // The schema script runs only when the database file named by DataSource is absent. An
            // existing file is left untouched even if its tables differ.
            if (!File.Exists(new SQLiteConnectionStringBuilder(connectionString).DataSource))
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectionString))
                using (SQLiteCommand command = new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GalreLiaModel.sql")), connection))
                {
                    connection.Open();
                    // The whole GalreLiaModel.sql script from the program folder is sent as a
                    // single command.
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
