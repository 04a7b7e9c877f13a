/*
 * Models one registry value of a DDF: its name, type, default and current value, an editor
 * control, and an Included checkbox. Subclasses supply the editor and may override how values are
 * parsed, validated and stored. A value comes in through the InitFrom methods or the CurrentValue
 * setter, which marks the DDF dirty, syncs the editor and raises CurrentValueChanged. It goes out
 * through GetRegValue and ToString, which writes the key's REGEDIT4 line and XOR-masks it when
 * Encrypted.
 */
using System;
using System.Windows.Forms;

namespace Configurator
{
    public class Key
    {
        // Every character of an encrypted value is XOR-ed with this byte,
        //  so the .reg file does not hold it as plain text.
        const byte _cipher = 0x5A;

        protected BranchNode _parent;
        protected DDF _ddf;
        /// <summary>
        /// Left null here. A subclass must create it before any value is assigned, since the
        /// CurrentValue setter reads its Text.
        /// </summary>
        protected Control _editor;
        protected string _currentValue;
        protected string _defaultValue = string.Empty;
        protected RegType _regType = RegType.String;

        CheckBox _included = new CheckBox();
        Label _label = new Label();
        string _regName = string.Empty;
        string _name = string.Empty;
        string _group = string.Empty;
        string _description = string.Empty;
        bool _encrypted;

        public delegate void CurrentValueChangedHandler(Key sender);
        public event CurrentValueChangedHandler CurrentValueChanged;

        #region Accessors

        public string RegName
        {
            get { return _regName; }
            set { _regName = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string UIName
        {
            get { return (_name != string.Empty) ? _name : _regName; }
        }

        public string UniqueId
        {
            // Built from the parent's id: a parent id "Root>Net" and RegName "Port" give
            // "Root>Net>Port". DDFLoader logs ids that occur more than once.
            get { return _parent.UniqueId + '>' + _regName; }
        }

        public string Section
        {
            get { return _parent.Section; }
        }

        public string Group
        {
            get { return _group; }
            set { _group = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public virtual bool Persistant
        {
            get { return true; }
        }

        public bool Encrypted
        {
            get { return _encrypted; }
            set { _encrypted = value; }
        }

        public bool Visible
        {
            get { return true; }
        }

        public virtual bool Included
        {
            get { return _included.Checked; }
            set
            {
                _included.Checked = value;

                // A compound key is saved when its branch's first key is included.
                if (_parent.CompoundKey == this)
                {
                    foreach (Key k in _parent.Keys)
                    {
                        k.Included = value;
                    }
                }
            }
        }

        public Control Editor
        {
            get { return _editor; }
        }

        public RegType RegType
        {
            get { return _regType; }
            set { _regType = value; }
        }

        public virtual string CurrentValue
        {
            get { return _currentValue; }
            set
            {
                _currentValue = value;
                _ddf.Dirty = true;
                // Comparing first means a change that started in the editor does not write the
                // same Text back into it.
                if (_editor.Text != _currentValue)
                {
                    _editor.Text = _currentValue;
                }
                HandleCurrentValueChanged();
            }
        }

        public virtual string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        #endregion

        #region Methods

        public Key(BranchNode parent)
        {
            _parent = parent;
            // The DDF reference is taken once from the parent, so the parent must already belong
            // to a DDF.
            _ddf = parent.DDF;

            _included.AutoSize = true;
            _included.Anchor = AnchorStyles.Left;
            _included.CheckedChanged += new EventHandler(_included_CheckedChanged);
            // Hovering over either the checkbox or the name label shows the key's description.
            _included.MouseHover += new EventHandler(Included_MouseHover);
            _label.AutoSize = true;
            _label.Anchor = AnchorStyles.Left;
            _label.MouseHover += new EventHandler(Included_MouseHover);
        }

        void _included_CheckedChanged(object sender, EventArgs e)
        {
            _ddf.Dirty = true;
            // Lets the branch update its tree icon after this key's Included state changes.
            _parent.UpdateImageIndex();
        }

        protected void HandleCurrentValueChanged()
        {
            if (CurrentValueChanged != null)
            {
                CurrentValueChanged(this);
            }
        }

        protected void Included_MouseHover(object sender, EventArgs e)
        {
            App.Mainform.ShowDescription(_description);
        }

        public virtual void AfterLoad()
        {
            // As if read from a .reg, so an editor that is a button gets its caption.
            InitFromString(DefaultValue);
        }

        public void SetToDefault()
        {
            CurrentValue = DefaultValue;
        }

        public virtual bool IsValid(ref string reason)
        {
            return true;
        }

        /// <summary>
        /// Integer keys are converted with Util.StringToInt, so the result is an int and ToString
        /// writes a dword. Every other type returns the string unchanged.
        /// </summary>
        public virtual object GetRegValue()
        {
            // A key that is not loaded yet (as when a compound key's first key is) has its default.
            string value = (CurrentValue != null) ? CurrentValue : DefaultValue;
            if (_regType == RegType.Integer)
            {
                return Util.StringToInt(value);
            }
            return value;
        }

        public virtual void InitFromString(string strValue)
        {
            CurrentValue = strValue;
        }

        public void InitFromInt(int value)
        {
            InitFromString(value.ToString());
        }

        public virtual void InitFromSymbolic(string strValue)
        {
            CurrentValue = strValue;
        }

        /// <summary>
        /// Reverses the XOR that ToString applies to encrypted values. Each element is masked with
        /// _cipher, cast to a char and appended, and the string is then handled as if read from
        /// text.
        /// </summary>
        public void InitFromBinary(UInt32[] data)
        {
            string value = string.Empty;
            foreach (UInt32 b in data)
            {
                value += (char)(b ^ _cipher);
            }
            InitFromString(value);
        }

        /// <summary>
        /// Add the Included checkbox, the name and the editor to a row of the table.
        /// </summary>
        public virtual void AddRow(TableLayoutPanel table, int row)
        {
            _label.Text = UIName;
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(_included, 0, row);
            table.Controls.Add(_label, 1, row);
            table.Controls.Add(_editor, 2, row);
        }

        /// <summary>
        /// The key's line in a REGEDIT4 file.
        /// </summary>
        public override string ToString()
        {
            // GetRegValue runs before the Encrypted check, so an encrypted Integer key is masked
            // as its decimal digits, not as four dword bytes.
            object value = GetRegValue();
            string line = '"' + _regName + "\"=";

            if (Encrypted)
            {
                string hex = string.Empty;
                foreach (char c in value.ToString())
                {
                    // Each character becomes its masked low byte as two lowercase hex digits. A
                    // two-character value therefore gives "hex:" followed by two comma-separated
                    // pairs.
                    hex += ((byte)(c ^ _cipher)).ToString("x2") + ',';
                }
                return line + "hex:" + hex.TrimEnd(',');
            }

            if (value is int)
            {
                // x8 pads to eight lowercase hex digits: 255 gives "Port"=dword:000000ff.
                return line + "dword:" + ((int)value).ToString("x8");
            }
            // Backslashes are doubled before quotes are escaped, so the backslash added for a
            // quote is not doubled again. For example, C:\x"y becomes C:\\x\"y.
            return line + '"' + value.ToString().Replace("\\", "\\\\").Replace("\"", "\\\"") + '"';
        }

        #endregion
    }
}
