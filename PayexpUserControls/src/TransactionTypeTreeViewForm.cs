/*
 * Shows the TransactionType records as a tree under the record whose ParentId is -1, lets the user
 * select or check nodes, and reports the chosen path. CreateTreeView loads every record through
 * the data context and gives each node its record as Tag. It must run before any selection or OK
 * click, since those read the loaded list. Selecting a node walks its ancestors and stores the
 * path from the top-level branch down to the node, without the root, then shows it in the label;
 * OK checks that path against the leaf and "bank" rules. The same handlers can drive an external
 * TreeView and Label instead, and GetCheckedLeafNodes gathers checked leaves with their hierarchy
 * text.
 */
namespace PayexpUserControls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using PayexpDAL;

    /// <summary>
    /// This TreeView form uses the entire TransactionType master data table
    /// to construct the displayed tree
    /// </summary>
    public class TransactionTypeTreeViewForm : Form
    {
        /// <summary>
        /// Stays null until CreateTreeView runs, so selecting a non-root node or clicking OK with a
        /// selection before then throws.
        /// </summary>
        private List<TransactionType> transactionTypeList = null;
        private bool _isBankTransactionOnly;
        private string selectedFullText = string.Empty;
        private string selectedShortText = string.Empty;
        private bool _isMasterDataAddMode;
        /// <summary>
        /// Holds the selected path: the root's child first, the selected node last, and the root
        /// left out. It is emptied when the root is selected or when OK validation fails.
        /// </summary>
        private List<TransactionType> selectedTransactionTypeList = new List<TransactionType>();
        /// <summary>
        /// Shared by every node that BuildTreeRecursively creates, which means all nodes two or
        /// more levels below the root.
        /// </summary>
        ContextMenu contextMenu = new ContextMenu();
        MenuItem editNode = new MenuItem();
        MenuItem deleteNode = new MenuItem();
        MenuItem addChildNode = new MenuItem();
        /// <summary>
        /// Loads the records and each leaf's parent hierarchy; it is disposed along with the form.
        /// </summary>
        GalreLiaEntities _context = new GalreLiaEntities();

		#region COntrols
        /// <summary>
        /// The tree that every handler and query works on. It starts as the form's own tree and
        /// UseExternalTreeView can replace it.
        /// </summary>
        private TreeView _currentTreeView;
        private Label _currentLabel;
        private System.Windows.Forms.TreeView treeViewTransTypes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonOK;
        private System.ComponentModel.IContainer components = null;
        #endregion
        public TransactionTypeTreeViewForm(bool isBankTransactionOnly, bool isMasterDataAddMode, bool showCheckBoxes)
        {
            InitializeComponent();
            _currentTreeView = treeViewTransTypes;
            _currentLabel = label1;
            _currentLabel.Text = string.Empty;
            _isBankTransactionOnly = isBankTransactionOnly;
            _isMasterDataAddMode = isMasterDataAddMode;
            _currentTreeView.CheckBoxes = showCheckBoxes;
            SetEventHandlers();
        }
        /// <summary>
        /// Call this before CreateTreeView so the nodes go into the external tree. This overload
        /// keeps label1, so selected text still appears on this form's label.
        /// </summary>
        public void UseExternalTreeView(ref TreeView externalTreeView)
        {
            _currentTreeView = externalTreeView;
            SetEventHandlers();
        }
        public void UseExternalTreeView(ref TreeView externalTreeView, ref Label currentlySelectedLabel)
        {
            _currentTreeView = externalTreeView;
            _currentLabel = currentlySelectedLabel;
            SetEventHandlers();
        }
        private void SetEventHandlers()
        {
            _currentTreeView.AfterSelect += new TreeViewEventHandler(treeViewTransTypes_AfterSelect);
            _currentTreeView.AfterCheck += new TreeViewEventHandler(treeViewTransTypes_AfterCheck);
        }
        private void treeViewTransTypes_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Nodes[0] is the root added by CreateTreeView; selecting it resets all selection
            // state.
            TreeNode currentNode = _currentTreeView.SelectedNode;

            if (currentNode.Equals(_currentTreeView.Nodes[0]))
            {
                selectedFullText = string.Empty;
                selectedShortText = string.Empty;
                _currentLabel.Text = string.Empty;
                selectedTransactionTypeList.Clear();
            }
            else
            {
                TransactionType currentTransactionType = (TransactionType)currentNode.Tag;
                selectedTransactionTypeList.Clear();
                selectedTransactionTypeList.Add(currentTransactionType);
                // Example: selecting Rent under Expense under the root gives [Rent], then [Rent,
                // Expense, root] after the walk, [root, Expense, Rent] after Reverse, and
                // [Expense, Rent] after RemoveAt(0). That yields the full text "Expense-->Rent"
                // and the short text "Rent".
                GetParentRecursively(currentTransactionType);
                selectedTransactionTypeList.Reverse();
                selectedTransactionTypeList.RemoveAt(0);
                // When nothing is left, the earlier full and short texts stay and are shown again.
                if (selectedTransactionTypeList.Count > 0)
                {
                    selectedFullText = string.Join("-->", (from t in selectedTransactionTypeList
                                                           select t.Name).ToArray<string>());
                    selectedShortText = selectedTransactionTypeList.Last().Name;
                }
                _currentLabel.Text = selectedFullText;
            }
        }
        public string GetSelectedFullText()
        {
            return selectedFullText;
        }
        public string GetSelectedShortText()
        {
            return selectedShortText;
        }
        /// <summary>
        /// In add mode the path is returned whatever the dialog result is; otherwise it is returned
        /// only after OK. A copy is passed because ArrangeItems empties its input, which leaves the
        /// stored selection intact.
        /// </summary>
        public List<TransactionType> GetSelectedTransactionTypes()
        {
            List<TransactionType> result = new List<TransactionType>();
            if (_isMasterDataAddMode)
            {
                result.AddRange(selectedTransactionTypeList);
                return ArrangeItems(result);
            }
            if (DialogResult == DialogResult.OK)
            {
                result.AddRange(selectedTransactionTypeList);
                return ArrangeItems(result);
            }
            return result;
        }
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Add mode accepts any selection, including none.
            if (_isMasterDataAddMode)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                bool isFailed = false;
                // With nothing selected the click does nothing and the form stays open.
                if (selectedTransactionTypeList.Count == 0)
                {
                    return;
                }
                //  The last element of the list is the selected 'End' node
                TransactionType selectedLeafTransactionType = selectedTransactionTypeList[selectedTransactionTypeList.Count - 1];
                // Uses the full record list, so any record with at least one child is rejected as
                // a non-leaf.
                if (transactionTypeList.Any(t => t.ParentId.Equals(selectedLeafTransactionType.Id)))
                {
                    isFailed = true;
                }
                if (isFailed)
                {
                    MessageBox.Show("Please choose a valid leaf node. If one does not exist to suit your purpose, please first add it to the master list and then make the transaction entry.", "Improper Selection",
                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                    selectedTransactionTypeList.Clear();
                    // If the form is shown modally, Retry ends the dialog, and the cleared list
                    // makes GetSelectedTransactionTypes return an empty list.
                    DialogResult = DialogResult.Retry;
                }
                else
                {
                    //check 'Bank' only condition
                    if (_isBankTransactionOnly)
                    {
                        // Index 1 is the node just below a top-level branch. [Expense, Bank, Fees]
                        // passes, [Expense, Rent] fails, and [Expense] fails on count. The name
                        // check ignores case.
                        if (selectedTransactionTypeList.Count < 2 ||
                            !selectedTransactionTypeList[1].Name.ToLower().Equals("bank"))
                        {
                            MessageBox.Show("Please select a proper brank sub heading only.", "Improper Selection",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                            selectedTransactionTypeList.Clear();
                            DialogResult = DialogResult.Retry;
                        }
                        else
                        {
                            DialogResult = DialogResult.OK;
                            Close();
                        }
                    }
                    else
                    {
                        //check for cash tranx heading under 'Bank'
                        if (selectedTransactionTypeList.Count > 1 && 
                            selectedTransactionTypeList[1].Name.ToLower().Equals("bank"))
                        {
                            MessageBox.Show("Please select a proper sub heading. What you have selected requires the transaction mode to be either Bank Credit or Bank Debit.", "Improper Selection",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            selectedTransactionTypeList.Clear();
                            DialogResult = DialogResult.Retry;
                        }
                        else
                        {
                            DialogResult = DialogResult.OK;
                            Close();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Appends ancestors from the nearest parent up to the root, and stops when no record has
        /// the current ParentId, as with the root's -1. If several records share an Id, the first
        /// one wins.
        /// </summary>
        private void GetParentRecursively(TransactionType currentNode)
        {
            TransactionType parent = transactionTypeList.Where(t => t.Id == currentNode.ParentId).FirstOrDefault();
            if (parent != null)
            {
                selectedTransactionTypeList.Add(parent);
                GetParentRecursively(parent);
            }
        }
        /// <summary>
        /// Works the same way as GetParentRecursively but fills the list passed in, leaving the
        /// selection untouched.
        /// </summary>
        private void GetParentRecursivelyCustom(TransactionType currentNode, List<TransactionType> hierarchyList)
        {
            TransactionType parent = transactionTypeList.Where(t => t.Id == currentNode.ParentId).FirstOrDefault();
            if (parent != null)
            {
                hierarchyList.Add(parent);
                GetParentRecursivelyCustom(parent, hierarchyList);
            }
        }
        /// <summary>
        /// Names in subTreeListToInclude are matched against lowercased record names, so they must
        /// be lowercase; an empty list includes every branch. The tree is not cleared first, so a
        /// second call adds another root and Nodes[0] stays the first one.
        /// </summary>
        public void CreateTreeView(List<string> subTreeListToInclude, bool createIncomeTree, bool createExpenseTree)
        {
            transactionTypeList = new DataAccessHandler().GetAllTransactionTypeList(_context);
            TreeNode rootTreeNode;
            // The first record with ParentId -1 becomes the root. If there is none, rootTransType
            // is null and the next line throws.
            TransactionType rootTransType = transactionTypeList.Where(t => t.ParentId.Equals(-1)).FirstOrDefault();
            rootTreeNode = new TreeNode(rootTransType.Name);
            rootTreeNode.Tag = rootTransType;
            _currentTreeView.Nodes.Add(rootTreeNode);
            foreach (TransactionType t in transactionTypeList.Where(t => t.ParentId == rootTransType.Id))
            {
                //If subtree list is empty, show all the subtrees
                if ((subTreeListToInclude.Count > 0) && !subTreeListToInclude.Contains(t.Name.ToLower()))
                {
                    continue;
                }
                // The income and expense flags can only remove those top-level branches, and only
                // after the include list has passed them.
                if ((!createIncomeTree && t.Name.ToLower().Equals("income")) || 
                    (!createExpenseTree && t.Name.ToLower().Equals("expense")))
                {
                    continue;
                }
                TreeNode criteriaNode = new TreeNode(t.Name);
                criteriaNode.Tag = t;
                rootTreeNode.Nodes.Add(criteriaNode);
                BuildTreeRecursively(criteriaNode, transactionTypeList);
            }
            // Only the root and its direct children are expanded; deeper levels start collapsed.
            rootTreeNode.Expand();
            foreach (TreeNode t in rootTreeNode.Nodes)
            {
                t.Expand();
            }
        }
        /// <summary>
        /// Builds depth-first. The parameter hides the field of the same name but receives the same
        /// list.
        /// </summary>
        private void BuildTreeRecursively(TreeNode parentNode, List<TransactionType> transactionTypeList)
        {
            TransactionType currentTransactionType = (TransactionType)parentNode.Tag;
            foreach (TransactionType t in transactionTypeList.Where(t => t.ParentId == currentTransactionType.Id))
            {
                TreeNode newTreeNode = new TreeNode(t.Name);
                newTreeNode.Tag = t;
                parentNode.Nodes.Add(newTreeNode);
                BuildTreeRecursively(newTreeNode, transactionTypeList);
                // The menu is attached to each node after its subtree is built; the top-level
                // branch nodes from CreateTreeView never get it.
                newTreeNode.ContextMenu = contextMenu;
            }
        }
        /// <summary>
        /// Sets every descendant to the same checked state. Each change raises AfterCheck with
        /// Action Unknown, which the handler ignores, so a node is not walked twice.
        /// </summary>
        public void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = nodeChecked;
                if (node.Nodes.Count > 0)
                {
                    // If the current node has child nodes, call the CheckAllChildsNodes method recursively.
                    this.CheckAllChildNodes(node, nodeChecked);
                }
            }
        }
        private void treeViewTransTypes_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Only user clicks or keys cascade; changes made in code report Unknown and are
            // skipped.
            if (e.Action != TreeViewAction.Unknown)
            {
                if (e.Node.Nodes.Count > 0)
                {
                    /* Calls the CheckAllChildNodes method, passing in the current 
                    Checked value of the TreeNode whose checked state changed. */
                    this.CheckAllChildNodes(e.Node, e.Node.Checked);
                }
            }
        }
        /// <summary>
        /// Repeatedly takes an item whose parent is absent from what remains, so a single path
        /// comes out root-first. Example: [Rent, Expense] gives Expense, then Rent. The input list
        /// ends up empty.
        /// </summary>
        private List<TransactionType> ArrangeItems(List<TransactionType> inputList)
        {
            List<TransactionType> result = new List<TransactionType>();
            while (inputList.Count > 0)
            {
                result.Add(GetRoot(inputList));
            }
            return result;
        }
        private TransactionType GetRoot(List<TransactionType> inputList)
        {
            TransactionType item = (from m in inputList
                                    where !inputList.Any(r => r.Id.Equals(m.ParentId))
                                    select m).FirstOrDefault<TransactionType>();
            // Removing the item shrinks the list, which lets ArrangeItems' loop finish.
            inputList.Remove(item);
            return item;
        }
        /// <summary>
        /// Direct children of the root are inspected but the root itself is not. A checked node
        /// with children is never added; only its checked leaves are.
        /// </summary>
        public List<TransactionType> GetCheckedLeafNodes()
        {
            List<TransactionType> leafNodes = new List<TransactionType>();
            TreeNode rootNode = _currentTreeView.Nodes[0];
            foreach (TreeNode n in rootNode.Nodes)
            {
                if (n.Checked && (n.Nodes.Count == 0))
                {
                    leafNodes.Add((TransactionType)n.Tag);
                }
                else if (n.Nodes.Count > 0)
                {
                    foreach (TreeNode t in n.Nodes)
                    {
                        GetChildLeafCheckedNodes(t, leafNodes);
                    }
                }
            }
            foreach(TransactionType t in leafNodes)
            {
                // Fills ParentHierarchyList from the database. The first entry is dropped below,
                // in the same way the root is dropped for the selection label.
                t.LoadParentHierarchyList(_context);
                List<TransactionType> innerList = new List<TransactionType>();
                innerList.AddRange(t.ParentHierarchyList);
                innerList.Add(t);
                // If ParentHierarchyList is empty, this removes the leaf itself, the count becomes
                // 0, and HierarchyDisplayText is left unchanged.
                innerList.RemoveAt(0);
                if (innerList.Count > 0)
                {
                    t.HierarchyDisplayText = string.Join("-->", (from tt in innerList
                                                           select tt.Name).ToArray<string>());
                }
            }
            return leafNodes;
        }
        /// <summary>
        /// Checks the given node, then its direct children, then recurses into grandchildren, so
        /// each checked leaf is added once.
        /// </summary>
        private void GetChildLeafCheckedNodes(TreeNode parent, List<TransactionType> leafNodes)
        {
            if (parent.Checked && parent.Nodes.Count == 0)
            {
                leafNodes.Add((TransactionType)parent.Tag);
            }
            else
            {
                foreach (TreeNode t in parent.Nodes)
                {
                    if (t.Checked && t.Nodes.Count == 0)
                    {
                        leafNodes.Add((TransactionType)t.Tag);
                    }
                    else if (t.Nodes.Count > 0)
                    {
                        foreach (TreeNode tt in t.Nodes)
                        {
                            GetChildLeafCheckedNodes(tt, leafNodes);
                        }
                    }
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The data context is disposed whenever disposing is true, even if components is null.
            if (disposing)
            {
                _context.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.treeViewTransTypes = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeViewTransTypes
            // 
            this.treeViewTransTypes.LabelEdit = true;
            this.treeViewTransTypes.Location = new System.Drawing.Point(13, 13);
            this.treeViewTransTypes.Name = "treeViewTransTypes";
            this.treeViewTransTypes.Size = new System.Drawing.Size(552, 239);
            this.treeViewTransTypes.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(13, 270);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(552, 45);
            this.label1.TabIndex = 1;
            this.label1.Text = "label1";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(250, 322);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // TransactionTypeTreeViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(577, 357);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.treeViewTransTypes);
            this.Name = "TransactionTypeTreeViewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Transaction Types";
            this.ResumeLayout(false);

        }
    }
}
