/*
 * Enumerations for date presets, the kind of action taken on a record, and which record fields
 * changed.
 */
namespace Utilities
{
    public enum DateRange
    {
        Today,
        Yesterday,
        DayBeforeYesterday,
        ThisWeek,
        LastWeek,
        ThisMonth,
        CustomRange
    }


    public enum ActionTaken
    {
        Insert,
        Update,
        Delete,
        Restore
    }

    /// <summary>
    /// Each value is a single bit, so several can be OR-ed into one int, e.g. TransactionDate |
    /// Narration = 144; without a [Flags] attribute, ToString of such a combination prints the
    /// number.
    /// </summary>
    public enum ChangedFields
    {
        NoChange = 1,
        Deleted = 2, //0000 0000 0000 0010
        BankAccountsId = 4,
        TransactionModeValue = 8,
        TransactionDate = 16,
        BankDate = 32, 
        TransactionAmount = 64,
        Narration = 128,
        HeadDetails = 256,
        PettyCashDetails = 512,
        ExpenseApproverList = 1024,
        UpdatedBy = 2048,
        ChequeNumber = 4096,
        ChequeDate = 8192,
        ChequeDrawnOnBank = 16384,
        ChequeNarration = 32768,
        ChequeAmount = 65536
    }
}
