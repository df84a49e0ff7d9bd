// Stand-in for DevExpress.XtraEditors.Controls: the border styles of panels and buttons, the
// recent-items list of an MRUEdit (kept in the ComboBox's own items) and its adding event.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        Default,
        NoBorder,
        UltraFlat
    }

    // Raised before an item enters the recent-items list; Cancel keeps it out.
    public class AddingMRUItemEventArgs : CancelEventArgs
    {
    }

    public class MRUEditItemCollection
    {
        private readonly MRUEdit owner;

        internal MRUEditItemCollection(MRUEdit owner)
        {
            this.owner = owner;
        }

        public void Add(object item)
        {
            Insert(owner.Items.Count, item);
        }

        public void Clear()
        {
            owner.Items.Clear();
        }

        internal void Insert(int index, object item)
        {
            if (!owner.RaiseAddingMRUItem())
                return;
            owner.Items.Insert(index, item);
            owner.TrimItems();
        }
    }
}
