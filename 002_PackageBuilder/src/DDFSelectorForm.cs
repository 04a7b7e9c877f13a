/*
 * Dialog that lists each DDF of a package by file name without extension, in DDFs order, so
 * Configurations.SelectedIndex is directly an index into pkg.DDFs. Accept stays disabled until an
 * item is selected, and then it closes the dialog with OK.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace PkgBuilder
{
    public partial class DDFSelectorForm : Form
    {
        public DDFSelectorForm(PkgFile pkg)
        {
            InitializeComponent();

            foreach (DDFSpec spec in pkg.DDFs)
            {
                var name = Path.GetFileNameWithoutExtension(spec.FileName);
                Configurations.Items.Add(name);
            }
        }

        private void Configurations_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Configurations.SelectedIndex >= 0)
            {
                accept.Enabled = true;
            }
        }

        private void accept_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
