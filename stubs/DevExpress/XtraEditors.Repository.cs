// Stand-in for DevExpress.XtraEditors.Repository: the Properties objects of the editors (they
// set the Windows Forms control they belong to) and the check editor of a tree-list column.
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit
    {
        private readonly TextBox owner;

        internal RepositoryItemTextEdit(TextBox owner)
        {
            this.owner = owner;
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { Appearance.ApplyTo(owner); };
        }

        public AppearanceObject Appearance { get; private set; }

        // 0 means no limit.
        public int MaxLength
        {
            get { return owner.MaxLength == int.MaxValue ? 0 : owner.MaxLength; }
            set { owner.MaxLength = value == 0 ? int.MaxValue : value; }
        }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemTextEdit
    {
        internal RepositoryItemPopupContainerEdit(TextBox owner) : base(owner)
        {
        }

        public PopupContainerControl PopupControl { get; set; }
    }

    public class RepositoryItemMRUEdit
    {
        private readonly MRUEdit owner;
        private int maxItemCount;

        internal RepositoryItemMRUEdit(MRUEdit owner)
        {
            this.owner = owner;
            Items = new MRUEditItemCollection(owner);
        }

        public MRUEditItemCollection Items { get; private set; }

        // 0 means no limit; past the limit the oldest (last) items go.
        public int MaxItemCount
        {
            get { return maxItemCount; }
            set { maxItemCount = value; owner.TrimItems(); }
        }
    }

    // Marks a TreeList column as a check column (see TreeListColumn.ColumnEdit).
    public class RepositoryItemCheckEdit
    {
    }
}
