// Stand-in for the DevExpress.XtraEditors controls: each is a thin subclass of the Windows Forms
// control that does the work (Panel, Button, Label, TextBox, ComboBox, CheckBox); the popups
// drop down in a ToolStripDropDown.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder
                    ? System.Windows.Forms.BorderStyle.None
                    : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class SimpleButton : Button
    {
        private BorderStyles buttonStyle;
        private HorzAlignment imageAlignment;
        private System.Windows.Forms.ToolTip toolTip;

        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { Appearance.ApplyTo(this); };
            LookAndFeel = new UserLookAndFeel();
            LookAndFeel.Changed += delegate { ApplyStyle(); };
        }

        public AppearanceObject Appearance { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }

        public BorderStyles ButtonStyle
        {
            get { return buttonStyle; }
            set { buttonStyle = value; ApplyStyle(); }
        }

        public HorzAlignment ImageAlignment
        {
            get { return imageAlignment; }
            set
            {
                imageAlignment = value;
                // Only Center moves the image here; any other value is stored without effect,
                // while DevExpress places the image at the near or far side accordingly.
                if (value == HorzAlignment.Center)
                    ImageAlign = ContentAlignment.MiddleCenter;
            }
        }

        public string ToolTip
        {
            get { return toolTip == null ? string.Empty : toolTip.GetToolTip(this); }
            set
            {
                if (toolTip == null)
                    toolTip = new System.Windows.Forms.ToolTip();
                toolTip.SetToolTip(this, value);
            }
        }

        // A flat look (not the default one) makes the button flat; the flat border styles drop its frame.
        private void ApplyStyle()
        {
            // Skins are ignored here and only the Flat style changes the look, while DevExpress
            // paints the button with the chosen skin or style.
            FlatStyle = !LookAndFeel.UseDefaultLookAndFeel && LookAndFeel.Style == LookAndFeelStyle.Flat
                ? FlatStyle.Flat : FlatStyle.Standard;
            FlatAppearance.BorderSize = buttonStyle == BorderStyles.Default ? 1 : 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && toolTip != null)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    // A click drops its DropDownControl down below the button.
    public class DropDownButton : SimpleButton
    {
        public PopupControlContainer DropDownControl { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Every click opens the drop-down here; in DevExpress a click on the button body opens
            // it only when ActAsDropDown is set, and otherwise only the arrow part does.
            if (DropDownControl != null)
                DropDownControl.ShowPopup(this);
        }
    }

    public class LabelControl : Label
    {
    }

    public class CheckEdit : CheckBox
    {
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = CreateProperties();
        }

        public RepositoryItemTextEdit Properties { get; private set; }

        public event EventHandler EditValueChanged;

        internal virtual RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemTextEdit(this);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    // Return reaches KeyDown (the composer sends on it and suppresses the key).
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }

    // A text box whose Properties.PopupControl drops down below it.
    public class PopupContainerEdit : TextEdit
    {
        public new RepositoryItemPopupContainerEdit Properties
        {
            get { return (RepositoryItemPopupContainerEdit)base.Properties; }
        }

        internal override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemPopupContainerEdit(this);
        }

        public void ShowPopup()
        {
            if (Properties.PopupControl != null)
                Properties.PopupControl.ShowPopup(this);
        }
    }

    // The panel that a PopupContainerEdit drops down.
    public class PopupContainerControl : PanelControl
    {
        private DropDownHost popup;

        internal void ShowPopup(Control owner)
        {
            if (popup == null)
                popup = new DropDownHost(this, owner);
            popup.Show();
        }
    }

    // An editable combo box whose items are the recent entries.
    public class MRUEdit : ComboBox
    {
        public MRUEdit()
        {
            Properties = new RepositoryItemMRUEdit(this);
        }

        public RepositoryItemMRUEdit Properties { get; private set; }

        public event EventHandler<AddingMRUItemEventArgs> AddingMRUItem;

        public event EventHandler EditValueChanged;

        internal bool RaiseAddingMRUItem()
        {
            AddingMRUItemEventArgs e = new AddingMRUItemEventArgs();
            AddingMRUItem?.Invoke(this, e);
            return !e.Cancel;
        }

        internal void TrimItems()
        {
            int max = Properties.MaxItemCount;
            while (max > 0 && Items.Count > max)
                Items.RemoveAt(Items.Count - 1);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        // An entry the user leaves in the box becomes the most recent item.
        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            if (Text.Length != 0 && !Items.Contains(Text))
                Properties.Items.Insert(0, Text);
        }
    }

    // Shows a control in a ToolStripDropDown below its owner; disposed with the owner.
    internal sealed class DropDownHost
    {
        private readonly Control content;
        private readonly Control owner;
        private readonly ToolStripControlHost host;
        private readonly ToolStripDropDown dropDown = new ClosingDropDown();

        public DropDownHost(Control content, Control owner)
        {
            this.content = content;
            this.owner = owner;
            host = new ToolStripControlHost(content);
            host.AutoSize = false;
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            dropDown.Padding = Padding.Empty;
            dropDown.Items.Add(host);
            owner.Disposed += delegate { dropDown.Dispose(); };
        }

        public void Show()
        {
            content.Visible = true;
            host.Size = content.Size;
            dropDown.Show(owner, new Point(0, owner.Height));
        }

        public void Close()
        {
            dropDown.Close();
        }

        // Under Mono a drop-down closed by code keeps the keyboard until the next click; the
        // item-click handling hands it back to the window.
        private sealed class ClosingDropDown : ToolStripDropDown
        {
            protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
            {
                base.OnClosed(e);
                OnItemClicked(new ToolStripItemClickedEventArgs(null));
            }
        }
    }
}
