/*
 * Drives the head-picker dialog TransactionTypeTreeViewForm on a live message loop, over a head
 * tree saved into the new database. The constructor saves six heads under the heads the schema
 * script provides. Show builds and shows the dialog, and Find and Node reach its controls and tree
 * nodes by name. PickAndPressOK selects a node, clicks OK and uses a timer to close any message
 * box the dialog raises. The tests then read DialogResult, the label and the form's selection
 * getters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PayexpDAL;
using PayexpUserControls;
using Xunit;

namespace Payexp.Tests
{
    /// <summary>The head-picker dialog, shown under Xvfb, on heads saved through the data layer.</summary>
    public class HeadPickerTests : DatabaseTest
    {
        public HeadPickerTests()
        {
            using (GalreLiaEntities context = new GalreLiaEntities())
            {
                // Each head is saved in its own call so ids follow this order: Bank gets 4 under
                // Expense (3), Charges goes under Bank, Office gets 6, Rent and Water go under
                // Office, and Donations under Income (2), giving the paths the tests walk.
                foreach (string[] head in new[] { new[] { "3", "Bank" }, new[] { "4", "Charges" }, new[] { "3", "Office" }, new[] { "6", "Rent" }, new[] { "6", "Water" }, new[] { "2", "Donations" } })
                {
                    Handler.SaveTransactionTypeList(new List<TransactionType> { new TransactionType { ParentId = int.Parse(head[0]), Name = head[1] } }, context);
                }
            }
        }

        private static TransactionTypeTreeViewForm Show(bool bankOnly, bool masterDataAddMode, bool checkBoxes = false)
        {
            TransactionTypeTreeViewForm form = new TransactionTypeTreeViewForm(bankOnly, masterDataAddMode, checkBoxes);
            // An empty list with true, true builds both the Income and Expense subtrees, as the
            // paths used below show; TreeHoldsTheChosenSubtreesOnly shows other arguments
            // narrowing it.
            form.CreateTreeView(new List<string>(), true, true);
            // Show is modeless, so the test keeps running; ShowDialog would block it.
            form.Show();
            return form;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Only the form's direct children are searched, and Single fails the test if the name
            // is missing or repeated.
            return (T)form.Controls.Find(name, false).Single();
        }

        private static TreeNode Node(TreeView tree, params string[] path)
        {
            // Paths start below the single root node, so "Expense" is a child of Nodes[0] and not
            // a root itself.
            TreeNode node = tree.Nodes[0];
            foreach (string name in path)
            {
                node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
            }
            return node;
        }

        /// <summary>Selects the node and presses OK, closing any message box that it opens.</summary>
        private static bool PickAndPressOK(TransactionTypeTreeViewForm form, params string[] path)
        {
            // Setting SelectedNode raises the selection events that update the label before OK is
            // pressed.
            Find<TreeView>(form, "treeViewTransTypes").SelectedNode = Node(Find<TreeView>(form, "treeViewTransTypes"), path);
            bool messageShown = false;
            // A WinForms timer ticks on the UI thread's message loop. While a modal message box is
            // open, PerformClick waits inside that box's loop, so the tick fires there, records
            // that a message was shown and closes every form but the dialog. If no box opens, the
            // click returns at once and the timer is disposed before it ticks.
            using (Timer closer = new Timer { Interval = 200 })
            {
                closer.Tick += (sender, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                    {
                        messageShown = true;
                        open.Close();
                    }
                };
                closer.Start();
                Find<Button>(form, "buttonOK").PerformClick();
            }
            return messageShown;
        }

        [Fact]
        public void OKAcceptsALeafAndReturnsItsPath()
        {
            TransactionTypeTreeViewForm form = Show(false, false);
            Label label = Find<Label>(form, "label1");
            // No message and DialogResult OK together mean the leaf was accepted; the label joins
            // node names with "-->".
            Assert.False(PickAndPressOK(form, "Expense", "Office", "Rent"));
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("Expense-->Office-->Rent", label.Text);
            Assert.Equal(new[] { "Expense", "Office", "Rent" }, form.GetSelectedTransactionTypes().Select(t => t.Name));
            Assert.Equal("Expense-->Office-->Rent", form.GetSelectedFullText());
            Assert.Equal("Rent", form.GetSelectedShortText());
        }

        [Fact]
        public void OKRefusesANonLeafAndBankHeadsOutsideBankMode()
        {
            TransactionTypeTreeViewForm form = Show(false, false);
            // A non-leaf is refused: a message is shown, DialogResult is Retry and nothing is
            // selected.
            Assert.True(PickAndPressOK(form, "Expense", "Office"));
            Assert.Equal(DialogResult.Retry, form.DialogResult);
            Assert.Empty(form.GetSelectedTransactionTypes());
            // Outside bank mode, a leaf under Bank is refused too.
            Assert.True(PickAndPressOK(form, "Expense", "Bank", "Charges"));
            Assert.Equal(DialogResult.Retry, form.DialogResult);
            form.Close();

            // In bank mode the rule turns around: a leaf outside Bank is refused and one under
            // Bank is accepted.
            form = Show(true, false);
            Assert.True(PickAndPressOK(form, "Expense", "Office", "Water"));
            Assert.Equal(DialogResult.Retry, form.DialogResult);
            Assert.False(PickAndPressOK(form, "Expense", "Bank", "Charges"));
            Assert.Equal(DialogResult.OK, form.DialogResult);

            // Master-data add mode accepts a non-leaf and returns its path down from Expense.
            form = Show(false, true);
            Assert.False(PickAndPressOK(form, "Expense", "Office"));
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(new[] { "Expense", "Office" }, form.GetSelectedTransactionTypes().Select(t => t.Name));
        }

        [Fact]
        public void TreeHoldsTheChosenSubtreesOnly()
        {
            TransactionTypeTreeViewForm form = new TransactionTypeTreeViewForm(false, false, false);
            // A list naming "income" keeps only the Income subtree; the second form shows that
            // false as the last argument also drops Expense even with an empty list.
            form.CreateTreeView(new List<string> { "income" }, true, true);
            Assert.Equal(new[] { "Income" }, Find<TreeView>(form, "treeViewTransTypes").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

            form = new TransactionTypeTreeViewForm(false, false, false);
            form.CreateTreeView(new List<string>(), true, false);
            Assert.Equal(new[] { "Income" }, Find<TreeView>(form, "treeViewTransTypes").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void CheckingANodeChecksItsChildrenAndCheckedLeavesCarryTheirPath()
        {
            TransactionTypeTreeViewForm form = Show(false, false, true);
            TreeView tree = Find<TreeView>(form, "treeViewTransTypes");
            TreeNode office = Node(tree, "Expense", "Office");
            office.Checked = true;
            // What a click on the check box raises; a Checked set in code alone does not cascade.
            typeof(TreeView).GetMethod("OnAfterCheck", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { new TreeViewEventArgs(office, TreeViewAction.ByMouse) });
            // Donations is a leaf, so setting Checked directly is enough and no cascade is needed.
            Node(tree, "Income", "Donations").Checked = true;

            // The cascade from Office reached Water but left Charges under Bank alone.
            Assert.True(Node(tree, "Expense", "Office", "Water").Checked);
            Assert.False(Node(tree, "Expense", "Bank", "Charges").Checked);
            // Sorting the texts keeps the check independent of the order in which the form returns
            // leaves.
            Assert.Equal(new[] { "Expense-->Office-->Rent", "Expense-->Office-->Water", "Income-->Donations" }, form.GetCheckedLeafNodes().Select(t => t.HierarchyDisplayText).OrderBy(t => t));
        }

        [Fact]
        public void AHostsOwnTreeViewAndLabelCanBeUsed()
        {
            TreeView hostTree = new TreeView();
            Label hostLabel = new Label();
            TransactionTypeTreeViewForm form = new TransactionTypeTreeViewForm(false, false, false);
            // The host's tree and label are passed by ref; CreateTreeView then fills the host
            // tree, and a selection in it writes the path to the host label.
            form.UseExternalTreeView(ref hostTree, ref hostLabel);
            form.CreateTreeView(new List<string>(), true, true);
            hostTree.SelectedNode = Node(hostTree, "Income", "Donations");
            Assert.Equal("Income-->Donations", hostLabel.Text);
            // The form's own tree stays empty once an external one is in use.
            Assert.Empty(Find<TreeView>(form, "treeViewTransTypes").Nodes);
        }
    }
}
