// Stand-in for DevExpress.LookAndFeel: the look-and-feel style a button is given. A flat style
// that replaces the default look makes the Windows Forms button flat (see SimpleButton).
using System;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        Flat
    }

    public class UserLookAndFeel
    {
        private LookAndFeelStyle style;
        private bool useDefaultLookAndFeel = true;

        internal event EventHandler Changed;

        public LookAndFeelStyle Style
        {
            get { return style; }
            set { style = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public bool UseDefaultLookAndFeel
        {
            get { return useDefaultLookAndFeel; }
            set { useDefaultLookAndFeel = value; Changed?.Invoke(this, EventArgs.Empty); }
        }
    }
}
