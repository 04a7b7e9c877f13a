using System;
using System.Windows.Forms;

namespace Configurator
{	
	// Allow user to enter a string of ascii chars.
	// Not sure what happens with DBCS.
	public class MaskKey : Key
	{
		MaskedTextBox _maskedTextbox = new MaskedTextBox();
		public MaskKey(BranchNode parent) : base(parent)
		{
			InitEditor();
		}

		private void InitEditor()
		{
			_editor = _maskedTextbox;
			_maskedTextbox.Dock = DockStyle.Fill;
			_maskedTextbox.TabStop = true;
			_maskedTextbox.GotFocus += new System.EventHandler(_maskedTextbox_GotFocus);
			_maskedTextbox.MouseHover += new System.EventHandler(_maskedTextbox_MouseHover);
			_maskedTextbox.Validating += new System.ComponentModel.CancelEventHandler(_maskedTextbox_Validating);
			_maskedTextbox.Validated += new System.EventHandler(_maskedTextbox_Validated);
			_maskedTextbox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(_maskedTextbox_KeyPress);
		}

		private string _savedValue;
		private void _maskedTextbox_GotFocus(object sender, System.EventArgs e)
		{
			// Snapshot taken on entry so Escape can restore the value from before this edit.
			_savedValue = _currentValue;
		}

		private void _maskedTextbox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter and Escape both leave by focusing the parent, which runs Validating and
			// Validated to commit the text.
			if (e.KeyChar == 0x0d)
				_maskedTextbox.Parent.Focus();		// Move cursor off of textbox
			else if (e.KeyChar == 0x1b)
			{
				// Escape changes the textbox's value back to the original, and
				// moves the cursor away.
				_maskedTextbox.Text = _savedValue;
				// Text is restored before leaving, so Validated compares the saved value and
				// stores no edit.
				_maskedTextbox.Parent.Focus();		// Move cursor off of textbox
			}
		}

		/// <summary>
		/// Only a partly filled pattern is rejected; an empty box passes.
		/// </summary>
		private void _maskedTextbox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Determine if user completed the template?
			if (_maskedTextbox.MaskedTextProvider.LastAssignedPosition == -1)
			{
				// A blank text box is accepted.
				return;
			}

			if (_maskedTextbox.MaskCompleted == false)
			{
				// Cancelling keeps focus here and skips Validated, so CurrentValue stays
				// unchanged.
				e.Cancel = true;
				MessageBox.Show("Value does not complete the pattern.", "Validation Failed");
				_maskedTextbox.Focus();
			}
		}

		private void _maskedTextbox_Validated(object sender, System.EventArgs e)
		{
			// The user may have made changes to the text, and then moved away
			// without pressing Enter.  We save the change now, on Validated.

			if (_maskedTextbox.MaskedTextProvider.LastAssignedPosition == -1)
			{
				// An empty box is stored as an empty string, not as Text, which can still hold
				// literal characters.
				if (CurrentValue != string.Empty)
					CurrentValue = string.Empty;
			}
			else if (_maskedTextbox.Text != CurrentValue)
				CurrentValue = _maskedTextbox.Text;
		}

		private void _maskedTextbox_MouseHover(object sender, System.EventArgs e)
		{
			Included_MouseHover(sender, e);
		}


		public string Mask
		{
			set { _maskedTextbox.Mask = value; }
			get { return _maskedTextbox.Mask; }
		}
}
}
