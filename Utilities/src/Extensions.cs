/*
 * Extension methods that format dates for display and file names, convert between integer lists
 * and text such as "[3],[7]", and check amount strings. The bracketed pair round-trips: [3, 7]
 * becomes "[3],[7]" and parses back to [3, 7]. Month names come from Utils.GetMonth and decimal
 * places are counted by Utils.CountDecimalPlaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Utilities
{
    public static class Extensions
    {
       /// <summary>
       /// The day is not zero-padded and the year is written in full, so day 5 of month 3 gives
       /// "5-Mar-" followed by the whole year.
       /// </summary>
       public static string Get_DD_MONTH_YY_DateString(this DateTime dateTime)
        {
            string dayOfMonth = dateTime.Day.ToString();
            string month = Utils.GetMonth(dateTime.Month);
            string year = dateTime.Year.ToString();

            return dayOfMonth + "-" + month + "-" + year;
        }
        /// <summary>
        /// The date part follows the current culture's short date pattern; only '/' and ':' are
        /// replaced with '-', which keeps the result usable in a file name when the culture uses
        /// those separators.
        /// </summary>
        public static string GetFileTime(this DateTime dateTime)
        {
            string fileTime = dateTime.ToShortDateString();

            fileTime = fileTime.Replace("/", "-");

            fileTime = fileTime + " " + String.Format("{0:HH:mm:ss tt}", dateTime).Replace(":", "-");

            return fileTime;
        }

        /// <summary>
        /// Throws on an empty string, since Substring(0, 1) needs one character; "hELLO" becomes
        /// "Hello".
        /// </summary>
        public static string FirstLetterUpperCaseRestLowerCase(this string inputString)
        {
            var lowerCaseString = inputString.ToLower();

            var firstLetter = lowerCaseString.Substring(0, 1);

            firstLetter = firstLetter.ToUpper();

            return firstLetter + lowerCaseString.Remove(0, 1);
        }

        public static string GetSquareBracketedCommaSeparatedString(this List<int>integerList)
         {
            var bracketedIntegers = new List<string>();
            integerList.ForEach(t =>bracketedIntegers.Add("[" +  t.ToString() + "]"));
            return string.Join(",", bracketedIntegers.ToArray());
         }

        public static List<string> GetStringListFromIntegerList(this List<int> integerList)
        {
            var stringList = new List<string>();
            integerList.ForEach(t => stringList.Add(t.ToString()));
            return stringList;
        }

        /// <summary>
        /// Null or empty input gives an empty list. Each comma-separated piece has every bracket
        /// removed and is parsed; pieces that do not parse are dropped silently, so "[1],[x],[3]"
        /// yields [1, 3].
        /// </summary>
        public static List<int> GetIntegerListFromSquareBracketedCommaSeparatedString(this string input)
        {
            var integerList = new List<int>();

            if (String.IsNullOrEmpty(input))
                return integerList;

            string[] arrayOfStringIntegers = input.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            foreach(var t in arrayOfStringIntegers)
            {
                var integerAsString = t.Replace("[",string.Empty).Replace("]", string.Empty);
                try
                {
                    integerList.Add(int.Parse(integerAsString));
                }
                catch
                { 
               
                }

            }
      
            return integerList;
        }

      
        /// <summary>
        /// Validate whether the string passed in parameter represents a valid amount.  
        /// That is it does not have more than numberOfDecimalPlaces decimal places, and whether 
        /// it amount is greater than zero
        /// </summary>
        /// <param name="amountAsString"></param>
        /// <param name="numberOfDecimalPlaces"></param>
        public static bool ValidateAmountValue(this string amountAsString, int numberOfDecimalPlaces, out decimal parsedAmount)
        {
            // A new NumberFormatInfo uses '.' as the decimal separator, and AllowDecimalPoint
            // permits no sign or group separators, so "-5" and "1,000" fail to parse.
            var numberFormat = new System.Globalization.NumberFormatInfo();

            numberFormat.NumberDecimalDigits = numberOfDecimalPlaces;


            parsedAmount = 0;

            try
            {
                decimal amount = 0;
                // The TryParse result is ignored: a failed parse leaves amount at 0, which the
                // next check rejects, and parsedAmount stays 0 on every false return.
                decimal.TryParse(amountAsString.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, numberFormat, out amount);

                if (amount <= 0)
                    return false;

                // At most numberOfDecimalPlaces places pass: with 2, "12.34" passes and "12.345"
                // fails. Trailing zeros are not counted, so "12.500" passes.
                if (Utils.CountDecimalPlaces(amount) <= numberOfDecimalPlaces)
                {
                    parsedAmount = amount;
                    return true;
                }

                return false;
            }
            catch
            {
                // Reached when amountAsString is null, since Trim then throws.
                return false;
            }
        }
    }
}
