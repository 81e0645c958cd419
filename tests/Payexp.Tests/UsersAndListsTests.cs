/*
 * Checks that DataAccessHandler registers and validates users, and that
 * SettingsAndStaticListLoader groups and sorts the static lists by type.
 */
using System.Linq;
using PayexpDAL;
using Utilities;
using Xunit;

namespace Payexp.Tests
{
    public class UsersAndListsTests : DatabaseTest
    {
        [Fact]
        public void UsersAreAddedOnceAndLogInWithTheirPassword()
        {
            DataAccessHandler handler = new DataAccessHandler();
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                // The name is trimmed and stored in lower case, so " Asha " is stored as "asha".
                Assert.True(handler.AddUser(" Asha ", "cGFzcw==", context));
            }
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                // Login matches the name without regard to case. A wrong password returns null
                // rather than throwing.
                Assert.Equal("asha", handler.IsUserValid("ASHA", "cGFzcw==", context).UserName);
                Assert.Null(handler.IsUserValid("asha", "d3Jvbmc=", context));
                Assert.Equal(new[] { "asha" }, handler.GetRegisteredUserNames(context));
                // Adding an existing name throws, and the message names the user.
                DALException refused = Assert.Throws<DALException>(() => handler.AddUser("asha", "eA==", context));
                Assert.Contains("asha", refused.Message);
            }
        }

        [Fact]
        public void StaticListsLoadByTypeSortedByValue()
        {
            SettingsAndStaticListLoader.LoadStaticList();
            // The map is keyed by list type, and each typed list is sorted by its display value.
            Assert.Equal(new[] { "bankname", "chequestatus", "doctype", "head", "transactionmode" }, SettingsAndStaticListLoader.StaticListMap.Keys.OrderBy(k => k));
            Assert.Equal(new[] { "Cash", "Cheque", "Petty cash withdrawal" }, SettingsAndStaticListLoader.TransactionModeList.Select(t => t.ListItemValue));
            Assert.Equal(new[] { "Expense", "Income" }, SettingsAndStaticListLoader.HeadList.Select(t => t.ListItemValue));
            Assert.Equal("bankname_city", SettingsAndStaticListLoader.BankNameList.Single().ListItemCode);
            Assert.Equal(2, SettingsAndStaticListLoader.ChequeStatusList.Count);
        }
    }
}
