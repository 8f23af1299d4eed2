/*
 * Builds an editor window by reflection. Each public field and writable property of a scalar type
 * (bool, enum, string, numbers) on the settings object and on each of its sub-settings objects
 * gets a label and a control, and the owner, member and control are kept together as one row. Save
 * walks those rows, converts each control's content back to the member's type, writes it into its
 * owner, and then has the settings object write itself to the path in the text box. Any failure
 * shows its message in the status label.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace Converter
{
    /// <summary>
    /// The settings window: the settings of Converter.Settings.Settings for editing; Save writes them
    /// as the settings file that the command line's -xml reads.
    /// </summary>
    public class FormCreateXml : Form
    {
        /// <summary>
        /// These sub-settings objects must exist before the constructor walks them, because AddRows
        /// reads each one's current values as the controls' starting contents.
        /// </summary>
        private readonly Settings.Settings _settings = new Settings.Settings
        {
            lmsSettings = new Settings.Lms(),
            logoSettings = new Settings.Logo(),
            playerSettings = new Settings.Player(),
            thumbnailSettings = new Settings.Thumbnail()
        };

        // Each edited member: the object that holds it, the member, its control.
        private readonly List<Tuple<object, MemberInfo, Control>> _rows = new List<Tuple<object, MemberInfo, Control>>();
        /// <summary>
        /// Controls are added in pairs, label first and then editor, so each member fills one row
        /// of the two columns.
        /// </summary>
        private readonly TableLayoutPanel _table = new TableLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 2 };
        private readonly TextBox textBoxPath = new TextBox { Name = "textBoxPath", Dock = DockStyle.Fill, Text = "settings.xml" };
        private readonly Button buttonSave = new Button { Name = "buttonSave", Text = "Save", Dock = DockStyle.Right };
        private readonly Label labelStatus = new Label { Name = "labelStatus", Dock = DockStyle.Bottom, Height = 20 };

        public FormCreateXml()
        {
            Text = "HTML5Point Converter settings";
            Width = 620;
            Height = 720;
            // The root object gets no prefix, and each sub-object's members get its class name and
            // a dot. A Width property of Thumbnail therefore shows as Thumbnail.Width, which keeps
            // names distinct across objects.
            AddRows("", _settings);
            foreach (object part in new object[] { _settings.outputSettings, _settings.lmsSettings, _settings.logoSettings, _settings.playerSettings, _settings.thumbnailSettings })
                AddRows(part.GetType().Name + ".", part);

            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            bottom.Controls.Add(textBoxPath);
            bottom.Controls.Add(buttonSave);
            buttonSave.Click += (sender, e) => Save();
            // The fill-docked table is added before the bottom-docked panel and label, so docking
            // places those at the bottom first and the table takes the space that is left.
            Controls.Add(_table);
            Controls.Add(bottom);
            Controls.Add(labelStatus);
        }

        private void AddRows(string prefix, object target)
        {
            // GetMembers also returns methods, constructors and events. MemberType gives null for
            // these and for read-only properties, and class-typed members other than string are
            // skipped, so the sub-settings objects on the root get no row of their own.
            foreach (MemberInfo member in target.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = MemberType(member);
                if (type == null || (type.IsClass && type != typeof(string)))
                    continue;
                object value = member is FieldInfo ? ((FieldInfo)member).GetValue(target) : ((PropertyInfo)member).GetValue(target, null);
                Control control;
                if (type == typeof(bool))
                    control = new CheckBox { Checked = (bool)value };
                else if (type.IsEnum)
                {
                    var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                    combo.Items.AddRange(Enum.GetNames(type));
                    // A value with no defined name leaves nothing selected, so Save fails on this
                    // row.
                    combo.SelectedItem = Enum.GetName(type, value);
                    control = combo;
                }
                else
                    control = new TextBox { Text = System.Convert.ToString(value, CultureInfo.InvariantCulture), Width = 300 };
                control.Name = prefix + member.Name;
                _table.Controls.Add(new Label { Text = prefix + member.Name, AutoSize = true });
                _table.Controls.Add(control);
                _rows.Add(Tuple.Create(target, member, control));
            }
        }

        private static Type MemberType(MemberInfo member)
        {
            if (member is FieldInfo)
                return ((FieldInfo)member).FieldType;
            var property = member as PropertyInfo;
            return property != null && property.CanWrite ? property.PropertyType : null;
        }

        private void Save()
        {
            try
            {
                // A text that doesn't convert, for example "abc" for an int, throws. Rows before
                // it are already written into the settings objects, and no file is written.
                foreach (var row in _rows)
                {
                    Type type = MemberType(row.Item2);
                    object value;
                    if (row.Item3 is CheckBox)
                        value = ((CheckBox)row.Item3).Checked;
                    else if (type.IsEnum)
                        value = Enum.Parse(type, (string)((ComboBox)row.Item3).SelectedItem);
                    else if (type == typeof(string))
                        value = row.Item3.Text;
                    else
                        value = System.Convert.ChangeType(row.Item3.Text, type, CultureInfo.InvariantCulture);
                    if (row.Item2 is FieldInfo)
                        ((FieldInfo)row.Item2).SetValue(row.Item1, value);
                    else
                        ((PropertyInfo)row.Item2).SetValue(row.Item1, value, null);
                }
                // This runs only after every row has been copied back.
                _settings.Save(textBoxPath.Text);
                labelStatus.Text = "Saved " + textBoxPath.Text;
            }
            catch (Exception ex)
            {
                labelStatus.Text = ex.Message;
            }
        }
    }
}
