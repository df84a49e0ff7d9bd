using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using SharedTypes;
using PhoneSupport;

using MessageSenderUI;
using Recipients;


namespace AddressBookView
{
	/// <summary>
	/// Summary description for ContactPicker.
	/// </summary>
	internal partial class ContactPicker : DevExpress.XtraEditors.XtraUserControl, IProcessorControl
	{
		private enum EditMode
		{
			Normal = 0,
			Editing = 1,
			Disabled = 2,
		}

		private IMessageSenderView procObj = null;
		private RecipientEditor recipientEditor = null;

		protected System.Windows.Forms.Timer FocusTimer = new System.Windows.Forms.Timer();

		#region Designer fields
		private System.ComponentModel.IContainer components;

		private DevExpress.XtraEditors.PanelControl pnlTop;
		private DevExpress.XtraEditors.SimpleButton btnNew;
		private DevExpress.XtraEditors.SimpleButton btnRemove;
		private DevExpress.XtraEditors.LabelControl lblSearchString;

		private DevExpress.XtraEditors.TextEdit tbSearch;
		private DevExpress.XtraTreeList.TreeList treeRecipients;
		private DevExpress.XtraTreeList.Columns.TreeListColumn colDelivery;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit itemDelivery;
		private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
		private DevExpress.XtraTreeList.Columns.TreeListColumn colContact;
		#endregion

		/// <summary>
		/// Constructs and initializes recipient view.
		/// </summary>
		public ContactPicker()
		{
			InitializeComponent();
		}

		#region IProcessorControl Members

		/// <summary>
		/// returns a reference to a user control
		/// </summary>
		public System.Windows.Forms.UserControl ControlWindow
		{
			get { return this; }
		}

		/// <summary>
		/// Sets the processor object.
		/// </summary>
		/// <param name="processor">IProcessorDataChange reference to a processor object.</param>
		public void SetProcessor(IProcessorDataChange processor)
		{
			this.procObj = processor as IMessageSenderView;
			this.procObj.DataChange += ReceiveMessage;
			treeRecipients.DataSource = this.procObj.AddressBook;
		}

		/// <summary>
		/// Sets the focus to this control.
		/// </summary>
		public void SetFocus()
		{
		}

		/// <summary>
		/// Performs all necessary cleanup in preparation for exit.
		/// </summary>
		public void Cleanup()
		{
			if (this.procObj != null)
			{
				this.procObj.DataChange -= ReceiveMessage;
			}
		}

		/// <summary>
		/// Handle change notifications 
		/// </summary>
		/// <param name="param">
		/// Reference to the pass-through parameter handed in on AddParameter.
		/// or null, if no parameter has been supplied to AddParameter.
		/// </param>
		private void ReceiveMessage(PluginParameter param)
		{
		}
		#endregion

		/// <summary>
		/// Set the recipient editor that receives the picked addressees.
		/// </summary>
		public void BindEditor(RecipientEditor editor)
		{
			this.recipientEditor = editor;
			InvalidatePossibleSelectees();
		}

		private void InvalidatePossibleSelectees()
		{
		}

		/// <summary>
		/// Implemented for the OnVisibleChanged override
		/// Gets called whenever the visible state of this usercontrol is changed.
		/// </summary>
		/// <param name="e"></param>
		/// <see cref="Control.OnVisibleChanged(System.EventArgs)"/>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			// Only implement this for the control that is the one to show.
			if (this.DesignMode) return;
			if (!this.Visible) return;

			// let the recipient editor parse its text into known addressees
			this.recipientEditor.HidePlaceholder();
			this.recipientEditor.RebuildAddresses(true);

			// mark the known addressees as selected in the address book
			this.procObj.AddressBook.ResetSelectedFlag();
			this.procObj.AddressBook.SetSelectedFlag(this.recipientEditor.GetKnownAddressees());

			treeRecipients.RefreshDataSource();
			FocusTextBox();
		}

		private void New_Click(object sender, EventArgs e)
		{
			CreateAddressee();
		}

		private void Remove_Click(object sender, EventArgs e)
		{
			RemoveAddressee();
		}

		/// Changed the Delivery column: add or remove the addressee in the recipient editor.
		private void treeList_CellValueChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
		{
			if (e.Column.AbsoluteIndex != 0) return;

			if (!Convert.ToBoolean(e.Value)) // Unselected
			{
				this.recipientEditor.RemoveKnownAddressee(this.procObj.AddressBook[e.Node.Id]);
				return;
			}

			this.recipientEditor.AddKnownAddressee(this.procObj.AddressBook[e.Node.Id]);
		}

		/// <summary>
		/// Changed the second column of a recipient; refresh it in the recipient editor.
		/// </summary>
		private void treeRecipients_CellValueChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
		{
			if (e.Column.AbsoluteIndex != 1) return;
			Addressee item = this.procObj.AddressBook[e.Node.Id];
			if (this.procObj.DedupAddressee(item))
			{
				treeRecipients.RefreshDataSource();
			}

			// update the recipient editor only if Selected is set
			if (item.Selected)
			{
				this.recipientEditor.RemoveKnownAddressee(item);
				this.recipientEditor.AddKnownAddressee(item);
			}
		}

		private void treeList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			TreeListHitInfo hitInfo = treeRecipients.CalcHitInfo(new Point(e.X, e.Y));
			if (hitInfo.Column == null) return;

			if(hitInfo.Column.AbsoluteIndex == 0 && hitInfo.HitInfoType == HitInfoType.CheckObject)
			{
				treeRecipients.ShowEditor();
				CheckEdit chkEdit = treeRecipients.ActiveEditor as CheckEdit;
				if (chkEdit == null) return;

				chkEdit.Checked = !chkEdit.Checked;
			}
		}

		private void tbSearch_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == System.Windows.Forms.Keys.Return)
				CreateAddressee();
		}

		private void tbSearch_TextChanged(object sender, EventArgs e)
		{
			foreach (TreeListNode node in treeRecipients.Nodes)
			{
				string name = (string)node.GetValue(@"Name");
				if (name.Length == 0) continue;
				
				if (name.StartsWith(tbSearch.Text, true, null))
				{
					treeRecipients.SetFocusedNode(node);
					break;
				}
			}
		}

		/// <summary>
		/// Creates a new addressee in the address book.
		/// </summary>
		private void CreateAddressee()
		{
			this.procObj.AddAddressee(tbSearch.Text);
			treeRecipients.Focus();
			treeRecipients.RefreshDataSource();

			treeRecipients.FocusedColumn = treeRecipients.Columns[(tbSearch.Text.Length != 0) ? 2 : 1];

			TreeListNode node = treeRecipients.MoveLast();
			treeRecipients.SetFocusedNode(node);
			treeRecipients.ShowEditor();
		}

		/// <summary>
		/// Removes an addressee from the address book.
		/// </summary>
		private void RemoveAddressee()
		{
			if (treeRecipients.FocusedNode == null) return;

			Addressee addr = this.procObj.AddressBook[treeRecipients.FocusedNode.Id];
			if (addr == null) return;

			this.procObj.DelAddressee(addr);
			treeRecipients.RefreshDataSource();

			this.recipientEditor.RemoveKnownAddressee(addr);
		}

		/// <summary>
		/// always give tbSearch the focus event, even if another
		/// control in this form has the focus: dirty GUI hack needed.
		/// </summary>
		private void FocusTextBox()
		{
			StopFocusTimer();

			// We gotta set the focus in a one-shot callback, because changing 
			// the textbox does not get reflected on this control whilst the 
			// treelist is still autoshowing the editor.
			FocusTimer.Tick += new EventHandler(ProcessSetFocus);
			FocusTimer.Interval = 200;
			FocusTimer.Start();
		}

		//force focus on textbox, and select its text.
		private void ProcessSetFocus(Object sender, EventArgs e)
		{
			StopFocusTimer();

			tbSearch.Focus();
			tbSearch.SelectAll();
		}

		private void StopFocusTimer()
		{
			FocusTimer.Stop();
			FocusTimer.Tick -= new EventHandler(ProcessSetFocus);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
