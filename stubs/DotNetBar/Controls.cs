// Stands in for DevComponents DotNetBar: its controls, each on the nearest WinForms control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
    public class Office2007Form : Form
    {
        /// <summary>
        /// Only stored: the form draws as a plain Form, where DotNetBar rounds its top corners by
        /// these sizes.
        /// </summary>
        public int TopLeftCornerSize { get; set; }
        public int TopRightCornerSize { get; set; }
    }

    /// <summary>Colour given as a value or as a part of the colour scheme.</summary>
    public class ColorEx
    {
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>Style of an element's background and border.</summary>
    public class ElementStyle
    {
        public string Class { get; set; }
        public eCornerType CornerType { get; set; }
        public int CornerDiameter { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderWidth { get; set; }
        public Color BorderColor { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
    }

    /// <summary>Style of a panel: colours, border, text alignment.</summary>
    public class ItemStyle
    {
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }
        public StringAlignment Alignment { get; set; }
    }

    public class ButtonX : Button
    {
        /// <summary>
        /// Only stored: the button paints as a standard Button, where DotNetBar draws it in this
        /// colour table and style.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }

    public class LabelX : Label
    {
        /// <summary>
        /// BackgroundStyle and TextOrientation are not drawn, where DotNetBar fills and borders the
        /// label by the style and can turn its text.
        /// </summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public StringAlignment TextLineAlignment { get; set; }
        public bool WordWrap { get; set; }
        public int PaddingLeft { get; set; }
        public eOrientation TextOrientation { get; set; }
    }

    public class PanelEx : Panel
    {
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        /// <summary>
        /// None of these styles is painted: the panel shows just its BackColor, where DotNetBar
        /// draws gradient, border and hover states from them.
        /// </summary>
        public ItemStyle Style { get; } = new ItemStyle();
        public ItemStyle StyleMouseOver { get; } = new ItemStyle();
        public ItemStyle StyleMouseDown { get; } = new ItemStyle();
    }

    /// <summary>Panel with a title bar; a click on the title folds it to the title's height or unfolds it. Folding hides its
    /// controls, unfolding shows them all.</summary>
    public class ExpandablePanel : PanelEx
    {
        private bool expanded = true;
        public string TitleText { get; set; }
        public ItemStyle TitleStyle { get; } = new ItemStyle();
        public int TitleHeight { get; set; } = 26;
        public bool ExpandOnTitleClick { get; set; }
        public DialogResult DialogResult { get; set; }
        public Rectangle ExpandedBounds { get; set; }
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                expanded = value;
                if (!expanded) ExpandedBounds = Bounds;
                foreach (Control control in Controls) control.Visible = expanded;
                Height = expanded ? ExpandedBounds.Height : TitleHeight;
                Invalidate();
            }
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (ExpandOnTitleClick && e.Y < TitleHeight) Expanded = !Expanded;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var title = new Rectangle(0, 0, Width - 1, TitleHeight - 1);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, title);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, title);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            TextRenderer.DrawText(e.Graphics, TitleText, Font, title, ForeColor);
        }
    }

    /// <summary>Button that lets the user pick a colour.</summary>
    public class ColorPickerButton : ButtonX
    {
        private Color selectedColor;
        public event EventHandler SelectedColorChanged;
        public Rectangle SelectedColorImageRectangle { get; set; }
        public bool FocusCuesEnabled { get; set; }
        public eHotTrackingStyle HotTrackingStyle { get; set; }
        /// <summary>Setting it shows the colour choice; it is folded again once the choice is made.</summary>
        public bool Expanded
        {
            // False even while the dialog is open, unlike DotNetBar, which reports its open popup.
            get { return false; }
            set { if (value) Popup(0, 0); }
        }
        public Color SelectedColor
        {
            get { return selectedColor; }
            set
            {
                if (selectedColor == value) return;
                selectedColor = value;
                Invalidate();
                SelectedColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        /// <summary>Shows the colour choice (the system's colour dialog, which places itself).</summary>
        public void Popup(int x, int y)
        {
            // x and y are ignored, unlike DotNetBar, which opens its colour popup at that point.
            using (var dialog = new ColorDialog { Color = SelectedColor })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) SelectedColor = dialog.Color;
            }
        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Popup(0, 0);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (SelectedColorImageRectangle.IsEmpty) return;
            using (var brush = new SolidBrush(SelectedColor)) e.Graphics.FillRectangle(brush, SelectedColorImageRectangle);
        }
    }

    /// <summary>Holds the style that the forms' controls follow.</summary>
    public class StyleManager : Component
    {
        public StyleManager(IContainer container) { container.Add(this); }
        /// <summary>
        /// Only stored: no control restyles itself from it, unlike DotNetBar's style manager.
        /// </summary>
        public eStyle ManagerStyle { get; set; }
        public Metro.ColorTables.MetroColorGeneratorParameters MetroColorParameters { get; set; }
    }

    /// <summary>Balloon tips shown over controls, on a ToolTip.</summary>
    public class BalloonTip : Component
    {
        private readonly ToolTip toolTip = new ToolTip { IsBalloon = true };
        /// <summary>
        /// These four settings are only stored; the ToolTip keeps its own timing, where DotNetBar
        /// closes the balloon after AutoCloseTimeOut seconds.
        /// </summary>
        public int AutoCloseTimeOut { get; set; }
        public int DefaultBalloonWidth { get; set; }
        public bool ShowCloseButton { get; set; }
        public eBallonStyle Style { get; set; }
        public void SetBalloonText(Control control, string text) { toolTip.SetToolTip(control, text); }
        public void ShowBalloon(Control control) { toolTip.Show(toolTip.GetToolTip(control), control); }
    }

    public class BaseItem : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public bool GlobalItem { get; set; }
        public SubItemsCollection SubItems { get; } = new SubItemsCollection();
        public event EventHandler Click;
        public void RaiseClick() { Click?.Invoke(this, EventArgs.Empty); }
    }

    public class SubItemsCollection : List<BaseItem>
    {
    }

    public class ControlBox : BaseItem
    {
        public BaseItem MenuBox { get; } = new BaseItem();
        public BaseItem CloseBox { get; } = new BaseItem();
    }

    /// <summary>A tab of a SuperTabStrip or SuperTabControl.</summary>
    public class SuperTabItem : BaseItem
    {
        public Image Image { get; set; }
        public bool EnableImageAnimation { get; set; }
        public SuperTabItemColorTable TabColor { get; set; }
        public eItemAlignment TextAlignment { get; set; }
        public Control AttachedControl { get; set; }
        public bool CanCustomize { get; set; }
        public Font TabFont { get; set; }
    }

    /// <summary>Row of tabs: a click on a tab selects it and shows its attached control.</summary>
    public class SuperTabStrip : Control, ISupportInitialize
    {
        public SuperTabStrip() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        private int selectedTabIndex = -1;
        public event EventHandler ItemClick;
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ControlBox ControlBox { get; } = new ControlBox();
        public SubItemsCollection Tabs { get; } = new SubItemsCollection();
        public bool AutoSelectAttachedControl { get; set; } = true;
        public bool ContainerControlProcessDialogKey { get; set; }
        public Size FixedTabSize { get; set; }
        public bool ReorderTabsEnabled { get; set; }
        public Font SelectedTabFont { get; set; }
        public Font TabFont { get; set; }
        public bool ShowToolTips { get; set; }
        public eTabStripAlignment TabAlignment { get; set; }
        public Image TabCloseButtonHot { get; set; }
        public int TabHorizontalSpacing { get; set; }
        public int TabVerticalSpacing { get; set; }
        public eSuperTabLayoutType TabLayoutType { get; set; }
        public eSuperTabStyle TabStyle { get; set; }
        public int SelectedTabIndex
        {
            get { return selectedTabIndex; }
            set
            {
                // as the real control: an index that names no tab (yet) is ignored
                if (selectedTabIndex == value || value < 0 || value >= Tabs.Count) return;
                selectedTabIndex = value;
                ShowSelectedTab();
            }
        }
        public void BeginInit() { }
        public void EndInit()
        {
            // as the real control: tabs added with none selected select the first
            if (selectedTabIndex < 0 && Tabs.Count > 0) selectedTabIndex = 0;
            ShowSelectedTab();
        }

        private void ShowSelectedTab()
        {
            for (int i = 0; i < Tabs.Count; i++)
            {
                var tab = Tabs[i] as SuperTabItem;
                if (AutoSelectAttachedControl && tab?.AttachedControl != null) tab.AttachedControl.Visible = i == selectedTabIndex;
            }
            Invalidate();
        }

        private Rectangle TabBounds(int i)
        {
            Size size = FixedTabSize.IsEmpty ? new Size(100, 24) : FixedTabSize;
            // Only Left stacks tabs; Right and Bottom lie in a row at the top like Top, where
            // DotNetBar puts them on that side.
            return TabAlignment == eTabStripAlignment.Left
                ? new Rectangle(0, i * (size.Height + TabVerticalSpacing), size.Width, size.Height)
                : new Rectangle(i * (size.Width + TabHorizontalSpacing), 0, size.Width, size.Height);
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            for (int i = 0; i < Tabs.Count; i++)
            {
                // Tabs with Visible false still take a slot and take clicks, where DotNetBar
                // leaves them out of the strip.
                if (!TabBounds(i).Contains(e.Location)) continue;
                SelectedTabIndex = i;
                Tabs[i].RaiseClick();
                ItemClick?.Invoke(Tabs[i], EventArgs.Empty);
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < Tabs.Count; i++)
            {
                Rectangle r = TabBounds(i);
                Font font = (i == selectedTabIndex ? SelectedTabFont : TabFont) ?? Font;
                var tab = Tabs[i] as SuperTabItem;
                if (tab?.Image != null) e.Graphics.DrawImage(tab.Image, r.X + 2, r.Y + (r.Height - tab.Image.Height) / 2);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                TextRenderer.DrawText(e.Graphics, Tabs[i].Text, font, r, ForeColor);
            }
        }
    }

    public class SuperTabControlPanel : Panel
    {
        public SuperTabItem TabItem { get; set; }
        public SuperTabPanelColorTable PanelColor { get; set; }
    }

    /// <summary>Tabs with a panel each.</summary>
    public class SuperTabControl : SuperTabStrip
    {
    }
}
