using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Configurator
{
	// Allow user to select a string from fixed list.  
	// Prop Editable determines whether user can enter new string.
	// 
	public class EnumKey : Key
	{
		/// <summary>
		/// The first list whose Condition is null or true supplies the combo box items.
		/// _currentEnum is its index, or -1 when none applies.
		/// </summary>
		private List<Enumeration> _enums = new List<Enumeration>();
		private int _currentEnum = -1;
		private bool _hasValues;

		ComboBox _combobox = new ComboBox();

		public EnumKey(BranchNode parent) : base(parent)
		{
			InitEditor();
		}

		private void InitEditor()
		{
			_editor = _combobox;
			_combobox.Dock = DockStyle.Fill;
			_combobox.DropDownStyle = ComboBoxStyle.DropDownList;
			_combobox.SelectedIndexChanged += new System.EventHandler(combobox_SelectedIndexChanged);
			_combobox.MouseHover += new System.EventHandler(_combobox_MouseHover);
			_combobox.Validated += new System.EventHandler(_combobox_Validated);
			_combobox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(_combobox_KeyPress);

			_combobox.TabStop = true;
		}

		private void _combobox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter (0x0d) moves focus to the parent, which raises Validated and commits typed
			// text.
			if (e.KeyChar == 0x0d)
				_combobox.Parent.Focus();		// Move cursor off of ComboBox
		}

		// This is where changes to combobox's text are actually committed.
		private void _combobox_Validated(object sender, System.EventArgs e)
		{
			if (CurrentValue != _combobox.Text)
				CurrentValue = _combobox.Text;
		}

		private void _combobox_MouseHover(object sender, System.EventArgs e)
		{
			Included_MouseHover(sender, e);
		}

		/// <summary>
		/// My own ComboBox has X items.
		/// My own ComboBox's strings may have names and/or values.
		/// My own ComboBox's strings may have Conditions.
		/// 
		/// My parent is a Selection.
		/// My parent's list is a MethodList.
		/// A MethodList contains multiple lists of methods.
		/// Each list has a Condition, which references some other part of the registry.
		/// 
		/// When some other registry setting changes, I need to check my MethodList, and populate my ComboBox from somewhere.
		/// MethodList's job is to hold each of the lists of possible combobox contents.
		/// 
		/// MethodList must examine each condition, and populate the ComboBox from the MethodList with the true condition.
		/// If no condition is true, ComboBox is empty.
		/// OK, so what if multiple lists have the same condition?  It uses the first.
		/// </summary>

		// Read comboxContent from INI file
		// determine the combobox list index with the list whose condition is true.
		// Or if only one condition exists, then use that one.
		private void RepopulateComboBox(Key sender)
		{
			PopulateComboBox(SelectEnumeration());
		}

		/// <summary>
		/// -1 empties the box and returns false. Switching to another list resets the value to that
		/// list's default and reloads the items. Staying on the same list keeps the value and only
		/// reselects it.
		/// </summary>
		private bool PopulateComboBox(int select)
		{
			if (select == -1)
			{
				_currentEnum = -1;
				_combobox.Items.Clear();
				return false;
			}

			Enumeration enu = _enums[select];
			if (select != _currentEnum)
			{
				CurrentValue = enu.DefaultString;
				_defaultValue = enu.DefaultString;	// This is needed for a callback; don't know why.
				_currentEnum = select;
				_combobox.Items.Clear();
				_combobox.Items.AddRange(enu.Strings);
			}

			_combobox.SelectedItem = CurrentValue;
			return true;
		}

		/// <summary>
		/// Index of the first list whose Condition is null or true, else -1. E.g. conditions false,
		/// true, null give 1, and conditions false, false give -1.
		/// </summary>
		private int SelectEnumeration()
		{
			if (_enums.Count == 0)
				return -1;
			if (_enums.Count == 1)
			{
				if (_enums[0].Condition != null && !_enums[0].Condition.IsTrue())
					return -1;
				return 0;
			}

			int select = 0;
			// Find the first IsTrue==true, else return -1
			foreach (Enumeration enu in _enums)
			{
				if (enu.Condition == null)
					return select;
				if (enu.Condition.IsTrue() == true)
					return select;
				select++;
			}
			return -1;
		}

		private void combobox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string str = _combobox.SelectedItem as string;
			if (CurrentValue != str)
				CurrentValue = str;
		}

		/// <summary>
		/// You may call this more than once.  The last one is used by the editor, if no condition is true.
		/// I need to handle multiple conditions.
		/// call this multiple times, initially with false condition, so the default is first.
		///			if Just once, then we don't need a condition.  
		///			If more than once, then first one usually is empty, has false condition.
		/// </summary>
		public void AddStrings(Key link, string condition, string list)
		{
			Conditional cond = new Conditional(link, condition);
			Enumeration e = new Enumeration(list, cond);
			_enums.Add(e);
			// RegType follows the last list added.
			RegType = e.RegType;

			// An empty default takes the DefaultValue set so far.
			if (e.DefaultString == string.Empty)
				e.DefaultString = _defaultValue;
			// A change to the linked key can switch lists. Each call adds another handler.
			link.CurrentValueChanged += RepopulateComboBox;
		}

		public void AddStrings(string list)
		{
			// Unconditional, so SelectEnumeration stops here whenever it reaches this list.
			Enumeration e = new Enumeration(list, null);
			_enums.Add(e);
			RegType = e.RegType;
		}

		/// <summary>
		/// With values, the shown string maps to the value at the same index. E.g. strings
		/// "Low","High" with values "1","2" and RegType.Integer turn "High" into 2. Without values
		/// the string itself is returned.
		/// </summary>
		public override object GetRegValue()
		{
			// Search the value list, find the same index as the selected item.
			if (_currentEnum == -1)
				return string.Empty;

			Enumeration enu = _enums[_currentEnum];
			string value = CurrentValue;
			if (_hasValues)
			{
				for (int i = 0; i < enu.Strings.Length; i++)
				{
					if (value == enu.Strings[i])
					{
						if (this.RegType == RegType.Integer)
							return Util.StringToInt(enu.Values[i]);
						else
							return enu.Values[i];
					}
				}
				// When values are used, the current value must be one of the list's strings.
				App.Log.Throw("EnumKey.GetIniValue:  CurrentValue not found in Strings.");
			}
			if (this.RegType == RegType.Integer)
				return Util.StringToInt(value);

			// Must be symbolic string.  Return the original string.
			//  Note:  Delimited strings are really not useful here because the programmer 
			//  gets to throw away the first one.  You can't pass the hardcoded strings.
			return value;
		}

		public bool Editable
		{
			set
			{
				if (value)
				{
					_combobox.DropDownStyle = ComboBoxStyle.DropDown;
					// User may only enter one string, because we don't have any way of assigning
					//  a converstion for this conversion.
				}
				else
					_combobox.DropDownStyle = ComboBoxStyle.DropDownList;
			}
			get
			{
				return (_combobox.DropDownStyle == ComboBoxStyle.DropDown);
			}
		}

		public int MaxLength
		{
			set { _combobox.MaxLength = value; }
			get { return _combobox.MaxLength; }
		}

		public override string DefaultValue 
		{
			set
			{
				// Also becomes the default of the most recently added list, so set it after the
				// AddStrings call it belongs to.
				_defaultValue = value;
				if (_enums.Count > 0)
					_enums[_enums.Count-1].DefaultString = value;
			}
			get
			{
				return _defaultValue;
			}
		}

		public override void AfterLoad()
		{
			// Values from any one list make every list be read through its values.
			_hasValues = false;
			foreach (Enumeration e in _enums)
			{
				if (e.HasValues)
					_hasValues = true;
			}

			// This was the end of the order of events.
			// We don't load default values.  You can set them with regedit.
			PopulateComboBox(SelectEnumeration());

			base.AfterLoad();
			if (Editable == true)
			{
				// Typed text has no value to map to, so an editable key needs a String RegType and
				// a single list.
				if (RegType != RegType.String || _enums.Count != 1)
					throw new ApplicationException("RegName="+RegName
						+"\nError:  When EnumKey is editable, RegType must be RegType.String and only one enumeration is allowed.");		// This is fatal.
			}
		}

		public override void InitFromSymbolic(string strValue)
		{
			// No active list, so there is nothing to select.
			if (_currentEnum == -1)
				return;

			// Just look for text in the combobox list
			if (_combobox.FindStringExact(strValue) >= 0)
			{
				_combobox.SelectedItem = strValue;
			}
			else
			{
				// Text not in the list is kept only when the box is editable.
				if (Editable)
				{
					CurrentValue = strValue;
				}
				else
				{
					// Leave it blank, but what should we record in the registry?
				}
			}
		}

		public override void InitFromString(string strValue)
		{
			if (_currentEnum == -1)
				return;

			Enumeration enu = _enums[_currentEnum];
			
			if (_hasValues)
			{
				for (int i = 0; i < enu.Values.Length; i++)
				{
					string val = enu.Values[i];
					// For Integer keys each listed value goes through Util.StringToInt and back to
					// text before it is compared. When nothing matches, the selection is left
					// unchanged.
					if (this.RegType == RegType.Integer)
						val = Util.StringToInt(val).ToString();
					if (strValue == val)
					{
						_combobox.SelectedItem = enu.Strings[i];
						break;
					}
				}
			}
			else
				InitFromSymbolic(strValue);
		}
	}
}
