/*
 * Shows a small dialog that captures one keystroke with its modifiers and stores it as text in
 * Key, closing with OK. Cancel closes with Cancel and leaves Key empty. The dialog opens over the
 * top-left corner of the control passed in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Configurator
{
    // Asks for a key combination, such as "Ctrl+Shift+F1".
    public partial class AcceleratorKey : Form
    {
        Control _ctrl;
        public string Key = string.Empty;

        public AcceleratorKey( Control ctrl )
        {
            _ctrl = ctrl;
            InitializeComponent();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // keyData carries modifier flags on top of the key code, and the mask keeps only the
            // code. For Ctrl+Shift+F1 this gives F1, while the flags build the prefix in the order
            // Ctrl, Alt, Shift.
            Keys code = keyData & Keys.KeyCode;
            if (code == Keys.ShiftKey || code == Keys.ControlKey || code == Keys.Menu)
            {
                // Wait for the key that goes with the modifiers.
                return base.ProcessCmdKey(ref msg, keyData);
            }

            Key = string.Empty;
            if ((keyData & Keys.Control) != 0) Key += "Ctrl+";
            if ((keyData & Keys.Alt) != 0) Key += "Alt+";
            if ((keyData & Keys.Shift) != 0) Key += "Shift+";
            Key += code.ToString();

            this.DialogResult = DialogResult.OK;
            this.Close();
            return true;
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // PointToScreen of (0,0) is the control's top-left corner in screen coordinates.
            this.Location = _ctrl.PointToScreen(new System.Drawing.Point(0, 0));
        }
    }
}
