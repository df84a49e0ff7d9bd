/*
 * Hosts the message-composing panel: a recipient editor, a memo for the text, a live SMS counter
 * and a history grid that can be filtered to the current recipients. A processor passed to
 * SetProcessor supplies history, recent contacts, the address book and sending, and it must be set
 * before any other member that reads it. Changing recipients updates the current addressee, raises
 * AddresseeChanged and re-applies the grid filter. Sending, resending and font changes all go back
 * through the processor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;
using SharedTypes;
using DevExpress.XtraSpellChecker;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Drawing;
using DevExpress.Data.Filtering;
using System.ComponentModel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using System.Collections;
using DevExpress.Utils;
using PhoneSupport;
using MessageSender;
using MessageSenderUI;
using ProcessorSettings;
using Recipients;
using AddressBookView;

namespace App.Messaging
{
	internal partial class MessageComposer : XtraUserControl, ISettingsInitializer, IProcessorControl
	{
		private System.ComponentModel.IContainer components;
		private PanelControl m_panelMain;
		private PanelControl m_panelHistory;
		private PanelControl m_panelEdit;
		private SimpleButton m_buttonSend;
		private PanelControl m_panelButtons;
		private PanelControl m_panelText;
		private MemoEdit m_memoText;
		private GridControl m_gridHistory;
		private HistoryView m_historyView;
		private GridColumn m_columnDateTime;
		private GridColumn m_columnStatus;
		public GridColumn ContentColumn;
		private GridColumn m_columnAddressees;
		private RecipientEditor m_ACCControl;
		private SimpleButton m_buttonFilter;
		private FontDialog m_fontDialog;
		private SimpleButton m_buttonFont;
		private SimpleButton m_buttonSpellCheck;
		private SpellChecker m_spellChecker;
		private SharedDictionaryStorage m_spellDictionaries;
		private PopupContainerEdit m_popupContainerEdit;
		private PopupContainerControl m_popupContainerControl;
		private ContactPicker m_contactPicker;
		private SmileyControl m_smileyControl;
		private DropDownButton m_buttonSmiley;
		private BarManager m_barManager;
		public PopupControlContainer PopupHost;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private LabelControl m_labelCounter;
		private SimpleButton m_buttonAddressBook;
		private IMessageSenderView m_processor;
		private string m_currentAddressee;
		private string m_addressee;
		private string m_initialTabID;
		/// <summary>
		/// Signature length that UpdateMessageCounter adds to the typed length; it stays 0 when no
		/// signature is used.
		/// </summary>
		private int m_signatureLength;
		private bool m_signatureIsGSM7;
		/// <summary>
		/// True only while FillRUList is adding items, so the editor's own recent-item additions
		/// are cancelled at all other times.
		/// </summary>
		private bool m_doneBusyRUList;
		private bool m_filterOn;
		private bool m_splitSMS;
		private MenuItem m_menuItemSelectAll;
		/// <summary>
		/// Stays false until LoadHistory binds the grid, so earlier addressee changes don't switch
		/// the filter state.
		/// </summary>
		private bool m_historyLoaded;
		/// <summary>
		/// Last width seen by the resize handler, used to grow or shrink the recipient editor by
		/// the same amount the control changed.
		/// </summary>
		private int m_prevWidth;
		private System.Windows.Forms.Timer m_loadTimer = new System.Windows.Forms.Timer();

		public event EventHandler AddresseeChanged;

		public MessageComposer(string initialTabID, string addressee, bool filterOn)
		{
			m_filterOn = filterOn;
			m_initialTabID = initialTabID;
			m_addressee = addressee;

			MyInitializeComponent();
			m_prevWidth = Width;
		}

		//UserControl overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region IProcessorControl Members

		public UserControl ControlWindow {
			get { return this; }
		}

		public void SetProcessor(IProcessorDataChange proc)
		{
			// The cast uses as, so a processor that doesn't implement IMessageSenderView leaves
			// the field null and the next line throws.
			m_processor = proc as IMessageSenderView;

			m_processor.DataChange += new ProcessorDataChange(m_processor_DataChange);

			// The contact picker and the recipient editor both receive the processor before the
			// recent-recipient list is generated from the initial addressee.
			m_contactPicker.SetProcessor(m_processor);
			m_contactPicker.BindEditor(m_ACCControl);
			m_ACCControl.SetProcessor(m_processor);
			GenerateRUList(m_addressee);
		}

		public void SetFocus()
		{
			m_memoText.Focus();
		}

		public void Cleanup()
		{
			if (m_processor != null) {
				m_processor.DataChange -= new ProcessorDataChange(m_processor_DataChange);
				m_processor.RUListUpdated -= new System.EventHandler(OnRUListUpdated);
				m_processor.HistoryUpdated -= new System.EventHandler(OnHistoryDataChanged);
			}
		}

		private void m_processor_DataChange(PluginParameter p)
		{
		}

		#endregion

		public bool IsFilterOn()
		{
			return m_filterOn;
		}

		public string GetCurrentAddressee()
		{
			return m_currentAddressee;
		}

		public void InitFromProcessorSettings()
		{
			m_ACCControl.Properties.MaxItemCount = (int)m_processor.RUContactMax;
			m_ACCControl.Update();

			if (m_processor.MessageFont != null) {
				m_memoText.Font = m_processor.MessageFont;
			}
			m_memoText.Properties.Appearance.ForeColor = m_processor.MessageFontColor;
			// Zero lifts the memo's length limit; UpdateMessageCounter sets a real limit again
			// when splitting is off.
			m_memoText.Properties.MaxLength = 0;

			if (m_processor.UseSignature) {
				m_signatureLength = m_processor.Signature.Length;
				m_signatureIsGSM7 = StringUtils.IsGSM7String(m_processor.Signature);
			} else {
				m_signatureLength = 0;
				m_signatureIsGSM7 = true;
			}

			m_splitSMS = m_processor.SplitSMS;
			UpdateMessageCounter();
		}

		#region Event handlers

		private void InsertSmiley()
		{
			PopupHost.HidePopup();
			m_memoText.SelectedText = m_smileyControl.SelectedShortcut;
			m_memoText.Focus();
		}

		private void MessageComposer_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible && m_historyView.RowCount > 0) {
				ScrollToLastMessage();
			}
		}

		private void LoadHistory(object sender, EventArgs e)
		{
			// The timer is stopped, disposed and nulled on the first call, so history is bound
			// only once even if another tick arrives.
			if (m_loadTimer != null) {
				m_loadTimer.Stop();
				m_loadTimer.Dispose();
				m_loadTimer = null;
			}

			m_gridHistory.DataSource = m_processor.History;
			ContentColumn.BestFit();
			SetFilter(m_filterOn);
			ApplyHistoryFilter();
			ScrollToLastMessage();
			m_historyLoaded = true;
		}

		private void OnHistoryDataChanged(object sender, EventArgs e)
		{
			// The empty Begin/End pair makes the view refresh from the already bound history list.
			m_historyView.BeginDataUpdate();
			m_historyView.EndDataUpdate();

			// The event arguments must be ValueArgs<bool>; a false Param moves the view to the
			// last visible row.
			ValueArgs<bool> args = (ValueArgs<bool>)e;
			if (!args.Param) {
				m_historyView.MoveLastVisible();
			}
		}

		private void OnRUListUpdated(object sender, EventArgs e)
		{
			FillRUList();
		}

		private void MessageComposer_Resize(object sender, EventArgs e)
		{
			// Zero width and the minimized state are skipped so their sizes never reach
			// m_prevWidth; on restore the delta is measured from the last real width.
			if (Width == 0) {
				return;
			}

			Form form = FindForm();
			if (form != null && form.WindowState == FormWindowState.Minimized) {
				return;
			}

			m_ACCControl.Size = new Size(m_ACCControl.Width + (Width - m_prevWidth), m_ACCControl.Height);
			m_prevWidth = Width;
		}

		private void m_memoText_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) {
				SendMessage();
				// Suppressing the key stops Return from also inserting a line break into the text
				// that was just sent.
				e.SuppressKeyPress = true;
			}
		}

		private void m_memoText_TextChanged(object sender, EventArgs e)
		{
			UpdateMessageCounter();
		}

		private void m_ACCControl_AddingMRUItem(object sender, AddingMRUItemEventArgs e)
		{
			// Only items added by FillRUList are allowed into the recent list.
			if (!m_doneBusyRUList) {
				e.Cancel = true;
			}
		}

		private void m_ACCControl_EditValueChanged(object sender, EventArgs e)
		{
			UpdateCurrentAddressee();
			ApplyHistoryFilter();
			ScrollToLastMessage();
		}

		private void m_buttonAddressBook_Click(object sender, EventArgs e)
		{
			m_popupContainerEdit.ShowPopup();
		}

		private void m_buttonSend_Click(object sender, EventArgs e)
		{
			SendMessage();
		}

		private void m_buttonFilter_Click(object sender, EventArgs e)
		{
			// Without a real addressee there is nothing to filter by, so the button does nothing.
			if (HasAddressee()) {
				ToggleFilter();
				ApplyHistoryFilter();
				ScrollToLastMessage();
			}
		}

		private void m_buttonFont_Click(object sender, EventArgs e)
		{
			m_fontDialog.Font = m_memoText.Font;
			m_fontDialog.Color = m_memoText.Properties.Appearance.ForeColor;
			if (m_fontDialog.ShowDialog(this) != DialogResult.OK) {
				return;
			}

			m_memoText.Font = m_fontDialog.Font;
			m_memoText.Properties.Appearance.ForeColor = m_fontDialog.Color;
			m_memoText.Update();
			m_memoText.Focus();

			// The chosen font and colour are also stored on the processor.
			m_processor.MessageFont = m_memoText.Font;
			m_processor.MessageFontColor = m_fontDialog.Color;
		}

		private void CompactText_Click(object sender, EventArgs e)
		{
			string text = m_memoText.Text;
			text = text.Replace(Environment.NewLine, StringHelper.DecodeBase64String("IAA="));
			// Tabs become spaces, then the loop keeps a space only if it isn't the last character
			// and the next character isn't a space, so runs collapse to one and a trailing space
			// is dropped: "a   b " becomes "a b".
			text = text.Replace('\t', ' ');

			StringBuilder builder = new StringBuilder();
			for (int i = 0; i < text.Length; i++) {
				char aChar = text[i];
				if (aChar != ' ' || (i != text.Length - 1 && text[i + 1] != ' ')) {
					builder.Append(aChar);
				}
			}

			m_memoText.Text = builder.ToString();
			m_memoText.Focus();
		}

		private void m_buttonSpellCheck_Click(object sender, EventArgs e)
		{
			// Dictionaries load on the first check and are reused afterwards.
			LoadSpellDictionaries(null);

			m_spellChecker.SpellingFormType = SpellingFormType.Word;
			if (m_spellChecker.CanCheck(m_memoText)) {
				m_spellChecker.Check(m_memoText);
			}
			m_memoText.Focus();
		}

		private void m_historyContextMenu_Popup(object sender, EventArgs e)
		{
			bool hasSelection = m_historyView.SelectedRowsCount > 0;

			foreach (MenuItem item in m_gridHistory.ContextMenu.MenuItems) {
				item.Enabled = hasSelection;
			}

			// Select All stays enabled only while some rows are unselected; if it is one of the
			// items above, this later assignment takes precedence.
			m_menuItemSelectAll.Enabled = m_historyView.SelectedRowsCount != m_historyView.RowCount;
		}

		private void m_menuItemCopy_Click(object sender, EventArgs e)
		{
			int[] selectedRows = m_historyView.GetSelectedRows();
			if (selectedRows == null || selectedRows.Length <= 0) {
				return;
			}

			string text = string.Empty;
			foreach (int rowHandle in selectedRows) {
				MessageRecord record = m_historyView.GetRow(rowHandle) as MessageRecord;
				if (record == null) {
					continue;
				}

				// A decoded separator is added twice between records, but not before the first
				// one.
				if (text.Length != 0) {
					text = text + StringHelper.DecodeBase64String("DQAKAA==");
					text += StringHelper.DecodeBase64String("DQAKAA==");
				}

				text = text + string.Format(StringHelper.DecodeBase64String("UwBlAG4AdAAgAHQAbwAgAHsAMAB9ACAAbwBuACAAewAxAH0AOgA="), record.Addressees, record.DateTime);
				text += StringHelper.DecodeBase64String("DQAKAA==");
				text = text + string.Format(StringHelper.DecodeBase64String("ewAwAH0A"), record.Message);
			}

			// With false the clipboard data isn't kept after the application exits.
			Clipboard.SetDataObject(text, false);
		}

		private void m_menuItemResend_Click(object sender, EventArgs e)
		{
			int[] selectedRows = m_historyView.GetSelectedRows();
			if (selectedRows == null || selectedRows.Length <= 0) {
				return;
			}

			KnownAddresses knownAddresses = new KnownAddresses();
			UnknownAddresses unknownAddresses = new UnknownAddresses();

			foreach (int rowHandle in selectedRows) {
				MessageRecord record = m_historyView.GetRow(rowHandle) as MessageRecord;
				if (record == null) {
					continue;
				}

				// The address collections are reused for each record and cleared after sending, so
				// one record's recipients never carry into the next.
				m_processor.AddressBook.GetValidatedAddresseeListFromText(record.Addressees, knownAddresses, unknownAddresses);
				// Unlike SendMessage, the source record is passed as the last argument instead of
				// null.
				m_processor.ProcessMessage(false, record.Message, knownAddresses.Values, unknownAddresses, record);
				knownAddresses.Clear();
				unknownAddresses.Clear();
			}
		}

		private void m_menuItemSelectAll_Click(object sender, EventArgs e)
		{
			m_historyView.SelectAll();
		}

		#endregion

		#region Methods, subs and functions

		void SendMessage()
		{
			// Rebuilding first makes the known and unknown address lists match the editor's
			// current text.
			m_ACCControl.RebuildAddresses(true);

			if (m_processor.ProcessMessage(false, m_memoText.Text, m_ACCControl.GetKnownAddressees(), m_ACCControl.GetUnknownAddresses(), null)) {
				m_memoText.Focus();
				m_memoText.Text = string.Empty;
				m_labelCounter.Text = string.Empty;
				// On success the text and counter are cleared and the recipient text is recorded
				// as a recent contact.
				m_processor.AddRUContact(m_ACCControl.Text);
				return;
			}

			// On failure focus goes to the empty memo, or else to the recipient editor.
			if (m_memoText.Text.Length == 0) {
				m_memoText.SelectAll();
				m_memoText.Focus();
				return;
			}

			m_ACCControl.SelectAll();
			m_ACCControl.Focus();
		}

		void UpdateCurrentAddressee()
		{
			// This only acts when the text changed; with no real addressee it falls back to the
			// initial tab ID and turns the filter off.
			if (m_currentAddressee != m_ACCControl.Text) {
				if (HasAddressee()) {
					m_currentAddressee = m_ACCControl.Text;
					if (m_historyLoaded) {
						SetFilter(true);
					}
				} else {
					m_currentAddressee = m_initialTabID;
					if (m_historyLoaded) {
						SetFilter(false);
					}
				}

				if (AddresseeChanged != null) {
					AddresseeChanged(this, new ValueArgs<string>(m_currentAddressee));
				}
			}
		}

		void ApplyHistoryFilter()
		{
			// The filter is cleared first, so when filtering is off or there is no addressee the
			// grid shows every record.
			m_columnAddressees.FilterInfo = new ColumnFilterInfo(ColumnFilterType.None, null, null);
			if (m_filterOn && HasAddressee()) {
				m_columnAddressees.FilterInfo = new ColumnFilterInfo(BuildAddresseeFilter());
			}
		}

		CriteriaOperator BuildAddresseeFilter()
		{
			StringBuilder filter = new StringBuilder();
			AddressBook addressBook = m_processor.AddressBook;

			// Each raw address becomes one match term, joined by a decoded separator; single
			// quotes are doubled so an address can't end the criteria string literal.
			foreach (string address in addressBook.GetRawAddresseeListFromText(m_ACCControl.Text)) {
				if (filter.Length != 0) {
					filter.Append(StringHelper.DecodeBase64String("IABPAFIAIAA="));
				}
				filter.AppendFormat(StringHelper.DecodeBase64String("WwBBAGQAZAByAGUAcwBzAGUAZQBzAF0AIABMAEkASwBFACAAJwAlAHsAMAB9ACUAJwA="), address.Replace("'", "''"));
			}

			return CriteriaOperator.Parse(filter.ToString(), null);
		}

		void ToggleFilter()
		{
			SetFilter(!m_filterOn);
		}

		void SetFilter(bool filterOn)
		{
			if (filterOn) {
				m_buttonFilter.Image = MessageSender.Properties.Resources.FilterOn;
			} else {
				m_buttonFilter.Image = MessageSender.Properties.Resources.FilterOff;
			}
			m_filterOn = filterOn;
		}

		bool HasAddressee()
		{
			if (m_ACCControl.Text.Length == 0) {
				return false;
			}
			// Text drawn in LightGray counts as no addressee even when the editor isn't empty.
			return m_ACCControl.ForeColor != Color.LightGray;
		}

		void ScrollToLastMessage()
		{
			// The last row is focused and placed at the top, then the top row moves up one step at
			// a time while that row stays visible. Moving back one places it at the bottom of a
			// full view: with 50 rows and 10 on screen, the top goes from 49 down to 39, where row
			// 49 drops out of view, and ends at 40.
			m_historyView.MoveLastVisible();
			m_historyView.TopRowIndex = m_historyView.FocusedRowHandle;
			if (m_historyView.TopRowIndex <= 1) {
				return;
			}

			while (m_historyView.IsRowVisible(m_historyView.FocusedRowHandle) == RowVisibleState.Visible) {
				int topRow = m_historyView.TopRowIndex;
				m_historyView.TopRowIndex = topRow - 1;
				// Reaching the first row ends the loop even if the focused row is still visible.
				if (topRow == 0) {
					break;
				}
			}

			m_historyView.TopRowIndex += 1;
		}

		void FillRUList()
		{
			// clear old items, in case they're still there from a previous update
			m_ACCControl.Properties.Items.Clear();

			m_doneBusyRUList = true;

			foreach (string aContact in m_processor.RUContacts) {
				m_ACCControl.Properties.Items.Add(aContact);
			}
			m_doneBusyRUList = false;
		}

		void LoadSpellDictionaries(object state)
		{
			// The lock on this control makes concurrent callers load the dictionary only once,
			// because the count is checked inside it.
			Monitor.Enter(this);

			try {
				// check if already loaded
				if (m_spellDictionaries.Dictionaries.Count == 0) {
					m_spellChecker.Culture = new CultureInfo(StringHelper.DecodeBase64String("RQBuAC0AdQBzAA=="));

					SpellCheckerISpellDictionary aDictionary = new SpellCheckerISpellDictionary("", "", m_spellChecker.Culture);
					aDictionary.AlphabetPath = StringHelper.DecodeBase64String("RQBuAGcAbABpAHMAaABBAGwAcABoAGEAYgBlAHQALgB0AHgAdAA=");
					aDictionary.Load();
					m_spellDictionaries.Dictionaries.Add(aDictionary);
				}
			} finally {
				Monitor.Exit(this);
			}
		}

		void UpdateMessageCounter()
		{
			int length = m_memoText.Text.Length;
			// An empty memo shows no counter, even when a signature is set.
			if (length == 0) {
				m_labelCounter.Text = string.Empty;
				return;
			}
			length += m_signatureLength;

			int maxLength;
			// A non-GSM7 signature forces the non-GSM7 maximum whatever the text is; otherwise the
			// typed text decides.
			if (m_signatureIsGSM7) {
				maxLength = m_processor.GetMaxSMSLength(StringUtils.IsGSM7String(m_memoText.Text));
			} else {
				maxLength = m_processor.GetMaxSMSLength(m_signatureIsGSM7);
			}

			// Without splitting, the memo is capped at one message minus the signature, and a
			// longer total shows the over-limit text.
			if (!m_splitSMS) {
				m_memoText.Properties.MaxLength = maxLength - m_signatureLength;
				if (length > maxLength) {
					m_labelCounter.Text = StringHelper.DecodeBase64String("TQBzAGcAIABvAHYAZQByACAAbABpAG0AaQB0AA==");
					return;
				}
			}

			// With 100 typed characters, a 20-character signature and a maximum of 160, the total
			// is 120, so this gives 1 message with 160 − 120 = 40 characters left.
			int messageCount = (int)Math.Ceiling((decimal)((double)length / maxLength));
			m_labelCounter.Text = string.Format(StringHelper.DecodeBase64String("ewAwAH0AIABtAHMAZwAgADoAIAB7ADEAfQA="), messageCount, messageCount * maxLength - length);
		}

		#endregion
	}
}
