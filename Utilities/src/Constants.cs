/*
 * String constants that name application settings and static lists, grouped in nested classes so
 * callers write Constants.AppSettingsKeys.RowsPerPage and so on; no logic runs here.
 */
namespace Utilities
{
    public class Constants
    {
        /// <summary>
        /// Each key's value matches its field name exactly, so the text looked up is the same as
        /// the name shown.
        /// </summary>
        public class AppSettingsKeys
        {
            public const string VoucherPrefix = "VoucherPrefix";
            public const string ReceiptPrefix = "ReceiptPrefix";
            public const string ScannedImageLocation = "ScannedImageLocation";
            public const string VoucherReceiptLocation = "VoucherReceiptLocation";
            public const string ExportedFilesLocation = "ExportedFilesLocation";
            public const string MaxDateRangeInDays = "MaxDateRangeInDays";
            public const string RowsPerPage = "RowsPerPage";
            public const string DefaultExpenseBankAccount = "DefaultExpenseBankAccount";
            public const string DefaultIncomeDepositBankAccount = "DefaultIncomeDepositBankAccount";
        }

        public class TableConstants
        {
            /// <summary>
            /// These names and their values are all lowercase, unlike the settings keys above.
            /// </summary>
            public class StaticListConstants
            {
                public const string bankname= "bankname" ;
                public const string chequestatus = "chequestatus";
                public const string doctype = "doctype";
                public const string head = "head";
                public const string transactionmode = "transactionmode";
            }
        
        }
    }
}
