/*
 * Hosts the configurator window: a tree of the DDF's branches on the left and, on the right, a
 * table of the selected branch's keys above a description label. Leaving a branch first validates
 * it, and selecting one rebuilds the table through the branch's own PopulateTable. Saving and
 * closing both commit the edit in progress with ValidateChildren, and closing a changed DDF asks
 * whether to save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Configurator
{
    public partial class MainForm : Form
    {
        DDF _ddf;

        public MainForm()
        {
            InitializeComponent();

            // BranchNode.ImageIndex: 0 no key selected, 1 some, 2 all.
            images.Images.Add(CheckBoxImage(false, ButtonState.Normal));
            // Added in the order of the ImageIndex values above: index 1 is the mixed box for some
            // keys and index 2 the checked box for all.
            images.Images.Add(CheckBoxImage(true, ButtonState.Checked));
            images.Images.Add(CheckBoxImage(false, ButtonState.Checked));
        }

        static Image CheckBoxImage(bool mixed, ButtonState state)
        {
            Bitmap image = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(image))
            {
                if (mixed)
                {
                    ControlPaint.DrawMixedCheckBox(g, 1, 1, 14, 14, state);
                }
                else
                {
                    ControlPaint.DrawCheckBox(g, 1, 1, 14, 14, state);
                }
            }
            return image;
        }

        public DDF SelectedDDF
        {
            get { return _ddf; }
            set
            {
                _ddf = value;
                tree.Nodes.Clear();
                // The root is added as a tree node itself, so branches are the tree's nodes and
                // PopulateTable can recover the branch from tree.SelectedNode.
                tree.Nodes.Add(_ddf.Root);
                _ddf.Root.Expand();
                tree.SelectedNode = _ddf.Root;
                PopulateTable();
            }
        }

        /// <summary>
        /// Show the rows of the selected branch.
        /// </summary>
        public void PopulateTable()
        {
            BranchNode branch = tree.SelectedNode as BranchNode;
            table.Controls.Clear();
            if (branch != null)
            {
                branch.PopulateTable(table);
                // The last row takes the space that is left.
                table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                description.Text = branch.Description;
            }
        }

        internal void ShowDescription(string text)
        {
            description.Text = text;
        }

        void tree_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // SelectedNode is still the branch being left, so this checks the old branch. Its own
            // rules are checked first and the DDF-wide rules only if those pass. Either check
            // fills reason, and cancelling keeps the user on that branch.
            BranchNode branch = tree.SelectedNode as BranchNode;
            string reason = string.Empty;
            if (branch != null && (!branch.IsValid(ref reason) || !_ddf.IsValid(branch, ref reason)))
            {
                MessageBox.Show(reason, "Validation Failed");
                e.Cancel = true;
            }
        }

        void tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            PopulateTable();
        }

        void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Commit the value being edited first.
            if (_ddf != null && ValidateChildren())
            {
                _ddf.Save();
            }
        }

        void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Commit the value being edited first; a bad value keeps the window open.
            e.Cancel = !ValidateChildren();
            if (!e.Cancel && _ddf != null && _ddf.Dirty)
            {
                switch (MessageBox.Show("Save changes to " + _ddf.Name + "?", Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                // Yes keeps the window open when Save returns false. No falls through and closes
                // without saving.
                case DialogResult.Yes:
                    e.Cancel = !_ddf.Save();
                    break;

                case DialogResult.Cancel:
                    e.Cancel = true;
                    break;
                }
            }
            base.OnFormClosing(e);
        }
    }
}
