// Stand-in for DevComponents.Editors of the commercial DotNetBar suite: the integer input box and
// the button settings object, with only the members this program uses.
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    /// <summary>Settings of a button inside an input box; Visible shows or hides it.</summary>
    public class InputButtonSettings
    {
        private readonly Action changed;

        private bool visible;

        internal InputButtonSettings(Action changed)
        {
            this.changed = changed;
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; changed?.Invoke(); }
        }

        public eShortcut Shortcut { get; set; }
    }

    /// <summary>An up-down box holding a whole number; out-of-range values are clamped.</summary>
    public class IntegerInput : NumericUpDown
    {
        public IntegerInput()
        {
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings(null);

        public bool ShowUpDown { get; set; }

        public int MinValue
        {
            get { return (int)Minimum; }
            set { Minimum = value; }
        }

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = Math.Min(Math.Max(value, Minimum), Maximum); }
        }
    }
}
