// Stands in for DevComponents DotNetBar: its editors, tree, colour tables and Metro colours.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : CheckBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eCheckBoxStyle CheckBoxStyle { get; set; }
        public Size CheckSignSize { get; set; }
        public object CheckValue { get; set; }
        public bool FocusCuesEnabled { get; set; }
        public eDotNetBarStyle Style { get; set; }
        protected override void OnClick(EventArgs e)
        {
            if (CheckBoxStyle == eCheckBoxStyle.RadioButton && Checked) return; // a click does not clear a radio button
            base.OnClick(e);
        }
        protected override void OnCheckedChanged(EventArgs e)
        {
            // A radio button that gets checked clears the other radio buttons beside it.
            if (CheckBoxStyle == eCheckBoxStyle.RadioButton && Checked && Parent != null)
                foreach (Control c in Parent.Controls)
                    if (c != this && c is CheckBoxX other && other.CheckBoxStyle == eCheckBoxStyle.RadioButton) other.Checked = false;
            base.OnCheckedChanged(e);
        }
    }

    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public bool FocusHighlightEnabled { get; set; }
        /// <summary>
        /// WatermarkText and FocusHighlightEnabled are only stored here: an empty box shows no
        /// watermark and a focused box gets no highlight, unlike DotNetBar's TextBoxX.
        /// </summary>
        public string WatermarkText { get; set; }
    }

    /// <summary>Combo box that draws its items itself (the forms set DrawMode to owner-drawn).</summary>
    public class ComboBoxEx : ComboBox
    {
        public bool FocusCuesEnabled { get; set; }
        public eDotNetBarStyle Style { get; set; }
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0) TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left);
            base.OnDrawItem(e);
        }
    }

    /// <summary>
    /// Style, the mouse styles and CanvasColor are stored but never painted; the panel draws as a
    /// plain GroupBox, whereas DotNetBar's GroupPanel paints its background and title from those
    /// styles.
    /// </summary>
    public class GroupPanel : GroupBox
    {
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public bool DrawTitleBox { get; set; }
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
    }

    public class Slider : TrackBar
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool FocusCuesEnabled { get; set; }
        public eSliderLabelPosition LabelPosition { get; set; }
        public int LabelWidth { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool TrackMarker { get; set; }
        public Slider() { Maximum = 100; SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
    }

    public class ProgressBarX : ProgressBar
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool FocusCuesEnabled { get; set; }
        public new eDotNetBarStyle Style { get; set; }
        public eProgressItemType ProgressType
        {
            get { return base.Style == ProgressBarStyle.Marquee ? eProgressItemType.Marquee : eProgressItemType.Standard; }
            set { base.Style = value == eProgressItemType.Marquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks; }
        }
    }

    public class ReflectionImage : PictureBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>
        /// ReflectionEnabled is only stored; the picture is drawn as a plain PictureBox with no
        /// reflection, unlike DotNetBar's ReflectionImage.
        /// </summary>
        public bool ReflectionEnabled { get; set; }
    }

    /// <summary>Busy indicator: a marquee bar that runs while IsRunning.</summary>
    public class CircularProgress : ProgressBar
    {
        public CircularProgress() { base.Style = ProgressBarStyle.Marquee; MarqueeAnimationSpeed = 0; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool FocusCuesEnabled { get; set; }
        public new eDotNetBarStyle Style { get; set; }
        public bool IsRunning
        {
            get { return MarqueeAnimationSpeed > 0; }
            set { MarqueeAnimationSpeed = value ? 100 : 0; }
        }
    }
}

namespace DevComponents.Editors
{
    public class ComboItem
    {
        public string Text { get; set; }
        public override string ToString() { return Text; }
    }

    public class InputButtonSettings
    {
        public eShortcut Shortcut { get; set; }
    }

    public class IntegerInput : NumericUpDown
    {
        public DevComponents.DotNetBar.ElementStyle BackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();
        public bool AutoOverwrite { get; set; }
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public int MinValue { get { return (int)Minimum; } set { Minimum = value; } }
        public int MaxValue { get { return (int)Maximum; } set { Maximum = value; } }
        public new int Value { get { return (int)base.Value; } set { base.Value = value; } }
        /// <summary>
        /// ShowUpDown is only stored: the NumericUpDown base always shows its arrow buttons,
        /// whereas DotNetBar's IntegerInput shows spin buttons only when this is true.
        /// </summary>
        public bool ShowUpDown { get; set; }
    }
}

namespace DevComponents.AdvTree
{
    public class Cell
    {
        public string Text { get; set; }
        public bool Editable { get; set; }
        public Control HostedControl { get; set; }
    }

    /// <summary>A row of cells in an AdvTree.</summary>
    public class Node
    {
        internal AdvTree Tree;
        public List<Cell> Cells { get; } = new List<Cell>();
        public bool FullRowBackground { get; set; }
        public object Tag { get; set; }
        public Node PrevNode { get { return Sibling(-1); } }
        public Node NextNode { get { return Sibling(1); } }
        public void Remove() { Tree?.Nodes.Remove(this); }
        private Node Sibling(int step)
        {
            int i = Tree == null ? -1 : Tree.Nodes.IndexOf(this) + step;
            return i >= 0 && i < Tree.Nodes.Count ? Tree.Nodes[i] : null;
        }
    }

    public class NodeCollection : Collection<Node>
    {
        private readonly AdvTree tree;
        internal NodeCollection(AdvTree tree) { this.tree = tree; }
        protected override void InsertItem(int index, Node item) { item.Tree = tree; base.InsertItem(index, item); }
        protected override void RemoveItem(int index) { this[index].Tree = null; base.RemoveItem(index); }
    }

    /// <summary>List of rows whose cells host controls; the caller places the hosted controls.</summary>
    public class AdvTree : Panel
    {
        public AdvTree() { Nodes = new NodeCollection(this); }
        public NodeCollection Nodes { get; }
        /// <summary>
        /// Setting SelectedNode only stores the node: nothing is highlighted and no selection event
        /// is raised, unlike AdvTree, which raises AfterNodeSelect.
        /// </summary>
        public Node SelectedNode { get; set; }
        public int SelectedIndex { get { return Nodes.IndexOf(SelectedNode); } }
    }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    public class MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor) { CanvasColor = canvasColor; BaseColor = baseColor; }
        public Color CanvasColor { get; }
        public Color BaseColor { get; }
    }
}

namespace DevComponents.DotNetBar.Rendering
{
    public class SuperTabLinearGradientColorTable
    {
        public Color[] Colors { get; set; }
    }
    public class SuperTabItemStateColorTable
    {
        public SuperTabLinearGradientColorTable Background { get; set; }
        public Color OuterBorder { get; set; }
    }
    public class SuperTabColorStates
    {
        public SuperTabItemStateColorTable Normal { get; set; }
        public SuperTabItemStateColorTable MouseOver { get; set; }
        public SuperTabItemStateColorTable Selected { get; set; }
        public SuperTabItemStateColorTable SelectedMouseOver { get; set; }
    }
    public class SuperTabItemColorTable
    {
        public SuperTabColorStates Default { get; set; }
    }
    public class SuperTabPanelItemColorTable
    {
        public Color OuterBorder { get; set; }
    }
    public class SuperTabPanelColorTable
    {
        public SuperTabPanelItemColorTable Default { get; set; }
    }
}

namespace DevComponents.DotNetBar.SuperGrid
{
    // The forms import this namespace and use none of its types.
    internal static class NamespaceMarker { }
}
