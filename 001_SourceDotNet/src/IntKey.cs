/*
 * Provides an integer-valued Key edited in a TextBox, accepting decimal or 0x-prefixed hexadecimal
 * text and optionally limited to a list of inclusive ranges. Range text from Range or AddRange is
 * parsed by AddRanges into Range objects. The textbox handlers filter keystrokes, restore the
 * value saved on focus when Escape is pressed, and on leaving the box run ValidateString, which
 * parses the text and checks it with FindValidRange. IsValid applies the same check to the stored
 * current value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Configurator
{
    public class IntKey : Key
    {
        /// <summary>
        /// Empty means any integer is accepted; entries are only ever appended, never cleared.
        /// </summary>
        List<Range> _ranges = new List<Range>();
        /// <summary>
        /// Characters let through by the KeyPress filter besides backspace and '-'; it covers hex
        /// digits and the x of a 0x prefix but does not check where they appear.
        /// </summary>
        const string _digits = "0123456789xabcdefABCDEF";
        TextBox _textbox = new TextBox();
        string _savedValue;

        public string Range
        {
            set { AddRanges(value); }
        }

        public IntKey(BranchNode parent)
            :base(parent)
        {
            _regType = RegType.Integer;
            _defaultValue = "0";
            InitEditor();
        }

        public void AddRanges(string rangeList)
        {
            // Each comma-separated item is one range, and the number of pieces after splitting on
            // '-' tells bounds from minus signs: "7" gives 7..7, "1-5" gives 1..5, "-100-5" splits
            // to "", "100", "5" giving -100..5, "3--2" gives 3..-2, and "-10--2" gives four
            // pieces, -10..-2.
            string[] ranges = rangeList.Split(',');

            foreach (string ss in ranges)
            {
                string[] minMax = ss.Trim().Split('-');
                Range r = null;

                switch (minMax.Length)
                {
                case 1:
                    r = new Range();
                    r.Min = Util.StringToInt(minMax[0].Trim());
                    r.Max = Util.StringToInt(minMax[0].Trim());
                    _ranges.Add(r);
                    break;

                case 2:
                    r = new Range();
                    r.Min = Util.StringToInt(minMax[0].Trim());
                    r.Max = Util.StringToInt(minMax[1].Trim());
                    _ranges.Add(r);
                    break;

                // This handles negative numbers
                // Format is -minvalue  - maxvalue
                // Eg.  -100  - 5       indicates a range from -100 to 5
                //      min  - -max2    indicates a range from min to -max2
                case 3:
                    r = new Range();
                    // An empty first piece means the leading '-' belonged to the minimum;
                    // otherwise the empty middle piece came from a negative maximum.
                    if (minMax[0].Trim() == String.Empty)
                    {
                        r.Min = -(Util.StringToInt(minMax[1].Trim()));
                        r.Max = Util.StringToInt(minMax[2].Trim());
                    }
                    else
                    {
                        r.Min = Util.StringToInt(minMax[0].Trim());
                        r.Max = -(Util.StringToInt(minMax[2].Trim()));
                    }
                    _ranges.Add(r);
                    break;

                case 4:
                    r = new Range();
                    r.Min = -(Util.StringToInt(minMax[1].Trim()));
                    r.Max = -(Util.StringToInt(minMax[3].Trim()));
                    _ranges.Add(r);
                    break;

                default:
                    // Five or more pieces cannot be read; ranges parsed earlier in the same list
                    // stay added.
                    throw new ApplicationException("Bad range expression for " + RegName);
                }
            }
        }

        public void AddRange(string rangeList)
        {
            AddRanges(rangeList);
        }

        void InitEditor()
        {
            _editor = _textbox;
            _textbox.Dock = DockStyle.Fill;
            _textbox.TabStop = true;
            _textbox.GotFocus += new EventHandler(_textbox_GotFocus);
            _textbox.Validated += new EventHandler(textbox_Validated);
            _textbox.KeyPress += new KeyPressEventHandler(textbox_KeyPress);
            _textbox.Validating += new System.ComponentModel.CancelEventHandler(textbox_Validating);
            _textbox.MouseHover += new EventHandler(_textbox_MouseHover);
        }

        void _textbox_GotFocus(object sender, EventArgs e)
        {
            // Remembered so Escape in textbox_KeyPress can restore it.
            _savedValue = _currentValue;
        }

        void _textbox_MouseHover(object sender, EventArgs e)
        {
            Included_MouseHover(sender, e);
        }

        void textbox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Empty text is replaced by the default and accepted without running ValidateString.
            if (_textbox.Text == string.Empty)
            {
                _textbox.Text = DefaultValue;
                return;
            }
            string reason = string.Empty;
            if (!ValidateString(_textbox.Text, ref reason))
            {
                // Cancelling keeps focus in the box until the text is valid.
                e.Cancel = true;
                MessageBox.Show(reason, "Validation Failed");
                _textbox.Focus();
            }
        }

        void textbox_Validated(object sender, EventArgs e)
        {
            // Writes back only real changes, so leaving the box untouched does not go through the
            // CurrentValue setter.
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

            // Setting Handled drops every other character; backspace (8) and '-' pass at any
            // position.
            if (e.KeyChar != (char)8 && _digits.IndexOf(e.KeyChar) == -1 && e.KeyChar != '-')
            {
                e.Handled = true;
            }
        }

        bool FindValidRange(int value)
        {
            if (_ranges.Count == 0)
            {
                // With no ranges configured every parsed integer is valid.
                return true;
            }

            foreach (Range r in _ranges)
            {
                if (value >= r.Min && value <= r.Max)
                {
                    return true;
                }
            }
            return false;
        }

        bool ValidateString(string value, ref string reason)
        {
            reason = "Field:  " + UIName + '\n';

            try
            {
                int toBase = 10;
                // A "0x" or "0X" prefix selects base 16, e.g. "0x1F" parses to 31; anything else
                // is read as decimal, where a leading '-' is allowed.
                if (value.Length >= 2 && value.Substring(0, 2).ToLower() == "0x")
                {
                    toBase = 16;
                }

                // Bad formats and values outside Int32 throw and land in the catch below.
                int n = Convert.ToInt32(value, toBase);
                if (!FindValidRange(n))
                {
                    reason += "Value is out of range.  Valid ranges are:\n";
                    // Lists every range, single values without a dash, e.g. "1-5, 7" once the
                    // trailing separator is trimmed.
                    foreach (Range r in _ranges)
                    {
                        reason += r.Min.ToString();
                        if (r.Min != r.Max)
                        {
                            reason += '-' + r.Max.ToString();
                        }
                        reason += ", ";
                    }
                    reason = reason.TrimEnd(new char[] { ' ', ',' });
                }
                else
                {
                    reason = string.Empty;
                    return true;
                }
            }
            catch
            {
                reason += "Invalid integer format.";
                return false;
            }
            return false;
        }

        public override bool IsValid(ref string reason)
        {
            // Checks the stored value, not the textbox text; BranchNode.IsValid calls this only
            // for included keys.
            return ValidateString(_currentValue, ref reason);
        }
    }
}
