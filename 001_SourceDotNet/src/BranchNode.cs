using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

namespace Configurator
{
    /// <summary>
    /// Tree node for one configuration section. Its ImageIndex doubles as its selection state
    /// (none, some, all), which the parent reads back when it recomputes its own state.
    /// </summary>
    public class BranchNode : TreeNode
    {
        #region Members

        const int SELECTED_NONE = 0;
        const int SELECTED_SOME = 1;
        const int SELECTED_ALL = 2;

        DDF _ddf;
        string _uniqueId = string.Empty;
        string _section = string.Empty;
        string _desc = string.Empty;
        BranchNode _parent;
        int _order;
        List<Key> _keys = new List<Key>();
        char _delimiter = ',';
        List<Conditional> _hiddenList = new List<Conditional>();

        public StringKey CompoundKey;
        public List<BranchNode> HiddenNodes = new List<BranchNode>();

        #endregion

        #region Accessors

        public DDF DDF
        {
            get { return _ddf; }
        }

        public string Section
        {
            get { return _section; }
            set { _section = value; }
        }

        public string UniqueId
        {
            get { return _uniqueId; }
            set { _uniqueId = value; }
        }

        public string Description
        {
            get { return _desc; }
            set { _desc = value; }
        }

        public List<Key> Keys
        {
            get { return _keys; }
        }

        public new BranchNode Parent
        {
            get { return (base.Parent as BranchNode); }
        }

        public int Order
        {
            get { return _order; }
        }

        public bool Visible
        {
            get { return (_parent == null || _parent.Nodes.Contains(this)); }
            set 
            {
                if (_parent != null)
                {
                    bool isVisible = _parent.Nodes.Contains(this);

                    // A no-op when the state is unchanged, so a node is never added to HiddenNodes
                    // twice.
                    if (value == isVisible)
                    {
                        return;
                    }

                    if (value == false)
                    {
                        // Hiding moves the node from Nodes into the parent's HiddenNodes. It then
                        // resets its keys and clears the selection of its visible keys.
                        _parent.Nodes.Remove(this);
                        _parent.HiddenNodes.Add(this);
                        // SetToDefaults recurses through child nodes.
                        SetToDefaults();
                        UnselectAll(true);
                    }
                    else
                    {
                        // Reinsert before the first sibling with a larger Order, so the node
                        // returns to its original position among the visible siblings.
                        int i = 0;
                        for (; i < _parent.Nodes.Count; i++)
                        {
                            BranchNode b = _parent.Nodes[i] as BranchNode;
                            if (this.Order < b.Order)
                            {
                                break;
                            }
                        }
                        _parent.Nodes.Insert(i, this);
                        _parent.HiddenNodes.Remove(this);
                    }
                }
            }
        }

        public bool IsCompoundKey
        {
            get { return (CompoundKey != null); }
        }

        public char Delimiter
        {
            get { return _delimiter; }
            set { _delimiter = value; }
        }
        #endregion

        #region Documented methods

        public BranchNode(DDF ddf)
        {
            Text = "ROOT";
            _ddf = ddf;
            _uniqueId = "ROOT";
            SelectedImageIndex = ImageIndex = SELECTED_NONE;
            InitContextMenu();
        }

        public BranchNode(string name, BranchNode parent)
        {
            if (parent == null)
            {
                // The parent is dereferenced below, so execution must not get past this point with
                // a null parent.
                App.Log.Throw("BranchNode: sub-branch parent should never be null.");
            }

            Text = name;
            _ddf = parent._ddf;
            _parent = parent;
            // Ids chain parent names with '>', e.g. "ROOT>Net>Dns".
            _uniqueId = parent.UniqueId + '>' + name;
            // Order is the index Nodes.Add returned, i.e. the position among siblings at creation.
            // The Visible setter relies on it to restore that position.
            _order = parent.Nodes.Add(this);
            SelectedImageIndex = ImageIndex = SELECTED_NONE;
            InitContextMenu();
        }

        void InitContextMenu()
        {
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Items.Add("Select All");
            ContextMenuStrip.Items.Add("Unselect All");
            ContextMenuStrip.Items.Add("Set To Defaults");
            ContextMenuStrip.ItemClicked += new ToolStripItemClickedEventHandler(ContextMenuStrip_ItemClicked);
        }

        void ContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Text)
            {
            case "Select All":
                SelectAll(true);
                break;

            case "Unselect All":
                UnselectAll(true);
                break;

            case "Set To Defaults":
                SetToDefaults();
                break;
            }
        }

        private void InitKeys()
        {
            int tabIndex = 0;
            foreach (Key k in _keys)
            {
                k.Editor.TabIndex = tabIndex++;
            }
        }

        /// <summary>
        /// A linked "parent" key has changed value.
        /// Test to see if it is true and can this node be
        /// visible.
        /// </summary>
        /// <param name="sender">The "parent" key</param>
        private void OnCheckHiddenCondition(Key sender)
        {
            // Conditions are OR'd. If any one is true the node hides, and it shows only when all
            // are false.
            bool show = true;

            foreach (Conditional c in _hiddenList)
            {
                if (c.IsTrue())
                {
                    show = false;
                }
            }
            Visible = show;
        }

        internal void UpdateImageIndex()
        {
            int all = 0;
            int some = 0;

            // Each child branch and each visible non-label key weighs 2. A fully selected child
            // adds 2 to "some" and a partly selected child adds 1. Example: one partly selected
            // child and two keys with one included gives all = 2 + 4 = 6 and some = 1 + 2 = 3, so
            // the state is SELECTED_SOME.
            all = Nodes.Count * 2;        // calc all the branch nodes
            foreach (Key k in _keys)
            {
                if (!(k is LabelKey) && k.Visible)
                {
                    all += 2;
                    if (k.Included)
                    {
                        some += 2;
                    }
                }
            }

            foreach (BranchNode n in Nodes)
            {
                // Calc the some from the child branch nodes.
                if (n.ImageIndex == SELECTED_SOME)
                {
                    some += 1;
                }
                else if (n.ImageIndex == SELECTED_ALL)
                {
                    some += 2;
                }
            }

            if (some == 0)
            {
                SelectedImageIndex = ImageIndex = SELECTED_NONE;
            }
            else if (some < all)
            {
                SelectedImageIndex = ImageIndex = SELECTED_SOME;
            }
            else
            {
                SelectedImageIndex = ImageIndex = SELECTED_ALL;
            }

            // propogate this change up the stream
            if (_parent != null)
            {
                // Walks up to the root, so every ancestor's state reflects this change.
                _parent.UpdateImageIndex();
            }
        }

        public void AfterLoad()
        {
            InitKeys();

            // do this recursively
            foreach (BranchNode n in Nodes)
            {
                n.AfterLoad();
            }

            // process all the Key 's in this node
            foreach (Key k in _keys)
            {
                k.AfterLoad();
            }
        }

        /// <summary>
        /// Use a table to add labels and editors for the keys
        /// </summary>
        /// <param name="table"></param>
        internal void PopulateTable(TableLayoutPanel table)
        {
            try
            {
                // Setting RowCount to 0 first drops the existing rows. The table then holds one
                // row more than there are keys.
                table.RowCount = 0;
                table.SuspendLayout();
                table.RowCount = _keys.Count + 1;
                table.RowStyles.Clear();
                int i = 0;

                foreach (Key k in _keys)
                {
                    k.AddRow(table, i++);
                }
            }
            finally
            {
                // Layout resumes even if AddRow throws.
                table.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Set all visible keys to included
        /// </summary>
        public void SelectAll(bool redraw)
        {
            // for each key, set Include to true;
            foreach (Key k in _keys)
            {
                if (k.Visible)
                {
                    k.Included = true;
                }
            }

            foreach (BranchNode n in Nodes)
            {
                // Children are called with redraw false, so the table is repopulated once, by the
                // top-level call only.
                n.SelectAll(false);
            }

            if (redraw)
            {
                App.Mainform.PopulateTable();
            }
        }

        /// <summary>
        /// Uncheck all the keys recursively
        /// </summary>
        public void UnselectAll(bool redraw)
        {
            // for each key, set Include to false;
            foreach (Key k in _keys)
            {
                if (k.Visible)
                {
                    k.Included = false;
                }
            }

            foreach (BranchNode n in Nodes)
            {
                // Children are called with redraw false, so the table is repopulated once, by the
                // top-level call only.
                n.UnselectAll(false);
            }

            if (redraw)
            {
                App.Mainform.PopulateTable();
            }
        }

        /// <summary>
        /// Set all keys to their default values recursively
        /// </summary>
        public void SetToDefaults()
        {
            foreach (Key k in _keys)
            {
                k.SetToDefault();
            }

            foreach (BranchNode n in Nodes)
            {
                n.SetToDefaults();
            }
        }

        /// <summary>
        /// Grab all the keys that should be used in a change xml file.
        /// CK can only do compound keys that contain keys from the same
        /// branch node.
        /// </summary>
        /// <param name="checkedKeys">list to hold keys</param>
        public void GetCheckedKeys(List<Key> checkedKeys)
        {
            // there is a compound Key with keys in this node
            if (CompoundKey != null && _keys.Count > 0 && _keys[0].Included)
            {
                checkedKeys.Add(CompoundKey);
                // we don't need to go any deeper 
                // because the keys in this node are the constituents of the 
                // compound key
                return;
            }

            foreach (Key k in Keys)
            {
                if (k.Included)
                {
                    checkedKeys.Add(k);
                }
            }

            foreach (BranchNode n in Nodes)
            {
                n.GetCheckedKeys(checkedKeys);
            }

            // Hidden nodes should act as if they are in the tree
            foreach (BranchNode n in HiddenNodes)
            {
                n.GetCheckedKeys(checkedKeys);
            }
        }

        public void GetAllKeys(List<Key> keys)
        {
            // if there is a compound key with keys in this node
            if (CompoundKey != null && _keys.Count > 0)
            {
                keys.Add(CompoundKey);
                // we don't need to go any deeper 
                // because the keys in this node are the constituents of the 
                // compound key
                return;
            }

            foreach (Key k in Keys)
            {
                keys.Add(k);
            }

            foreach (BranchNode n in Nodes)
            {
                n.GetAllKeys(keys);
            }

            // Hidden nodes should act as if they are in the tree
            foreach (BranchNode n in HiddenNodes)
            {
                n.GetAllKeys(keys);
            }
        }

        public Key FindKey(string name)
        {
            List<Key> keys = new List<Key>();
            // Builds the full key list on every call. The constituents of a compound node are not
            // in it, only the compound key. Matches on RegName or UniqueId, and the first match
            // wins.
            GetAllKeys(keys);

            foreach (Key k in keys)
            {
                if (k.RegName == name || k.UniqueId == name)
                {
                    return k;
                }
            }
            return null;
        }

        /// <summary>
        /// This is used by conditionals.  
        /// The name is the regName of the field to search it for.
        /// PLEASE NOTE that it doesn't search recursively.  So a condition
        /// can't depend on a field in a child node.
        /// </summary>
        public Key GetKey(string name)
        {
            // Searches only this node, and only by RegName.
            foreach (Key k in _keys)
            {
                if (k.RegName == name)
                {
                    return k;
                }
            }
            return null;
        }

        /// <summary>
        /// This function hides an entire node when a condition is satisfied.  
        /// The "template" node should hide when Field=xxx.
        /// </summary>
        public void HideWhen(Key link, string condition)
        {
            // The node is re-evaluated only when the linked key's value changes. It is not tested
            // when the condition is added.
            Conditional c = new Conditional(link, condition);
            c.LinkedKey.CurrentValueChanged += new Key.CurrentValueChangedHandler(OnCheckHiddenCondition);
            _hiddenList.Add(c);
        }

        public bool IsValid(ref string reason)
        {
            foreach (Key k in _keys)
            {
                // Keys that are not included are skipped. Stops at the first failure, leaving that
                // key's reason.
                if (k.Included && !k.IsValid(ref reason))
                {
                    return false;
                }
            }
            return true;
        }

        public string GetCompoundString()
        {
            string s = String.Empty;

            foreach (Key k in _keys)
            {
                if (!(k is LabelKey))
                {
                    // LabelKeys are skipped. Example: values 1, "a" and 3 with ',' give "1,a,3".
                    s += k.GetRegValue().ToString() + _delimiter;
                }
            }
            return s.TrimEnd(new char[] { _delimiter });
        }

        public void CompoundKeyUpdate(Key sender)
        {
            // The sender is ignored. The whole string is rebuilt from every key in this node.
            CompoundKey.CurrentValue = GetCompoundString();
        }

        #endregion
    }  // End of BranchNode Class
}
