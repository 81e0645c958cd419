/*
 * Unit tests for the Utilities helpers that need no database: date-range presets, financial-year
 * boundaries, amount validation and counting of decimal places, conversion of id lists, display
 * and file-name formatting, and copying files under a root folder. The test for hanging input runs
 * the calls on a task with a time limit, so input that never returns fails the test instead of
 * blocking the run. The copy test works in a fresh temporary folder and deletes it at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Utilities;
using Xunit;

namespace Payexp.Tests
{
    public class UtilitiesTests
    {
        /// <summary>
        /// The last moment of a day, 23:59:59.999, which the presets use as their upper bound.
        /// </summary>
        private static readonly TimeSpan EndOfDay = new TimeSpan(0, 23, 59, 59, 999);

        [Fact]
        public void DateRangePresetsSpanWholeDaysAndNeverPassToday()
        {
            DateTime today = DateTime.Today;
            DateTimeRange range = new DateTimeRange(DateRange.Today);
            Assert.Equal(today, range.LowerRange);
            Assert.Equal(today.Add(EndOfDay), range.UpperRange);

            range = new DateTimeRange(DateRange.DayBeforeYesterday);
            Assert.Equal(today.AddDays(-2), range.LowerRange);
            Assert.Equal(today.AddDays(-2).Add(EndOfDay), range.UpperRange);

            // This week runs from its Monday through the end of today, so it spans 1 to 7 days.
            DateTimeRange thisWeek = new DateTimeRange(DateRange.ThisWeek);
            Assert.Equal(DayOfWeek.Monday, thisWeek.LowerRange.DayOfWeek);
            Assert.InRange((today - thisWeek.LowerRange).Days, 0, 6);
            Assert.Equal(today.Add(EndOfDay), thisWeek.UpperRange);

            // Last week is the seven days from the Monday before this week's Monday through the
            // following Sunday.
            range = new DateTimeRange(DateRange.LastWeek);
            Assert.Equal(thisWeek.LowerRange.AddDays(-7), range.LowerRange);
            Assert.Equal(thisWeek.LowerRange.AddDays(-1).Add(EndOfDay), range.UpperRange);

            range = new DateTimeRange(DateRange.ThisMonth);
            Assert.Equal(new DateTime(today.Year, today.Month, 1), range.LowerRange);
            Assert.Equal(today.Add(EndOfDay), range.UpperRange);
        }

        [Fact]
        public void FinancialYearRunsFromAprilToMarch()
        {
            int year = DateTime.Now.Year;
            FinancialStartEnd earlier = Utils.GetFinancialYearStartEnd(new DateTime(year - 3, 11, 1));
            // For year Y, 1 April Y starts the financial year Y to Y+1, while 31 March Y still
            // belongs to the year that began in April Y-1.
            FinancialStartEnd march = Utils.GetFinancialYearStartEnd(new DateTime(year, 3, 31));
            FinancialStartEnd april = Utils.GetFinancialYearStartEnd(new DateTime(year, 4, 1));
            Assert.Equal((year - 1).ToString() + year, earlier.Key);
            Assert.Equal(earlier.Key, march.Key);
            Assert.Equal(year, april.FinancialYearStart);
            Assert.Equal(year + 1, april.FinancialYearEnd);

            // Utils.FinancialYear follows the current date. April is 1 April of its start year,
            // March is 1 March of its end year, and AprilNext is one year after April.
            Assert.Equal(Utils.GetFinancialYearStartEnd(DateTime.Now).Key, Utils.FinancialYear.Key);
            Assert.Equal(new DateTime(Utils.FinancialYear.FinancialYearStart, 4, 1), Utils.April);
            Assert.Equal(new DateTime(Utils.FinancialYear.FinancialYearEnd, 3, 1), Utils.March);
            Assert.Equal(Utils.April.AddYears(1), Utils.AprilNext);
        }

        [Fact]
        public void AmountsAreValidatedForSignFormatAndTwoDecimalPlaces()
        {
            decimal amount;
            Assert.True("12.34".ValidateAmountValue(2, out amount));
            Assert.Equal(12.34m, amount);
            // Surrounding spaces are trimmed, and trailing zeros do not count as places, so
            // "12.500" passes the limit of two places.
            Assert.True(" 12.500 ".ValidateAmountValue(2, out amount));
            Assert.Equal(12.5m, amount);
            // A value that fails sets amount to 0. Negative values, thousands separators and zero
            // are rejected too.
            Assert.False("12.345".ValidateAmountValue(2, out amount));
            Assert.Equal(0m, amount);
            Assert.False("-5".ValidateAmountValue(2, out amount));
            Assert.False("1,000".ValidateAmountValue(2, out amount));
            Assert.False("0".ValidateAmountValue(2, out amount));
            // Counts the places that matter and ignores sign and trailing zeros, so 1.50 and -1.50
            // both give 1.
            Assert.Equal(1m, Utils.CountDecimalPlaces(1.50m));
            Assert.Equal(0m, Utils.CountDecimalPlaces(0.00m));
            Assert.Equal(0m, Utils.CountDecimalPlaces(100m));
            Assert.Equal(1m, Utils.CountDecimalPlaces(-1.50m));
        }

        [Fact]
        public void AmountWhoseLowWordIsZeroIsCountedWithoutHanging()
        {
            decimal amount = 0;
            bool valid = false;
            // 42949672.96 is 2^32 hundredths: the low 32 bits of its integer part are all zero.
            Task check = Task.Run(() => valid = "42949672.96".ValidateAmountValue(2, out amount));
            // The call runs on a task with a ten-second wait, so a loop that never ends fails here
            // instead of hanging the test run.
            Assert.True(check.Wait(TimeSpan.FromSeconds(10)), "ValidateAmountValue did not return");
            Assert.True(valid);
            Assert.Equal(42949672.96m, amount);
            // The value 4294967.296 is counted as three places.
            Assert.Equal(3m, Utils.CountDecimalPlaces(4294967.296m));

            // 184467440737095516.16 is 2^64 hundredths: all 64 low bits of its integer part are zero.
            decimal places = -1;
            check = Task.Run(() => places = Utils.CountDecimalPlaces(184467440737095516.16m));
            Assert.True(check.Wait(TimeSpan.FromSeconds(10)), "CountDecimalPlaces did not return");
            Assert.Equal(2m, places);
        }

        [Fact]
        public void IdListsConvertBothWaysAndCompareAsMultisets()
        {
            List<int> ids = new List<int> { 3, 17 };
            Assert.Equal("[3],[17]", ids.GetSquareBracketedCommaSeparatedString());
            // Parsing skips empty and non-numeric items, and a null string gives an empty list
            // rather than throwing.
            Assert.Equal(ids, "[3],,[x],[17]".GetIntegerListFromSquareBracketedCommaSeparatedString());
            Assert.Empty(((string)null).GetIntegerListFromSquareBracketedCommaSeparatedString());
            Assert.Equal(new List<string> { "3", "17" }, ids.GetStringListFromIntegerList());

            // Brackets are optional and order is ignored. Duplicates count, so two 1s differ from
            // a 1 and a 2, and a difference in length or a non-number gives false.
            Assert.True(Utils.IsCommaSeparatedListIdentical("[2],[1]", "1,2"));
            Assert.False(Utils.IsCommaSeparatedListIdentical("[1],[1]", "[1],[2]"));
            Assert.False(Utils.IsCommaSeparatedListIdentical("1,2", "1,2,3"));
            Assert.False(Utils.IsCommaSeparatedListIdentical("1,x", "1,2"));
        }

        [Fact]
        public void DatesAndNamesAreFormattedForDisplayAndFileNames()
        {
            // The day has no leading zero, the month is a three-letter name and the year has four
            // digits, all joined by hyphens.
            Assert.Equal("5-Mar-2024", new DateTime(2024, 3, 5).Get_DD_MONTH_YY_DateString());
            // Hyphens stand in for slashes and colons, so the result can go into a file name.
            string fileTime = new DateTime(2024, 3, 15, 14, 5, 9).GetFileTime();
            Assert.DoesNotContain("/", fileTime);
            Assert.DoesNotContain(":", fileTime);
            Assert.Contains("14-05-09", fileTime);
            Assert.Equal("Expense", "eXPENSE".FirstLetterUpperCaseRestLowerCase());
            Assert.Equal("Dec", Utils.GetMonth(12));
            // A month number of 13 gives an empty string rather than throwing.
            Assert.Equal(string.Empty, Utils.GetMonth(13));
        }

        [Fact]
        public void FilesAreCopiedInsideTheRootOnlyAndFailuresReportedTogether()
        {
            // A new folder name for each run keeps runs from sharing files.
            string root = Path.Combine(Path.GetTempPath(), "payexp-copy-" + Guid.NewGuid().ToString("N"));
            Dictionary<string, byte[]> files = new Dictionary<string, byte[]>
            {
                { Path.Combine("..", "outside.png"), new byte[] { 1 } },
                { "skipped.png", null },
                { "cheque.png", new byte[] { 1, 2, 3 } },
            };
            // One FileCopyException is raised only after every entry has been handled: cheque.png
            // is copied, the null entry is skipped, and the path that leaves the root is never
            // written.
            Assert.Throws<FileCopyException>(() => Utils.CopyFiles(root, files));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(root, "cheque.png")));
            Assert.False(File.Exists(Path.Combine(root, "skipped.png")));
            Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(root), "outside.png")));

            files.Remove(Path.Combine("..", "outside.png"));
            // Without the entry that leaves the root, the copy completes even though cheque.png
            // already exists.
            Utils.CopyFiles(root, files);

            // A missing folder reports no write permission, and an empty path cannot be created.
            Assert.True(Utils.HasWritePermissions(root));
            Assert.False(Utils.HasWritePermissions(Path.Combine(root, "missing")));
            Assert.False(Utils.CreateDestinationPath(string.Empty));
            // Removes the temporary root and everything in it.
            Directory.Delete(root, true);
        }
    }
}
