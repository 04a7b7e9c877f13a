/*
 * Shows a key's Name as a text row that spans all three table columns.
 */
using System;
using System.Windows.Forms;

namespace Configurator
{
    // A row of text (its Name; empty for a separator).  It is never saved.
    public class LabelKey : Key
    {
        public LabelKey(BranchNode parent)
            : base(parent)
        {
            _editor = new Label();
            _editor.AutoSize = true;
            _editor.MouseHover += new EventHandler(Included_MouseHover);
        }

        public override bool Persistant
        {
            get { return false; }
        }

        public override bool Included
        {
            get { return false; }
            // Assignments are ignored, so Included always reads false.
            set { }
        }

        public override void AddRow(TableLayoutPanel table, int row)
        {
            // The text is set when the row is built, so it shows Name as it stands at that moment.
            _editor.Text = Name;
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(_editor, 0, row);
            table.SetColumnSpan(_editor, 3);
        }
    }
}
