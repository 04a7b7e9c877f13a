/*
 * Provides a text-valued Key whose editor is either a TextBox or a "Change..." button, chosen by
 * the Password, Secret and Accelerator flags. Typed text is filtered by an optional character set,
 * checked by ValidateString on leaving the box and stored through CurrentValue; button clicks open
 * a dialog and store its result the same way. When Compound is set, InitFromString splits a
 * delimited value across the parent node's keys, the reverse of BranchNode.GetCompoundString.
 */
using System;
using System.Windows.Forms;

namespace Configurator
{
    public class StringKey : Key
    {
        /// <summary>
        /// Allowed characters, built up by AddSet; empty means any character is allowed.
        /// </summary>
        string _charSet = string.Empty;
        TextBox _textbox = new TextBox();
        Button _button = new Button();
        string _savedValue;
        int _minLength;
        bool _secret;
        /// <summary>
        /// Marks this key as the one whose value is split across the parent's keys in
        /// InitFromString.
        /// </summary>
        public bool Compound;
        bool _accelerator;

        #region Accessors

        public bool Password
        {
            get { return _textbox.UseSystemPasswordChar; }
            set 
            { 
                _textbox.UseSystemPasswordChar = value; 
                Encrypted = value;
                // Each of these three setters picks the editor from its own flag only, so the last
                // one set decides; setting any one to false returns to the textbox even if another
                // is still true.
                _editor = (value == false) ? (Control)_textbox : (Control)_button;
            }
        }

        public bool Secret
        {
            get { return _secret; }
            set 
            { 
                _secret = value; 
                Encrypted = value;
                _editor = (value == false) ? (Control)_textbox : (Control)_button;
            }
        }

        public bool Accelerator
        {
            get { return _accelerator; }
            set
            {
                _accelerator = value;
                _editor = (value == false) ? (Control)_textbox : (Control)_button;
            }
        }

        public int MaxLength
        {
            // Kept on the TextBox itself, so it limits typing and is reused as the dialogs' limit
            // and by ValidateString.
            get { return _textbox.MaxLength; }
            set
            {
                _textbox.MaxLength = value;
            }
        }

        public int MinLength
        {
            get { return _minLength; }
            set { _minLength = value; }
        }

        public override string CurrentValue
        {
            get
            {
                return _currentValue;
            }
            set
            {
                // Marks the document dirty on every assignment, even when the value is unchanged.
                if (_ddf != null)
                {
                    _ddf.Dirty = true;
                }

                _currentValue = value;

                // The value is mirrored into the editor's text except for Password and Secret,
                // whose button caption is left alone; for Accelerator this writes the value onto
                // the button.
                if (!(Password | Secret) && _editor.Text != _currentValue)
                {
                    _editor.Text = _currentValue;
                }
                HandleCurrentValueChanged();
            }
        }
        #endregion

        #region Methods

        public StringKey(BranchNode parent)
            :base(parent)
        {
            InitEditor();
        }

        void InitEditor()
        {
            _editor = _textbox;
            _textbox.Dock = DockStyle.Fill;
            _textbox.TabStop = true;
            _textbox.GotFocus += new EventHandler(_textbox_GotFocus);
            _textbox.Validated += new EventHandler(textbox_Validated);
            _textbox.Validating += new System.ComponentModel.CancelEventHandler(_textbox_Validating);
            _textbox.KeyPress += new KeyPressEventHandler(textbox_KeyPress);
            _textbox.MouseHover += new EventHandler(_control_MouseHover);

            _button.Text = "Change...";
            _button.Click += new EventHandler(_button_Click);
            _button.AutoSize = true;
            _button.AutoSizeMode = AutoSizeMode.GrowOnly;
            _button.MouseHover += new EventHandler(_control_MouseHover);
        }

        void _textbox_GotFocus(object sender, EventArgs e)
        {
            _savedValue = _currentValue;
            // Saving the value lets Escape undo the edit; selecting everything lets typing replace
            // it.
            _textbox.SelectAll();
        }

        void _control_MouseHover(object sender, EventArgs e)
        {
            Included_MouseHover(sender, e);
        }

        void _textbox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string reason = string.Empty;
            // A failing check cancels validation, keeping focus in the box and skipping
            // textbox_Validated.
            e.Cancel = !ValidateString(_textbox.Text, ref reason);
            if (e.Cancel)
            {
                MessageBox.Show(reason, "Validation Failed");
                _textbox.Focus();
            }
        }

        void _button_Click(object sender, EventArgs e)
        {
            if (Password)
            {
                PasswordPrompt prompt = new PasswordPrompt(_button);
                // Both entry fields get the same limit as the textbox.
                prompt.Password.MaxLength = _textbox.MaxLength;
                prompt.Confirm.MaxLength = _textbox.MaxLength;
                if (prompt.ShowDialog() == DialogResult.OK)
                {
                    CurrentValue = prompt.Password.Text;
                }
                prompt.Dispose();
            }
            else if (Secret)
            {
                StringPrompt prompt = new StringPrompt(_button);
                // Starts empty so the stored secret is not shown.
                prompt.Value.Text = string.Empty;
                prompt.Value.MaxLength = _textbox.MaxLength;
                if (prompt.ShowDialog() == DialogResult.OK)
                {
                    CurrentValue = prompt.Value.Text;
                }
                prompt.Dispose();
            }
            else if (Accelerator)
            {
                AcceleratorKey prompt = new AcceleratorKey(_button);
                prompt.Text = "Set " + RegName;
                if (prompt.ShowDialog() == DialogResult.OK)
                {
                    // The chosen key text becomes both the value and the button caption.
                    CurrentValue = prompt.Key;
                    _button.Text = CurrentValue;
                }
                prompt.Dispose();
            }
        }

        void textbox_Validated(object sender, EventArgs e)
        {
            if (CurrentValue != _textbox.Text)
            {
                CurrentValue = _textbox.Text;
            }
        }

        void textbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                _textbox.Parent.Focus();
                return;
            }

            if (e.KeyChar == (char)27)
            {
                _textbox.Text = _savedValue;
                _textbox.Parent.Focus();
                return;
            }

            // Without a character set every character is typed freely; with one, only its
            // characters and backspace (8) pass.
            if (_charSet != string.Empty && e.KeyChar != (char)8 && _charSet.IndexOf(e.KeyChar) == -1)
            {
                e.Handled = true;
            }
        }

        bool ValidateString(string str, ref string reason)
        {
            reason = "Field:  " + UIName + '\n';

            // Checks run as minimum length, maximum length, then characters, and the first failure
            // fills reason; e.g. MinLength 3 with "ab" gives "String's length (2) is less than the
            // minimum length allowed (3)."
            if (str.Length < MinLength)
            {
                reason += "String's length (" + str.Length + ") is less than the minimum length allowed (" + MinLength + ").";
                return false;
            }

            if (str.Length > MaxLength)
            {
                reason += "String's length (" + str.Length + ") is greater than the maximum length allowed (" + MaxLength + ").";
                return false;
            }

            if (_charSet.Length > 0)
            {
                foreach (char b in str)
                {
                    if (_charSet.IndexOf(b) == -1)
                    {
                        reason += "String contains invalid characters.\n";
                        reason += "Valid characters are \"" + _charSet + "\"";
                        return false;
                    }
                }
            }
            // Success clears the field-name prefix so callers see an empty reason.
            reason = string.Empty;
            return true;
        }

        public void AddSet(string set)
        {
            // Appends, so several calls widen the set; repeated characters do no harm since only
            // IndexOf is used.
            _charSet += set;
        }

        public override bool IsValid(ref string reason)
        {
            return ValidateString(_currentValue, ref reason);
        }

        public override void InitFromString(string strValue)
        {
            if (Compound)
            {
                string[] strValues = strValue.Split(_parent.Delimiter);
                // Pieces go to the parent's keys by position only when the counts match, e.g.
                // "a,b,c" with delimiter ',' and three keys; otherwise the value is ignored.
                if (strValues.Length == _parent.Keys.Count)
                {
                    for (int i = 0; i < _parent.Keys.Count; i++)
                    {
                        _parent.Keys[i].InitFromString(strValues[i]);
                    }
                }
            }
            else if (Secret | Password)
            {
                // Protected values skip the base initialisation and the button keeps its generic
                // caption.
                CurrentValue = strValue;
                _button.Text = "Change...";
            }
            else
            {
                base.InitFromString(strValue);
            }

            // Runs after the branches above, so the accelerator caption reflects the loaded value,
            // showing "Set..." when it is empty.
            if (Accelerator)
            {
                if (strValue == String.Empty)
                {
                    _button.Text = "Set...";
                }
                else
                {
                    _button.Text = strValue;
                }
            }
        }
        
        #endregion
    }
}
