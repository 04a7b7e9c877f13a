/*
 * Collects a password typed twice and closes with OK only when both entries match; Cancel closes
 * with Cancel. On load the dialog's top-left corner is moved to the screen point of the
 * constructor's control, so that control must not be null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Configurator
{
    public partial class PasswordPrompt : Form
    {
        Control _ctrl;
        public PasswordPrompt( Control ctrl )
        {
            _ctrl = ctrl;
            InitializeComponent();
        }

        private void Accept_Click(object sender, EventArgs e)
        {
            if (Password.Text != Confirm.Text)
            {
                MessageBox.Show("The password and its confirmation do not match.", "Password");
                // Leaves the dialog open and puts focus back in the first box for another try.
                Password.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Location = _ctrl.PointToScreen(new System.Drawing.Point(0, 0));
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.Password.Focus();
        }
    }
}
