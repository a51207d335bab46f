// Stand-in for the commercial DevComponents DotNetBar suite: thin subclasses of WinForms controls
// with only the members this program uses. Style-only members just keep their value.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle
    {
        Office2007,
        StyleManagerControlled,
        Windows7
    }

    public enum eStyle
    {
        Office2007Blue
    }

    public enum eColorSchemePart
    {
        PanelBackground,
        PanelBackground2,
        PanelBorder,
        PanelText
    }

    public enum eBorderType
    {
        SingleLine
    }

    [Flags]
    public enum eBorderSide
    {
        Left = 1,
        Right = 2,
        Bottom = 4
    }

    public enum eStyleBorderType
    {
        Solid
    }

    public enum eStyleTextAlignment
    {
        Near,
        Center
    }

    public enum eCornerType
    {
        Square,
        Rounded
    }

    public enum eButtonColor
    {
        Office2007WithBackground,
        BlueWithBackground,
        MagentaWithBackground,
        Flat
    }

    public enum eButtonTextAlignment
    {
        Center,
        Left
    }

    public enum eCheckBoxStyle
    {
        CheckBox,
        RadioButton
    }

    public enum eShortcut
    {
        F2
    }

    public enum eTabStripStyle
    {
        Classic,
        Office2010Backstage
    }

    public enum eTabLayoutType
    {
        FixedWithNavigationBox
    }

    /// <summary>A colour given either directly or as a part of the colour scheme.</summary>
    public class ColorEx
    {
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>The Style object of PanelEx and TabControlPanel.</summary>
    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; }
        public int GradientAngle { get; set; }
    }

    /// <summary>The Style, BackgroundStyle and Border objects of the other controls.</summary>
    public class ElementStyle
    {
        public string Class { get; set; }
        public eCornerType CornerType { get; set; }
        public int CornerDiameter { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
    }

    /// <summary>
    /// Office2007Form is an empty Form subclass in this stub, so it draws the standard Windows
    /// frame, whereas DotNetBar's Office2007Form draws an Office 2007 styled caption and border.
    /// </summary>
    public class Office2007Form : Form
    {
    }

    public class Office2007RibbonForm : Form
    {
    }

    /// <summary>Sets the colour theme of the suite; kept only as a value here.</summary>
    public class StyleManager : Component
    {
        public StyleManager(IContainer container)
        {
            container?.Add(this);
        }

        public eStyle ManagerStyle { get; set; }
    }

    /// <summary>Rich tooltips; kept empty, as no item here has one.</summary>
    public class SuperTooltip : Component
    {
    }

    public class ButtonX : Button
    {
        private eButtonTextAlignment textAlignment;

        public eButtonColor ColorTable { get; set; }

        public bool CallBasePaintBackground { get; set; }

        public eDotNetBarStyle Style { get; set; }

        /// <summary>Left puts the image and the text at the left edge, as the suite draws it.</summary>
        public eButtonTextAlignment TextAlignment
        {
            get { return textAlignment; }
            set
            {
                textAlignment = value;
                ContentAlignment align = value == eButtonTextAlignment.Left ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter;
                TextAlign = align;
                ImageAlign = align;
            }
        }
    }

    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }

    public class PanelEx : Panel
    {
        public Color CanvasColor { get; set; }

        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        public Color DisabledBackColor { get; set; }

        public ItemStyle Style { get; } = new ItemStyle();
    }

    /// <summary>Base of the suite's item-drawn controls (ProgressBarX, CircularProgress).</summary>
    public class BaseItemControl : Control
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }

    /// <summary>A WinForms TabControl whose pages are TabControlPanels captioned by their TabItems.</summary>
    public class TabControl : System.Windows.Forms.TabControl, ISupportInitialize
    {
        public Collection<TabItem> Tabs { get; } = new Collection<TabItem>();

        /// <summary>
        /// This property hides the inherited BackColor and only stores the value, so setting it
        /// leaves the control's colour unchanged, whereas DotNetBar's TabControl uses it.
        /// </summary>
        public new Color BackColor { get; set; }

        public bool CanReorderTabs { get; set; }

        public Font SelectedTabFont { get; set; }

        public eTabStripStyle Style { get; set; }

        public eTabLayoutType TabLayoutType { get; set; }

        public int SelectedTabIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        public new TabItem SelectedTab
        {
            get { return (base.SelectedTab as TabControlPanel)?.TabItem; }
            set
            {
                TabPage page = value == null ? null : value.AttachedControl as TabPage;
                if (page != null)
                {
                    base.SelectedTab = page;
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>The caption of one tab; its text is shown on the attached panel's tab.</summary>
    public class TabItem : Component
    {
        private string text = "";

        private Control attachedControl;

        public TabItem(IContainer container)
        {
            container?.Add(this);
        }

        public string Name { get; set; }

        public Image Image { get; set; }

        public string Text
        {
            get { return text; }
            set
            {
                text = value ?? "";
                if (attachedControl != null)
                {
                    attachedControl.Text = text;
                }
            }
        }

        public Control AttachedControl
        {
            get { return attachedControl; }
            set
            {
                attachedControl = value;
                if (value == null)
                {
                    return;
                }
                value.Text = text;
                TabControlPanel panel = value as TabControlPanel;
                if (panel != null && panel.TabItem != this)
                {
                    panel.TabItem = this;
                }
            }
        }
    }

    public class TabControlPanel : TabPage
    {
        private TabItem tabItem;

        public ItemStyle Style { get; } = new ItemStyle();

        /// <summary>Kept only: the tab control itself sizes its pages.</summary>
        public new DockStyle Dock { get; set; }

        public TabItem TabItem
        {
            get { return tabItem; }
            set
            {
                tabItem = value;
                if (value != null && value.AttachedControl != this)
                {
                    value.AttachedControl = this;
                }
            }
        }
    }
}
