/*
 * Read-only results window whose Close button, also its accept button, just closes it.
 */
using System;
using System.Windows.Forms;

namespace PkgBuilder
{
    public partial class ResultsForm : Form
    {
        public ResultsForm()
        {
            InitializeComponent();
        }

        private void close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
