/*
 * Pairs a financial year's start and end calendar years; Key joins their digits without a
 * separator.
 */
namespace Utilities
{
    public struct FinancialStartEnd
    {
        public string Key{
            get
            {
                return FinancialYearStart.ToString() + FinancialYearEnd.ToString();
            }
        }
        public int FinancialYearStart ;
        public int FinancialYearEnd ;
    }
}
