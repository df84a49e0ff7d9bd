using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using DevExpress.XtraSpellChecker;
using MessageSender;
using Recipients;
using AddressBookView;

namespace App.Messaging
{
	internal partial class MessageComposer
	{
		private void MyInitializeComponent()
		{
			components = new System.ComponentModel.Container();
			m_panelMain = new PanelControl();
			m_panelHistory = new PanelControl();
			m_gridHistory = new GridControl();
			m_historyView = new HistoryView();
			m_columnDateTime = new GridColumn();
			m_columnStatus = new GridColumn();
			ContentColumn = new GridColumn();
			m_columnAddressees = new GridColumn();
			m_panelEdit = new PanelControl();
			m_ACCControl = new RecipientEditor();
			m_popupContainerEdit = new PopupContainerEdit();
			m_buttonAddressBook = new SimpleButton();
			m_buttonFilter = new SimpleButton();
			m_panelText = new PanelControl();
			m_memoText = new MemoEdit();
			m_panelButtons = new PanelControl();
			m_buttonSend = new SimpleButton();
			m_buttonSmiley = new DropDownButton();
			m_buttonFont = new SimpleButton();
			m_buttonSpellCheck = new SimpleButton();
			SimpleButton buttonCompactText = new SimpleButton();
			m_labelCounter = new LabelControl();
			m_popupContainerControl = new PopupContainerControl();
			m_contactPicker = new ContactPicker();
			m_barManager = new BarManager();
			PopupHost = new PopupControlContainer();
			m_smileyControl = new SmileyControl();
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			m_fontDialog = new FontDialog();
			m_spellChecker = new SpellChecker(components);
			m_spellDictionaries = new SharedDictionaryStorage(components);
			ContextMenu historyContextMenu = new ContextMenu();
			MenuItem menuItemCopy = new MenuItem();
			MenuItem menuItemResend = new MenuItem();
			m_menuItemSelectAll = new MenuItem();
			m_panelMain.SuspendLayout();
			m_panelEdit.SuspendLayout();
			m_panelButtons.SuspendLayout();
			SuspendLayout();
			//
			// m_historyView: the addressees column is the one the history filter is set on
			//
			m_columnDateTime.Caption = "Date";
			m_columnDateTime.FieldName = "DateTime";
			m_columnDateTime.VisibleIndex = 0;
			m_columnAddressees.Caption = "Addressees";
			m_columnAddressees.FieldName = "Addressees";
			m_columnAddressees.VisibleIndex = 1;
			ContentColumn.Caption = "Message";
			ContentColumn.FieldName = "Message";
			ContentColumn.VisibleIndex = 2;
			m_columnStatus.Caption = "Status";
			m_columnStatus.FieldName = "StatusID";
			m_columnStatus.VisibleIndex = -1;
			m_historyView.Columns.AddRange(new GridColumn[] { m_columnDateTime, m_columnAddressees, ContentColumn, m_columnStatus });
			//
			// m_gridHistory
			//
			menuItemCopy.Text = "Copy";
			menuItemCopy.Click += new EventHandler(m_menuItemCopy_Click);
			menuItemResend.Text = "Resend";
			menuItemResend.Click += new EventHandler(m_menuItemResend_Click);
			m_menuItemSelectAll.Text = "Select all";
			m_menuItemSelectAll.Click += new EventHandler(m_menuItemSelectAll_Click);
			historyContextMenu.MenuItems.AddRange(new MenuItem[] { menuItemCopy, menuItemResend, m_menuItemSelectAll });
			historyContextMenu.Popup += new EventHandler(m_historyContextMenu_Popup);
			m_gridHistory.ContextMenu = historyContextMenu;
			m_gridHistory.Dock = DockStyle.Fill;
			m_gridHistory.MainView = m_historyView;
			m_gridHistory.Name = "m_gridHistory";
			m_gridHistory.Size = new Size(400, 170);
			m_gridHistory.TabIndex = 0;
			//
			// m_panelHistory
			//
			m_panelHistory.Controls.Add(m_gridHistory);
			m_panelHistory.Dock = DockStyle.Fill;
			m_panelHistory.Name = "m_panelHistory";
			m_panelHistory.Size = new Size(400, 170);
			m_panelHistory.TabIndex = 0;
			//
			// m_ACCControl: resized with the composer by MessageComposer_Resize
			//
			m_ACCControl.Location = new Point(4, 5);
			m_ACCControl.Name = "m_ACCControl";
			m_ACCControl.Size = new Size(240, 21);
			m_ACCControl.TabIndex = 0;
			m_ACCControl.AddingMRUItem += new EventHandler<DevExpress.XtraEditors.Controls.AddingMRUItemEventArgs>(m_ACCControl_AddingMRUItem);
			m_ACCControl.EditValueChanged += new EventHandler(m_ACCControl_EditValueChanged);
			// typing a recipient starts from an empty box, not after the placeholder
			m_ACCControl.Enter += delegate { m_ACCControl.HidePlaceholder(); };
			//
			// m_popupContainerEdit: lies under the recipient box, so the contact picker drops down below it
			//
			m_popupContainerEdit.Location = new Point(4, 5);
			m_popupContainerEdit.Name = "m_popupContainerEdit";
			m_popupContainerEdit.Properties.PopupControl = m_popupContainerControl;
			m_popupContainerEdit.Size = new Size(240, 21);
			m_popupContainerEdit.TabStop = false;
			//
			// m_buttonAddressBook
			//
			m_buttonAddressBook.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			m_buttonAddressBook.Location = new Point(248, 4);
			m_buttonAddressBook.Name = "m_buttonAddressBook";
			m_buttonAddressBook.Size = new Size(72, 23);
			m_buttonAddressBook.TabIndex = 1;
			m_buttonAddressBook.Text = "Contacts";
			m_buttonAddressBook.Click += new EventHandler(m_buttonAddressBook_Click);
			//
			// m_buttonFilter
			//
			m_buttonFilter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			m_buttonFilter.Location = new Point(324, 4);
			m_buttonFilter.Name = "m_buttonFilter";
			m_buttonFilter.Size = new Size(72, 23);
			m_buttonFilter.TabIndex = 2;
			m_buttonFilter.Text = "Filter";
			m_buttonFilter.Click += new EventHandler(m_buttonFilter_Click);
			//
			// m_memoText
			//
			m_memoText.Dock = DockStyle.Fill;
			m_memoText.Name = "m_memoText";
			m_memoText.Size = new Size(400, 70);
			m_memoText.TabIndex = 0;
			m_memoText.KeyDown += new KeyEventHandler(m_memoText_KeyDown);
			m_memoText.TextChanged += new EventHandler(m_memoText_TextChanged);
			//
			// m_panelText
			//
			m_panelText.Controls.Add(m_memoText);
			m_panelText.Dock = DockStyle.Fill;
			m_panelText.Location = new Point(0, 31);
			m_panelText.Name = "m_panelText";
			m_panelText.Size = new Size(400, 70);
			m_panelText.TabIndex = 3;
			//
			// m_panelButtons
			//
			m_buttonSmiley.DropDownControl = PopupHost;
			m_buttonSmiley.Location = new Point(4, 3);
			m_buttonSmiley.Name = "m_buttonSmiley";
			m_buttonSmiley.Size = new Size(56, 23);
			m_buttonSmiley.TabIndex = 0;
			m_buttonSmiley.Text = "Smiley";
			m_buttonFont.Location = new Point(62, 3);
			m_buttonFont.Name = "m_buttonFont";
			m_buttonFont.Size = new Size(56, 23);
			m_buttonFont.TabIndex = 1;
			m_buttonFont.Text = "Font";
			m_buttonFont.Click += new EventHandler(m_buttonFont_Click);
			m_buttonSpellCheck.Location = new Point(120, 3);
			m_buttonSpellCheck.Name = "m_buttonSpellCheck";
			m_buttonSpellCheck.Size = new Size(56, 23);
			m_buttonSpellCheck.TabIndex = 2;
			m_buttonSpellCheck.Text = "Spelling";
			m_buttonSpellCheck.Click += new EventHandler(m_buttonSpellCheck_Click);
			buttonCompactText.Location = new Point(178, 3);
			buttonCompactText.Name = "buttonCompactText";
			buttonCompactText.Size = new Size(62, 23);
			buttonCompactText.TabIndex = 3;
			buttonCompactText.Text = "Compact";
			buttonCompactText.Click += new EventHandler(CompactText_Click);
			m_labelCounter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			m_labelCounter.Location = new Point(244, 7);
			m_labelCounter.Name = "m_labelCounter";
			m_labelCounter.Size = new Size(92, 16);
			m_buttonSend.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			m_buttonSend.Location = new Point(340, 3);
			m_buttonSend.Name = "m_buttonSend";
			m_buttonSend.Size = new Size(56, 23);
			m_buttonSend.TabIndex = 4;
			m_buttonSend.Text = "Send";
			m_buttonSend.Click += new EventHandler(m_buttonSend_Click);
			m_panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			m_panelButtons.Controls.Add(m_buttonSmiley);
			m_panelButtons.Controls.Add(m_buttonFont);
			m_panelButtons.Controls.Add(m_buttonSpellCheck);
			m_panelButtons.Controls.Add(buttonCompactText);
			m_panelButtons.Controls.Add(m_labelCounter);
			m_panelButtons.Controls.Add(m_buttonSend);
			m_panelButtons.Dock = DockStyle.Bottom;
			m_panelButtons.Location = new Point(0, 101);
			m_panelButtons.Name = "m_panelButtons";
			m_panelButtons.Size = new Size(400, 29);
			m_panelButtons.TabIndex = 4;
			//
			// m_panelEdit: the recipient row above the text and its buttons
			//
			m_panelEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			m_panelEdit.Controls.Add(m_panelText);
			m_panelEdit.Controls.Add(m_panelButtons);
			m_panelEdit.Controls.Add(m_ACCControl);
			m_panelEdit.Controls.Add(m_popupContainerEdit);
			m_panelEdit.Controls.Add(m_buttonAddressBook);
			m_panelEdit.Controls.Add(m_buttonFilter);
			m_panelEdit.Dock = DockStyle.Bottom;
			m_panelEdit.Location = new Point(0, 170);
			m_panelEdit.Name = "m_panelEdit";
			m_panelEdit.Padding = new Padding(0, 31, 0, 0);
			m_panelEdit.Size = new Size(400, 130);
			m_panelEdit.TabIndex = 1;
			//
			// m_panelMain
			//
			m_panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			m_panelMain.Controls.Add(m_panelHistory);
			m_panelMain.Controls.Add(m_panelEdit);
			m_panelMain.Dock = DockStyle.Fill;
			m_panelMain.Name = "m_panelMain";
			m_panelMain.Size = new Size(400, 300);
			m_panelMain.TabIndex = 0;
			//
			// m_popupContainerControl: the contact picker, dropped down by the address book button
			//
			m_contactPicker.Dock = DockStyle.Fill;
			m_contactPicker.Name = "m_contactPicker";
			m_popupContainerControl.Controls.Add(m_contactPicker);
			m_popupContainerControl.Name = "m_popupContainerControl";
			m_popupContainerControl.Size = new Size(340, 240);
			m_popupContainerControl.Visible = false;
			//
			// PopupHost: the smileys, dropped down by the smiley button
			//
			// its own font keeps it from scaling again in the drop-down; the drop-down takes its scaled size
			m_smileyControl.Font = Font;
			m_smileyControl.Dock = DockStyle.Fill;
			m_smileyControl.Name = "m_smileyControl";
			m_smileyControl.SmileySelected += new MethodInvoker(InsertSmiley);
			PopupHost.Size = m_smileyControl.Size;
			PopupHost.Controls.Add(m_smileyControl);
			PopupHost.Name = "PopupHost";
			PopupHost.Visible = false;
			//
			// bar dock controls
			//
			barDockControlTop.Dock = DockStyle.Top;
			barDockControlBottom.Dock = DockStyle.Bottom;
			barDockControlLeft.Dock = DockStyle.Left;
			barDockControlRight.Dock = DockStyle.Right;
			//
			// m_fontDialog
			//
			m_fontDialog.ShowColor = true;
			//
			// MessageComposer
			//
			Controls.Add(m_panelMain);
			Controls.Add(m_popupContainerControl);
			Controls.Add(PopupHost);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			Name = "MessageComposer";
			Size = new Size(400, 300);
			Resize += new EventHandler(MessageComposer_Resize);
			VisibleChanged += new EventHandler(MessageComposer_VisibleChanged);
			m_panelButtons.ResumeLayout(false);
			m_panelEdit.ResumeLayout(false);
			m_panelMain.ResumeLayout(false);
			ResumeLayout(false);
		}

		void GenerateRUList(string addressee)
		{
			m_processor.RUListUpdated += new System.EventHandler(OnRUListUpdated);
			m_processor.HistoryUpdated += new System.EventHandler(OnHistoryDataChanged);

			FillRUList();
			if (string.IsNullOrEmpty(addressee)) {
				m_ACCControl.ShowPlaceholder();
			} else {
				m_ACCControl.Text = addressee;
			}
			UpdateCurrentAddressee();
			InitFromProcessorSettings();

			// the history is shown once the page is up
			m_loadTimer.Interval = 100;
			m_loadTimer.Tick += new EventHandler(LoadHistory);
			m_loadTimer.Start();
		}
	}
}
