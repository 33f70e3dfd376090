using System;
using System.Windows.Forms;

namespace AgencySystem
{
    /// <summary>
    /// Builds the parts that the screens share: a list, a column of labelled fields and a row of
    /// buttons.
    /// </summary>
    static class ScreenLayout
    {
        public static ListView NewList(params string[] columns)
        {
            ListView list = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Dock = DockStyle.Fill };
            foreach (string column in columns)
            {
                list.Columns.Add(column, 220);
            }
            return list;
        }

        /// <summary>
        /// Adds a row whose Tag is the record's id.
        /// </summary>
        public static void AddRow(ListView list, int id, params string[] cells)
        {
            list.Items.Add(new ListViewItem(cells) { Tag = id });
        }

        public static TableLayoutPanel NewFields()
        {
            return new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Top, AutoSize = true };
        }

        public static T AddField<T>(TableLayoutPanel fields, string label, T control) where T : Control
        {
            control.Width = 400;
            fields.Controls.Add(new Label { Text = label, AutoSize = true });
            fields.Controls.Add(control);
            return control;
        }

        public static FlowLayoutPanel NewButtons()
        {
            return new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
        }

        public static Button AddButton(FlowLayoutPanel buttons, string text, EventHandler click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            buttons.Controls.Add(button);
            return button;
        }
    }
}
