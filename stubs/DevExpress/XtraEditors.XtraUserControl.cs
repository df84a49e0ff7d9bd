// Stand-in for DevExpress.XtraEditors.XtraUserControl: a plain Windows Forms UserControl.
namespace DevExpress.XtraEditors
{
    public class XtraUserControl : System.Windows.Forms.UserControl
    {
    }
}
