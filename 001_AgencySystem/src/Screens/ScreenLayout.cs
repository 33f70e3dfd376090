using System;
using System.Collections.Generic;
using System.Linq;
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

        /// <summary>
        /// Fills a box with one of DataMethods' Generate lists ("-" first, then "Id-Name" entries),
        /// with "-" picked.
        /// </summary>
        public static void FillEntries(ComboBox box, List<string> entries)
        {
            box.Items.AddRange(entries.ToArray());
            box.SelectedIndex = 0;
        }

        /// <summary>
        /// Picks the "Id-Name" entry for id; the pick stays as it is when none has that id.
        /// </summary>
        public static void PickEntry(ComboBox box, int id)
        {
            int picked = box.Items.Cast<string>().ToList().FindIndex(entry => entry.StartsWith(id + "-"));
            if (picked > 0)
            {
                box.SelectedIndex = picked;
            }
        }

        /// <summary>
        /// The id before the first dash of the picked "Id-Name" entry.
        /// </summary>
        public static int EntryId(ComboBox box)
        {
            return int.Parse(box.Text.Split('-')[0]);
        }

        /// <summary>
        /// A two-column panel for labelled fields; a heading, when given, spans both columns.
        /// </summary>
        public static TableLayoutPanel NewFields(string heading = null)
        {
            TableLayoutPanel fields = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Top, AutoSize = true };
            if (heading != null)
            {
                fields.Controls.Add(new Label { Text = heading, AutoSize = true });
                fields.SetColumnSpan(fields.Controls[0], 2);
            }
            return fields;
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
