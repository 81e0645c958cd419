/*
 * Loads lookup lists, bank accounts, application settings and head default values from the
 * database into static lists that the rest of the program reads through properties. The static
 * constructor runs each loader once, on first use of the class, and any loader can be called again
 * later to refresh its lists in place. LoadStaticList groups list rows by type into a map and
 * copies four known types into their own lists. LoadBankAccounts then uses the bank-name list to
 * build matching lookup entries, so it depends on the static lists being loaded first. Database
 * failures are swallowed, leaving lists empty or as they were.
 */
using Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PayexpDAL
{
    public static class SettingsAndStaticListLoader
    {
        #region Fields
        /// <summary>
        /// Keys are the type strings exactly as the database returns them. The lookups below use
        /// lowercase names and the default comparer is case-sensitive, so a type stored with other
        /// casing would not be found under those keys.
        /// </summary>
        private static Dictionary<string, List<StaticList>> staticListMap = new Dictionary<string, List<StaticList>>();
        private static List<StaticList> transactionModeList = new List<StaticList>();
        private static List<StaticList> bankNameList = new List<StaticList>();
        private static List<StaticList> chequeStatusList = new List<StaticList>();
        private static List<StaticList> headList = new List<StaticList>();
        private static List<ExpenseApprover> expenseApproverList = new List<ExpenseApprover>();
        private static List<BankAccount> bankAccountList = new List<BankAccount>();
        private static List<ApplicationSetting> applicationSettingList = new List<ApplicationSetting>();
        private static List<HeadDefaultValue> headDefaultValueList = new List<HeadDefaultValue>();
        /// <summary>
        /// Holds the bank-name lookup entry for each bank account whose BankName code is found, in
        /// account order.
        /// </summary>
        private static List<StaticList> bankAccountsStaticList = new List<StaticList>();
        #endregion

        #region Constructors
        /// <summary>
        /// Loading order matters here. LoadBankAccounts reads bankNameList, which LoadStaticList
        /// fills, so swapping those two calls would leave bankAccountsStaticList empty after
        /// start-up.
        /// </summary>
        static SettingsAndStaticListLoader()
        {
            LoadStaticList();
            LoadExpenseApprovers();
            LoadBankAccounts();
            LoadAppSettings();
            LoadHeadDefaultValues();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Each property hands out the live list instance, not a copy. Because the loaders clear
        /// and refill the same instances, callers holding a reference see reloads, and any change a
        /// caller makes alters the shared cache.
        /// </summary>
        public static Dictionary<string, List<StaticList>> StaticListMap
        {
            get { return SettingsAndStaticListLoader.staticListMap; }
        }

        public static List<StaticList> TransactionModeList
        {
            get { return SettingsAndStaticListLoader.transactionModeList; }
        }

        public static List<StaticList> BankNameList
        {
            get { return SettingsAndStaticListLoader.bankNameList; }
        }

        public static List<StaticList> ChequeStatusList
        {
            get { return SettingsAndStaticListLoader.chequeStatusList; }
        }

        public static List<StaticList> HeadList
        {
            get { return SettingsAndStaticListLoader.headList; }
        }

        public static List<ExpenseApprover> ExpenseApproverList
        {
            get { return SettingsAndStaticListLoader.expenseApproverList; }
        }

        public static List<BankAccount> BankAccountList
        {
            get { return SettingsAndStaticListLoader.bankAccountList; }
        }

        public static List<ApplicationSetting> ApplicationSettingList
        {
            get { return SettingsAndStaticListLoader.applicationSettingList; }
        }

        public static List<HeadDefaultValue> HeadDefaultValueList
        {
            get { return SettingsAndStaticListLoader.headDefaultValueList; }
            // The setter swaps the instance. A later LoadHeadDefaultValues refills the new
            // instance, while anyone still holding the old reference keeps its old contents.
            set { SettingsAndStaticListLoader.headDefaultValueList = value; }
        }

        public static List<StaticList> BankAccountsStaticList
        {
            get { return SettingsAndStaticListLoader.bankAccountsStaticList; }
        }
        #endregion

        #region Class Methods
        public static void LoadStaticList()
        {
            try
            {
                DataAccessHandler dataHandler = new DataAccessHandler();
                // Clearing everything first lets a second call act as a full refresh rather than
                // appending to the previous contents.
                staticListMap.Clear();
                transactionModeList.Clear();
                bankNameList.Clear();
                chequeStatusList.Clear();
                headList.Clear();
                using (GalreLiaEntities dbEntiies = new GalreLiaEntities())
                {
                    List<string> distinctTypeList = dataHandler.GetDistinctListTypes(dbEntiies);
                    foreach (string eachType in distinctTypeList)
                    {
                        // Guards against a type appearing twice, which would otherwise make
                        // Dictionary.Add throw and drop into the catch.
                        if (!staticListMap.ContainsKey(eachType))
                        {
                            List<StaticList> tempList = new List<StaticList>();
                            tempList.AddRange(dataHandler.GetListValuesByListType(eachType, dbEntiies));
                            // Each type's values are ordered once here by SortStaticList, so
                            // consumers receive them already sorted.
                            tempList.Sort(new SortStaticList());
                            staticListMap.Add(eachType, tempList);
                        }
                    }
                }
                // These indexers throw KeyNotFoundException when a list type is absent from the
                // database; the catch below then fills these four lists from the map rather than
                // failing start-up, so only the absent type's list stays empty.
                transactionModeList.AddRange(StaticListMap["transactionmode"]);
                bankNameList.AddRange(StaticListMap["bankname"]);
                chequeStatusList.AddRange(StaticListMap["chequestatus"]);
                headList.AddRange(StaticListMap["head"]);
            }
            catch
            {
                // If the database could not be reached at all, the map is empty at this point.
                // These checks then add an empty list under each key, so later indexing by these
                // keys does not throw.
                if (!staticListMap.ContainsKey("bankname"))
                {
                    staticListMap.Add("bankname", new List<StaticList>());
                }
                if (!staticListMap.ContainsKey("bankname"))
                {
                    staticListMap.Add("bankname", new List<StaticList>());
                }
                if (!staticListMap.ContainsKey("chequestatus"))
                {
                    staticListMap.Add("chequestatus", new List<StaticList>());
                }
                if (!staticListMap.ContainsKey("doctype"))
                {
                    staticListMap.Add("doctype", new List<StaticList>());
                }
                if (!staticListMap.ContainsKey("head"))
                {
                    staticListMap.Add("head", new List<StaticList>());
                }
                if (!staticListMap.ContainsKey("transactionmode"))
                {
                    staticListMap.Add("transactionmode", new List<StaticList>());
                }
                // Clearing before refilling matters because the try block may already have
                // appended some of these lists before an indexer threw. Without the clear, those
                // entries would be duplicated.
                transactionModeList.Clear();
                transactionModeList.AddRange(staticListMap["transactionmode"]);
                bankNameList.Clear();
                bankNameList.AddRange(staticListMap["bankname"]);
                chequeStatusList.Clear();
                chequeStatusList.AddRange(staticListMap["chequestatus"]);
                headList.Clear();
                headList.AddRange(staticListMap["head"]);
            }
        }

        /// <summary>
        /// Each loader below clears its list only once its query has returned; if the query
        /// throws, the list keeps what it held and the error is not reported.
        /// </summary>
        public static void LoadExpenseApprovers()
        {
            try
            {
                using (GalreLiaEntities dbEntiies = new GalreLiaEntities())
                {
                    List<ExpenseApprover> loadedExpenseApprovers = new DataAccessHandler().GetExpenseApproverList(dbEntiies);
                    expenseApproverList.Clear();
                    expenseApproverList.AddRange(loadedExpenseApprovers);
                }
            }
            catch
            {
            }
        }

        public static void LoadBankAccounts()
        {
            try
            {
                using (GalreLiaEntities dbEntiies = new GalreLiaEntities())
                {
                    DataAccessHandler dataHandler = new DataAccessHandler();

                    List<BankAccount> tempBankAccounts = new List<BankAccount>();
                    // Only accounts for the financial year held in Utils.FinancialYear are loaded.
                    // The list returned by SetBankBalances replaces the temporary one, so balances
                    // come from that call's result.
                    tempBankAccounts.AddRange(dataHandler.GetAllBankAccounts(Utils.FinancialYear, dbEntiies));
                    tempBankAccounts = dataHandler.SetBankBalances(tempBankAccounts, dbEntiies);
                    // Both lists are cleared together so they stay in step. A failure before this
                    // point leaves the previous accounts and their lookup entries intact.
                    bankAccountList.Clear();
                    bankAccountsStaticList.Clear();
                    bankAccountList.AddRange(tempBankAccounts);

                    foreach (BankAccount bankAccount in bankAccountList)
                    {
                        //BankName in BankAccount model contains the list code for the value in ListItemValue
                        //So, get the value from the static list using the Bank Name and use the value for the list
                        StaticList staticEntry = bankNameList.Where(t => t.ListItemCode.Equals(bankAccount.BankName)).FirstOrDefault();
                        if (staticEntry != null)
                        {
                            bankAccountsStaticList.Add(staticEntry);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public static void LoadAppSettings()
        {
            try
            {
                using (GalreLiaEntities dbEntiies = new GalreLiaEntities())
                {
                    List<ApplicationSetting> loadedApplicationSettings = new DataAccessHandler().GetAllApplicationSettings(dbEntiies);
                    applicationSettingList.Clear();
                    applicationSettingList.AddRange(loadedApplicationSettings);
                }
            }
            catch
            {
            }
        }

        public static void LoadHeadDefaultValues()
        {
            try
            {
                using (GalreLiaEntities dbEntiies = new GalreLiaEntities())
                {
                    List<HeadDefaultValue> loadedHeadDefaultValues = new DataAccessHandler().GetAllHeadDefaultValues(dbEntiies);
                    headDefaultValueList.Clear();
                    headDefaultValueList.AddRange(loadedHeadDefaultValues);
                }
            }
            catch
            {
            }
        }

        public static string GetAppSettingValue(string settingName)
        {
            // Matches the name exactly with string.Equals, which is case-sensitive, and uses the
            // first setting if names repeat. A name that is not found, including a null argument,
            // gives an empty string rather than null, so callers cannot tell a missing setting
            // from an empty value.
            ApplicationSetting setting = applicationSettingList.Where(t => t.SettingName.Equals(settingName)).FirstOrDefault();
            if (setting != null)
            {
                return setting.SettingValue;
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion
    }
}
