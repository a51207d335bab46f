// Stand-in for DevComponents.DotNetBar.Controls of the commercial DotNetBar suite: thin subclasses
// of WinForms controls with only the members this program uses.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.Editors;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>A check box; with the RadioButton style it unchecks its radio-style siblings.</summary>
    public class CheckBoxX : CheckBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public eCheckBoxStyle CheckBoxStyle { get; set; }

        public object CheckValue { get; set; }

        protected override void OnClick(EventArgs e)
        {
            // A checked radio button stays checked when clicked again.
            if (CheckBoxStyle == eCheckBoxStyle.RadioButton && Checked)
            {
                return;
            }
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (CheckBoxStyle == eCheckBoxStyle.RadioButton && Checked && Parent != null)
            {
                foreach (Control control in Parent.Controls)
                {
                    CheckBoxX other = control as CheckBoxX;
                    if (other != null && other != this && other.CheckBoxStyle == eCheckBoxStyle.RadioButton)
                    {
                        other.Checked = false;
                    }
                }
            }
            base.OnCheckedChanged(e);
        }
    }

    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();

        /// <summary>
        /// WatermarkText only keeps its value in this stub, whereas DotNetBar's TextBoxX shows it
        /// as a hint while the box is empty.
        /// </summary>
        public string WatermarkText { get; set; }
    }

    /// <summary>A combo box that draws its own items when an owner-draw mode is set.</summary>
    public class ComboBoxEx : ComboBox
    {
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    /// <summary>A framed panel with a Text caption; controls added go into an inner panel below it.</summary>
    public class GroupPanel : Panel
    {
        private readonly Panel content = new Panel();

        public GroupPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            content.Dock = DockStyle.Fill;
            Controls.Add(content);
            UpdateCaptionSpace();
        }

        public Color CanvasColor { get; set; }

        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        public Color DisabledBackColor { get; set; }

        public ElementStyle Style { get; } = new ElementStyle();

        public ElementStyle StyleMouseDown { get; } = new ElementStyle();

        public ElementStyle StyleMouseOver { get; } = new ElementStyle();

        protected override ControlCollection CreateControlsInstance()
        {
            return new ContentCollection(this);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            UpdateCaptionSpace();
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            if (!string.IsNullOrEmpty(Text))
            {
                TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 2, Width - 8, Font.Height), ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
        }

        private void UpdateCaptionSpace()
        {
            Padding = new Padding(2, string.IsNullOrEmpty(Text) ? 2 : Font.Height + 4, 2, 2);
        }

        private sealed class ContentCollection : ControlCollection
        {
            private readonly GroupPanel owner;

            public ContentCollection(GroupPanel owner) : base(owner)
            {
                this.owner = owner;
            }

            public override void Add(Control value)
            {
                if (value == owner.content)
                {
                    base.Add(value);
                }
                else
                {
                    owner.content.Controls.Add(value);
                }
            }
        }
    }

    public class ListViewEx : ListView
    {
        public ElementStyle Border { get; } = new ElementStyle();
    }

    public class ProgressBarX : BaseItemControl
    {
        private readonly ProgressBar bar = new ProgressBar();

        public ProgressBarX()
        {
            bar.Dock = DockStyle.Fill;
            Controls.Add(bar);
        }

        public int Maximum
        {
            get { return bar.Maximum; }
            set { bar.Maximum = value; }
        }

        public int Value
        {
            get { return bar.Value; }
            set { bar.Value = value; }
        }
    }

    public enum eCircularProgressType
    {
        Spoke
    }

    /// <summary>A busy indicator: a running marquee bar while IsRunning is true, empty otherwise.</summary>
    public class CircularProgress : BaseItemControl
    {
        private readonly ProgressBar bar = new ProgressBar();
        private bool running;

        public CircularProgress()
        {
            bar.Dock = DockStyle.Fill;
            bar.Style = ProgressBarStyle.Marquee;
            bar.Visible = false;
            Controls.Add(bar);
        }

        /// <summary>
        /// ProgressBarType only keeps its value: this stub always shows a WinForms marquee bar,
        /// whereas DotNetBar's CircularProgress draws a circular busy indicator in the chosen
        /// style.
        /// </summary>
        public eCircularProgressType ProgressBarType { get; set; }

        public eDotNetBarStyle Style { get; set; }

        public bool IsRunning
        {
            get { return running; }
            set { running = value; bar.Visible = value; }
        }
    }

    /// <summary>A text box whose drop-down button pops up DropDownControl; a text change closes it.</summary>
    public class TextBoxDropDown : Control
    {
        private readonly TextBox box = new TextBox();
        private readonly Button button = new Button();
        private Control dropDownControl;
        private ToolStripDropDown popup;

        public TextBoxDropDown()
        {
            ButtonDropDown = new InputButtonSettings(delegate { button.Visible = ButtonDropDown.Visible; });
            box.Dock = DockStyle.Fill;
            box.TextChanged += delegate
            {
                if (popup != null && popup.Visible)
                {
                    popup.Close();
                }
                OnTextChanged(EventArgs.Empty);
            };
            button.Dock = DockStyle.Right;
            button.Width = 18;
            button.Visible = false;
            button.Paint += delegate(object sender, PaintEventArgs e)
            {
                ControlPaint.DrawComboButton(e.Graphics, button.ClientRectangle, ButtonState.Normal);
            };
            button.Click += delegate { ShowDropDown(); };
            Controls.Add(box);
            Controls.Add(button);
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public InputButtonSettings ButtonDropDown { get; }

        public bool ReadOnly
        {
            get { return box.ReadOnly; }
            set { box.ReadOnly = value; }
        }

        public override string Text
        {
            get { return box.Text; }
            set { box.Text = value; }
        }

        public Control DropDownControl
        {
            get { return dropDownControl; }
            set { dropDownControl = value; popup?.Dispose(); popup = null; }
        }

        private void ShowDropDown()
        {
            if (dropDownControl == null)
            {
                return;
            }
            if (popup == null)
            {
                popup = new ToolStripDropDown();
                popup.Padding = Padding.Empty;
                dropDownControl.Visible = true;
                dropDownControl.Location = Point.Empty;
                ToolStripControlHost host = new ToolStripControlHost(dropDownControl);
                host.Margin = Padding.Empty;
                host.AutoSize = false;
                host.Size = dropDownControl.Size;
                popup.Items.Add(host);
            }
            popup.Show(this, new Point(0, Height));
        }
    }
}
