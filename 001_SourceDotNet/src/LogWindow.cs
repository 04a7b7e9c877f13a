/*
 * Shows log text in a colour-coded read-only window that lives for the whole session: closing only
 * hides it, and its position is saved to and restored from a per-user registry key.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Configurator
{
    public partial class LogWindow : Form
    {
        public LogWindow()
        {
            Visible = false;  // default state;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\TELDEVO\Configurator\LogWindow"))
            {
                App.RestoreFormPosition(this, key);
            }
            base.OnLoad(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Cancelling the close after hiding keeps the form and its text, so later Write calls
            // still append and it can be shown again.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\TELDEVO\Configurator\LogWindow"))
            {
                App.SaveFormPosition(this, key);
            }
            this.Hide();
            e.Cancel = true;
        }

        public void Write(Color clr, string txt)
        {
            // Colour is set before appending so the new text takes it.
            richTextBox.SelectionColor = clr;
            richTextBox.AppendText(txt);
        }

        public void Normal(string txt)
        {
            Write(Color.Olive, txt + '\n');
        }

        public void Warning(string txt)
        {
            Write(Color.Yellow, txt + '\n');
        }

        public void Error(string txt)
        {
            Write(Color.Red, txt + '\n');
        }

        public void Exception(Exception e)
        {
            Write(Color.Salmon, e.Message + '\n');
        }

        public void Throw(string error)
        {
            Error(error);
            // Logs the message in red and then always throws, so this call never returns normally.
            throw new ApplicationException(error);
        }
    }
}
