// Stand-in for DevExpress.XtraBars: the bar manager and its dock controls, which the message
// composer only holds (it has no bars), and the popup container that a DropDownButton drops down.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars
{
    public class BarManager : Component
    {
    }

    public class BarDockControl : Control
    {
    }

    // A panel shown in a ToolStripDropDown below the DropDownButton that drops it down.
    public class PopupControlContainer : PanelControl
    {
        private DropDownHost popup;

        internal void ShowPopup(Control owner)
        {
            if (popup == null)
                popup = new DropDownHost(this, owner);
            popup.Show();
        }

        public void HidePopup()
        {
            if (popup != null)
                popup.Close();
        }
    }
}
