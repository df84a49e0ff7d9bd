// Stand-in for DevExpress.Utils: the alignment enum and the appearance object (colours, font
// and their use-flags) that the screens set; an appearance is applied to the Windows Forms
// control that owns it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum HorzAlignment
    {
        Default,
        Center
    }

    public class AppearanceObject
    {
        private Color backColor;
        private Color foreColor;
        private Font font;

        public AppearanceObject()
        {
            Options = new AppearanceOptions(this);
        }

        internal event EventHandler Changed;

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; OnChanged(); }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; OnChanged(); }
        }

        public AppearanceOptions Options { get; private set; }

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        // ForeColor applies once set; BackColor and Font only with their use-flag.
        internal void ApplyTo(Control control)
        {
            if (!foreColor.IsEmpty)
                control.ForeColor = foreColor;
            if (Options.UseBackColor)
                control.BackColor = backColor;
            if (Options.UseFont && font != null)
                control.Font = font;
        }
    }

    public class AppearanceOptions
    {
        private readonly AppearanceObject owner;
        private bool useBackColor;
        private bool useFont;

        internal AppearanceOptions(AppearanceObject owner)
        {
            this.owner = owner;
        }

        public bool UseBackColor
        {
            get { return useBackColor; }
            set { useBackColor = value; owner.OnChanged(); }
        }

        public bool UseFont
        {
            get { return useFont; }
            set { useFont = value; owner.OnChanged(); }
        }
    }
}
