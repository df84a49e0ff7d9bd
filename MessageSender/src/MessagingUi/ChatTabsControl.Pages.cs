using System;
using System.Windows.Forms;

using DevExpress.XtraTab;

using MessageSender.Properties;

using App.Messaging;
using AddressBookView;
using NoteEditor;
using Recipients;

namespace MessagingUi
{
	internal partial class ChatTabsControl
	{
		private const String ContactsTitle = "Contacts";
		private const String NoteTitle = "Note";

		public ChatTabsControl()
		{
			InitializeComponent();

			this.components = new System.ComponentModel.Container();
			this.threadTitlePrefix = "New thread";

			this.flashTimer = new Timer(this.components);
			this.flashTimer.Interval = 500;
			this.flashTimer.Tag = false;
			this.flashTimer.Tick += new System.EventHandler(this.OnFlashTimerTick);
		}

		/// <summary>
		/// Opens a chat with the addressee, or a new unnamed thread when there is none.
		/// </summary>
		private XtraTabPage CreateChatPage(String addressee, bool filterOn, bool select, bool incoming)
		{
			String title = (addressee.Length == 0) ? this.GetNextThreadTitle() : addressee;

			MessageComposer chat = new MessageComposer(title, addressee, filterOn);
			chat.SetProcessor(this.view);
			// after SetProcessor: the composer's first title change must not rename the selected page
			chat.AddresseeChanged += new System.EventHandler(this.OnChatTitleChanged);

			return this.AddPage(title, chat, select);
		}

		/// <summary>
		/// Shows the page of the phone book's contacts, opening it the first time.
		/// </summary>
		private void ShowContactsPage(bool select)
		{
			foreach (XtraTabPage page in this.tabControl.TabPages)
			{
				if (page.Controls[0] is ContactPicker)
				{
					if (select) this.tabControl.SelectedTabPage = page;
					return;
				}
			}

			// the picker needs a recipient box: it lists the ticked contacts
			RecipientEditor recipients = new RecipientEditor();
			recipients.Dock = DockStyle.Top;
			recipients.SetProcessor(this.view);
			recipients.Disposed += delegate { recipients.Cleanup(); };

			ContactPicker picker = new ContactPicker();
			picker.SetProcessor(this.view);
			picker.BindEditor(recipients);

			this.AddPage(ContactsTitle, picker, select).Controls.Add(recipients);
		}

		private void CreateNotePage()
		{
			NoteEditorControl note = new NoteEditorControl(NoteTitle);
			note.SetProcessor(this.view);
			note.ContentChanged += new System.EventHandler(this.OnChatTitleChanged);
			// once its page is gone, the note's last text change must not rename the selected page
			note.Disposed += delegate { note.ContentChanged -= new System.EventHandler(this.OnChatTitleChanged); };

			this.AddPage(NoteTitle, note, true);
		}

		/// <summary>
		/// Adds a page showing the control; every page counts as a thread (CloseSelectedPage counts it off).
		/// </summary>
		private XtraTabPage AddPage(String title, Control content, bool select)
		{
			XtraTabPage page = new XtraTabPage();
			page.Text = SharedTypes.StringUtils.GetShortenedTitle(title, 15);
			page.Image = Resources.ChatIcon;
			content.Dock = DockStyle.Fill;
			page.Controls.Add(content);

			this.tabControl.TabPages.Add(page);
			this.view.ThreadCount = this.view.ThreadCount + 1;

			if (select)
			{
				this.tabControl.SelectedTabPage = page;
			}
			return page;
		}
	}
}
