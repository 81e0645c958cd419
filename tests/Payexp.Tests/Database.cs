/*
 * Gives every test class a newly built SQLite database and shared helpers that build and save bank
 * accounts, sequence numbers, transactions and cheques through DataAccessHandler. The constructor
 * reads the GalreLiaEntities entity connection string and takes out its SQLite provider string and
 * data source file. It then deletes that file and replays the schema script into a new one, so no
 * rows carry over between tests. Day, Entry and Cheque only build entities. AddBankAccount,
 * AddSequenceNumbers and Save write through a context that the test passes in and disposes.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.EntityClient;
using System.Data.SQLite;
using System.IO;
using PayexpDAL;
using Utilities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Payexp.Tests
{
    /// <summary>
    /// Each test of a class deriving from this starts on a database file made fresh from the schema
    /// script, at the place the GalreLiaEntities connection string of App.config names.
    /// </summary>
    public abstract class DatabaseTest
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every test; with parallel
        /// runs turned off for the assembly, no two tests touch the file at once.
        /// </summary>
        protected DatabaseTest()
        {
            string entityConnectionString = ConfigurationManager.ConnectionStrings["GalreLiaEntities"].ConnectionString;
            // The entity string wraps the provider string, and only the inner SQLite string is
            // usable by SQLiteConnection.
            string providerConnectionString = new EntityConnectionStringBuilder(entityConnectionString).ProviderConnectionString;
            string databaseFile = new SQLiteConnectionStringBuilder(providerConnectionString).DataSource;
            // File.Delete does nothing when the file is absent, so the first run needs no file;
            // opening the connection below creates an empty one.
            File.Delete(databaseFile);
            using (SQLiteConnection connection = new SQLiteConnection(providerConnectionString))
            {
                connection.Open();
                // The whole script runs as one command, read from the test output folder, so it
                // must be copied there with the build.
                using (SQLiteCommand command = new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GalreLiaModel.sql")), connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so Handler exists before any derived
        /// constructor saves data.
        /// </summary>
        protected readonly DataAccessHandler Handler = new DataAccessHandler();

        /// <summary>
        /// A new Guid for each test instance keeps each test's cheque images in a folder of its
        /// own.
        /// </summary>
        protected readonly string ImageFolder = Path.Combine(Path.GetTempPath(), "payexp-images-" + Guid.NewGuid().ToString("N"));

        /// <summary>A day of the current financial year: April 1 plus the given days.</summary>
        protected static DateTime Day(int days)
        {
            return Utils.April.AddDays(days);
        }

        protected BankAccount AddBankAccount(GalreLiaEntities context, string bankName, decimal openingBalance)
        {
            // AccountNumber is made from the bank name, so each account in a test needs its own
            // bankName; the account spans the current financial year and is stamped with day 0.
            BankAccount bankAccount = new BankAccount
            {
                BankName = bankName, AccountNumber = "AC-" + bankName, FinancialYearStart = Utils.FinancialYear.FinancialYearStart,
                FinancialYearEnd = Utils.FinancialYear.FinancialYearEnd, FinancialYearOpeningBalance = openingBalance,
                IsBankAccountActive = true, IsActive = true, CreatedBy = "test", CreatedDate = Day(0), UpdatedBy = "test", UpdatedDate = Day(0)
            };
            Handler.SaveBankAccount(bankAccount, context);
            return bankAccount;
        }

        protected static void AddSequenceNumbers(GalreLiaEntities context, int lastVoucher, int lastReceipt)
        {
            // One row for the current financial year; after 0, 0 the ReportTests filters expect
            // receipt numbers 1 and 2 and voucher number 2 for the entries saved next.
            context.AddToSequenceNumbers(new SequenceNumber
            {
                FinancialYearStart = Utils.FinancialYear.FinancialYearStart, FinancialYearEnd = Utils.FinancialYear.FinancialYearEnd,
                LastKnownVoucherNumber = lastVoucher, LastKnownReceiptNumber = lastReceipt
            });
            context.SaveChanges();
        }

        /// <summary>
        /// The default hierarchy "[1],[3]" pairs with leaf 3, and ReportTests passes others to test
        /// head filters; the narration joins head and amount, so Entry("head_expense", ..., 120,
        /// ...) gets "head_expense 120".
        /// </summary>
        protected static TransactionMaster Entry(string head, string mode, decimal amount, int day, int? bankAccountsId = null, string hierarchy = "[1],[3]")
        {
            return new TransactionMaster
            {
                Head = head, TransactionModeValue = mode, TransactionAmount = amount, TransactionDate = Day(day), BankAccountsId = bankAccountsId,
                IsActive = true, HeadDetailsHierarchyIdList = hierarchy, HeadDetailsLeafId = 3, Narration = head + " " + amount,
                CreatedBy = "test", CreatedDate = Day(day), UpdatedBy = "test", UpdatedDate = Day(day)
            };
        }

        /// <summary>
        /// With an image path the cheque carries three fixed bytes and FileContentChanged is true,
        /// which MasterDataTests expects to make the save write those bytes into ImageFolder under
        /// that name; with none, no file content is set.
        /// </summary>
        protected static TransactionMasterChequeDetail Cheque(int number, decimal amount, int day, string imagePath = null)
        {
            return new TransactionMasterChequeDetail
            {
                ChequeNumber = number, ChequeAmount = amount, ChequeDate = Day(day), IsActive = true, UpdatedBy = "test", UpdatedDate = Day(day),
                ScannedChequeImagePath = imagePath, FileContent = imagePath == null ? null : new byte[] { 7, 8, 9 }, FileContentChanged = imagePath != null
            };
        }

        /// <summary>
        /// All entries go in one call, in the order given, with this instance's image folder.
        /// </summary>
        protected void Save(GalreLiaEntities context, params TransactionMaster[] entries)
        {
            Handler.SaveTransactionMasterList(new List<TransactionMaster>(entries), ImageFolder, context);
        }
    }
}
