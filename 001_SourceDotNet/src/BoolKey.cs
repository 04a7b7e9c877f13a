/*
 * Edits a flag key through a check box. The key is stored as an integer registry value, with the
 * string "1" for checked and "0" otherwise, and "0" as its default.
 */
using System;
using System.Windows.Forms;

namespace Configurator
{
    public class BoolKey : Key
    {
        CheckBox _checkbox = new CheckBox();

        public BoolKey(BranchNode parent)
            : base(parent)
        {
            _regType = RegType.Integer;
            _defaultValue = "0";
            _editor = _checkbox;
            _checkbox.AutoSize = true;
            _checkbox.TabStop = true;
            _checkbox.CheckedChanged += new EventHandler(_checkbox_CheckedChanged);
            _checkbox.MouseHover += new EventHandler(Included_MouseHover);
        }

        public override string CurrentValue
        {
            get { return _currentValue; }
            set
            {
                _currentValue = value;
                _ddf.Dirty = true;
                // Any value other than "1" clears the box, while _currentValue keeps the text
                // exactly as given.
                _checkbox.Checked = (value == "1");
                HandleCurrentValueChanged();
            }
        }

        void _checkbox_CheckedChanged(object sender, EventArgs e)
        {
            string value = _checkbox.Checked ? "1" : "0";
            // Setting CurrentValue sets Checked, which can raise this handler again; this guard
            // stops that second pass from setting the value and marking the file dirty again.
            if (CurrentValue != value)
            {
                CurrentValue = value;
            }
        }
    }
}
