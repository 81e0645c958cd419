/*
 * Holds two message-only exception types and the static Utils helpers. The static constructor runs
 * once, before Utils is first used, and fixes FinancialYear and the thirteen month-start dates
 * from the clock at that moment; they are not refreshed later. CopyFiles writes byte arrays under
 * a root folder, using IsPathInsideFolder to skip any name that resolves outside it.
 * CountDecimalPlaces backs amount validation in Extensions, and IsCommaSeparatedListIdentical
 * compares the same bracketed integer text that Extensions builds.
 */
using System;
using System.Security.Permissions;
using System.Security;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Utilities
{
    public class DALException : Exception
    {
        public DALException(string message)
            : base(message)
        {
        }
    }

    public class FileCopyException : Exception
    {
        public FileCopyException(string message)
            : base(message)
        {
        }
    }

    public class Utils
    {

        /// <summary>
        /// The financial year at the moment Utils was first used, set by the static constructor.
        /// </summary>
        public static FinancialStartEnd FinancialYear;

        public static DateTime April;
        public static DateTime May;
        public static DateTime June;
        public static DateTime July;
        public static DateTime August;
        public static DateTime September;
        public static DateTime October;
        public static DateTime November;
        public static DateTime December;
        public static DateTime January;
        public static DateTime February;
        public static DateTime March;
        public static DateTime AprilNext;

        /// <summary>
        /// April to December use the start year, while January, February, March and AprilNext use
        /// the end year, giving thirteen consecutive month starts; AprilNext marks the first day
        /// after the financial year. If the current month is after March, the start year is the
        /// current year; otherwise it is the year before.
        /// </summary>
        static Utils()
        {
            FinancialYear = GetFinancialYearStartEnd(DateTime.Now);

            April = new DateTime(FinancialYear.FinancialYearStart, 4, 1);

            May = new DateTime(FinancialYear.FinancialYearStart, 5, 1);

            June = new DateTime(FinancialYear.FinancialYearStart, 6, 1);

            July = new DateTime(FinancialYear.FinancialYearStart, 7, 1);

            August = new DateTime(FinancialYear.FinancialYearStart, 8, 1);

            September = new DateTime(FinancialYear.FinancialYearStart, 9, 1);

            October = new DateTime(FinancialYear.FinancialYearStart, 10, 1);

            November = new DateTime(FinancialYear.FinancialYearStart, 11, 1);

            December = new DateTime(FinancialYear.FinancialYearStart, 12, 1);


            January = new DateTime(FinancialYear.FinancialYearEnd, 1, 1);

            February = new DateTime(FinancialYear.FinancialYearEnd, 2, 1);

            March = new DateTime(FinancialYear.FinancialYearEnd, 3, 1);

            AprilNext = new DateTime(FinancialYear.FinancialYearEnd, 4, 1);
        }

   

        /// <summary>
        /// A missing root folder is created, and failure to create it throws at once. Every file is
        /// then attempted: entries with null bytes are skipped without error, while names resolving
        /// outside the root and failed writes are counted. After the loop a single
        /// FileCopyException reports that something failed, without saying which file, and files
        /// already written stay on disk.
        /// </summary>
        public static void CopyFiles(string rootFolderPath, Dictionary<string, byte[]> filesToSave)
        {
            if (!System.IO.Directory.Exists(rootFolderPath))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(rootFolderPath);
                }
                catch
                {
                    throw new FileCopyException("Could not save the uploaded files becuase the root folder to hold the files could not be created. Please check if there is sufficient disk space and if the user has permission on the configured root folder path present in the configuration file.");
                }
            }

            int errorCount = 0;

            foreach (var fileName in filesToSave.Keys)
            {
                var fileNameWithCompletePath = Path.Combine(rootFolderPath, fileName);
                var bytes = filesToSave[fileName];
                // Path.Combine returns the second argument unchanged when it is rooted, and ".."
                // segments resolve upward, so names like "..\x" or an absolute path land outside
                // the root and are counted as errors.
                if (bytes != null && !IsPathInsideFolder(rootFolderPath, fileNameWithCompletePath))
                {
                    errorCount++;
                    continue;
                }
                if (bytes != null)
                {
                    try
                    {
                        System.IO.File.WriteAllBytes(fileNameWithCompletePath, bytes);
                    }
                    catch
                    {
                        errorCount++;
                    }
                }
            }

            if (errorCount > 0)
            {
                throw new FileCopyException("There was an error saving one or more of the uploaded files. It could possible because the content was not captured properly or there is not enough disk space.");
            }
        }

        /// <summary>
        /// Both paths are expanded with GetFullPath, and the folder gets a trailing separator so
        /// that a folder named data does not match a sibling named database. The prefix test
        /// ignores case, and any exception from GetFullPath yields false.
        /// </summary>
        private static bool IsPathInsideFolder(string folderPath, string filePath)
        {
            try
            {
                var fullFolder = Path.GetFullPath(folderPath);
                if (!fullFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    fullFolder += Path.DirectorySeparatorChar;

                var fullFile = Path.GetFullPath(filePath);
                return fullFile.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The financial year runs April to March and is built from the current year, not the
        /// transaction's year. A transaction in an earlier year, or in January to March of the
        /// current year, gives (current year - 1, current year); anything else, including later
        /// years, gives (current year, current year + 1).
        /// </summary>
        public static FinancialStartEnd GetFinancialYearStartEnd(DateTime transactionDate)
        {
            var txnDateYear = transactionDate.Year;

            var txnDateMonth = transactionDate.Month;

            var currentDateYear = DateTime.Now.Year;

            var currentDateMonth = DateTime.Now.Month;

            if ((txnDateYear < currentDateYear) || (txnDateYear == currentDateYear && txnDateMonth <= 3))
            { 
            
             return new FinancialStartEnd
             {
                 FinancialYearEnd = currentDateYear,
                 FinancialYearStart = currentDateYear - 1
             };
            }
            else
            {
                return new FinancialStartEnd
                {
                    FinancialYearStart = currentDateYear,
                    FinancialYearEnd = currentDateYear + 1
                };
            }
        }

        /// <summary>
        /// Returns the number of decimal places of the value
        /// </summary>
        public static decimal CountDecimalPlaces(decimal dec)
        {
            // Zero returns 0 whatever its scale, since 0.00m equals 0.
            if (dec == 0)
            {
                return 0;
            }
            // Get the bits for this Decimal.
            int[] bits = Decimal.GetBits(dec);

            // Get the exponent, which is stored in bits 16 - 23.
            int exponent = (bits[3] >> 16) & 0xFF;

            int count = exponent;



            // Decimal values have an integer numerator, and a base 10 denominator based on the exponent.
            // By factoring out powers of ten, it's possible to reduce the denominator, and shorten the value.
            // The first three integers returned by GetBits hold the 96-bit integer, low bits first.
            // Only zeros after the decimal point are stripped, so 100 (scale 0) counts as 0 places.
            decimal lowBits = new decimal(bits[0], bits[1], bits[2], false, 0);

            // Example: 12.500m is stored as 12500 with scale 3; two trailing zeros are removed, so
            // count ends at 1.
            while (count > 0 && (lowBits % 10) == 0)
            {
                count--;
                lowBits = lowBits / 10;
            }

            return count;
        }

        /// <summary>
        /// Splits on the directory separator and rebuilds the path one segment at a time, starting
        /// from the first segment plus a backslash, so "C:\a\b" creates "C:\a" then "C:\a\b" as
        /// needed. A path with a single segment creates nothing yet returns true; null or empty
        /// returns false, as does any exception.
        /// </summary>
        public static bool CreateDestinationPath(string destinationPath)
        {
            if (String.IsNullOrEmpty(destinationPath))
                return false;

            try
            {
                var splitparts = destinationPath.Split(new char[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);

                if (splitparts.Count() > 1)
                {
                    string tempPath = splitparts[0] + @"\";

                    for (int i = 1; i < splitparts.Count(); i++)
                    {
                        tempPath = System.IO.Path.Combine(tempPath, splitparts[i]);

                        // create the part if it does not exist
                        if (!System.IO.Directory.Exists(tempPath))
                            System.IO.Directory.CreateDirectory(tempPath);

                    }

                }

                return true;

            }
            catch
            {
                return false;
            }


        }

        /// <summary>
        /// Months 1 to 12 map to three-letter English abbreviations; any other number returns an
        /// empty string.
        /// </summary>
        public static string GetMonth(int monthNumber)
        {
            string month = string.Empty;

            switch (monthNumber)
            {
                case 1: 
                   month = "Jan";
                   break;

                case 2: 
                   month = "Feb";
                   break;

                case 3:
                   month = "Mar";
                   break;

                case 4:
                   month = "Apr";
                   break;

                case 5:
                   month = "May";
                   break;

                case 6:
                   month = "Jun";
                   break;

                case 7:
                   month = "Jul";
                   break;

                case 8:
                   month = "Aug";
                   break;

                case 9:
                   month = "Sep";
                   break;

                case 10:
                   month = "Oct";
                   break;

                case 11:
                   month = "Nov";
                   break;

                case 12:
                   month = "Dec";
                   break;
            }

            return month;
        }

        /// <summary>
        /// Compares two bracketed comma-separated integer lists regardless of order, counting
        /// duplicates: "[3],[1]" matches "[1],[3]", but "[1],[1]" does not match "[1]". Pieces that
        /// fail to parse are dropped from both sides, so "[1],[x]" matches "[1],[y]". A null
        /// argument throws from Split.
        /// </summary>
        public static bool IsCommaSeparatedListIdentical(string leftList, string rightList)
        {
            var leftListStringArray = leftList.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            var rightListStringArray = rightList.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            if (leftListStringArray == null || rightListStringArray == null)
                return false;

            // Piece counts are compared before parsing, so "[1],[x]" against "[1]" fails here even
            // though both parse to [1].
            if (leftListStringArray.Length != rightListStringArray.Length)
                return false;

            var leftIntegerList = new List<int>();

            foreach (var t in leftListStringArray)
            {
                var integerAsString = t.Replace("[", string.Empty).Replace("]", string.Empty);
                try
                {
                    leftIntegerList.Add(int.Parse(integerAsString));
                }
                catch
                { 

                }
            }

           var rightIntegerList = new List<int>();

            foreach (var t in rightListStringArray)
            {
                var integerAsString = t.Replace("[", string.Empty).Replace("]", string.Empty);
                try
                {
                    rightIntegerList.Add(int.Parse(integerAsString));
                }
                catch
                {

                }
            }

            if (leftIntegerList.Count != rightIntegerList.Count)
                return false;

            // now both lists are the same length
            // we need to sort them by ascending order
            //so that we can see that the tags are the same
            leftIntegerList.Sort();

            rightIntegerList.Sort();

            for (var i = 0; i < leftIntegerList.Count; i++)
            {
                if (leftIntegerList[i] != rightIntegerList[i])
                    return false;
            }


            return true;
        }

        /// <summary>
        /// Returns false when the folder does not exist. Otherwise it asks whether the code-access
        /// permission set granted to the current AppDomain includes write access to the path; it
        /// does not read the folder's file-system access rules.
        /// </summary>
        public static bool HasWritePermissions(string folderPath)
        {
            if (!System.IO.Directory.Exists(folderPath))
                return false;

            FileIOPermission writePermissions = new FileIOPermission(FileIOPermissionAccess.Write, folderPath);

            PermissionSet permSet = new PermissionSet(PermissionState.None);

            permSet.AddPermission(writePermissions);

            if (permSet.IsSubsetOf(AppDomain.CurrentDomain.PermissionSet))
            {
                return true;
            }
            else
                return false;
        }

    }



}
