/*
 * A tab control that holds the chat and note pages and acts on the processor's notices.
 * SetProcessor must run first: it keeps the IMessageSenderView and subscribes
 * OnProcessorDataChange. That handler moves to the UI thread and dispatches by parameter name to
 * restore threads, open pages, show a received message, close a page or refresh settings. A page
 * that gets a message while it is not selected flashes until it is selected. When the handle is
 * destroyed, the open thread pages are written back to view.OpenThreads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraTab;

using SharedTypes;

using MessageSender;
using MessageSender.Properties;

using App.Messaging;
using MessageSenderUI;
using ProcessorSettings;

namespace MessagingUi
{
	internal partial class ChatTabsControl : DevExpress.XtraEditors.XtraUserControl, SharedTypes.IProcessorControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer	components = null;
	
		private	XtraTabControl	tabControl;

		private	IMessageSenderView view;

		private	Int32				threadCounter;
		/// <summary>
		/// Pages whose title contains this text are left out of the threads saved in
		/// OnHandleDestroyed.
		/// </summary>
		private	String				threadTitlePrefix;

		private List<DevExpress.XtraTab.XtraTabPage> flashingPages = new List<DevExpress.XtraTab.XtraTabPage>();
		private	Timer				flashTimer;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}	
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		///
		private void InitializeComponent()
		{
			this.tabControl = new XtraTabControl();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.SuspendLayout();
			this.tabControl.AppearancePage.HeaderActive.Font = new System.Drawing.Font(StringHelper.DecodeBase64String("AAB0AGEAaABvAG0AYQA="), 8.25F, System.Drawing.FontStyle.Bold);
			this.tabControl.AppearancePage.HeaderActive.Options.UseFont = true;
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.HeaderButtons = DevExpress.XtraTab.TabButtons.Close | DevExpress.XtraTab.TabButtons.Default;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = StringHelper.DecodeBase64String("AABYAHQAcgBhAFQAYQBiAEMAbwBuAHQAcgBvAGwAMQA=");
			this.tabControl.Size = new System.Drawing.Size(398, 289);
			this.tabControl.SelectedPageChanged += new TabPageChangedEventHandler(this.OnTabPageChanged);
			this.tabControl.CloseButtonClick += new System.EventHandler(this.OnCloseButtonClick);
			this.tabControl.TabIndex = 10;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl);
			this.Name = StringHelper.DecodeBase64String("VABlAHgAdABNAGUAcwBzAGEAZwBlAHIAQwBvAG4AdAByAG8AbAA=");
			this.Size = new System.Drawing.Size(398, 289);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.ResumeLayout(false);
		}
	
		/// <summary>
		/// Selecting a flashing page ends its flashing and restores its normal icon. The timer
		/// stops once no page is left flashing.
		/// </summary>
		protected void OnTabPageChanged(Object sender, TabPageChangedEventArgs e)
		{
			SetFocus();
			view.OnActiveTabChange(e.Page.Text);
			if(this.flashingPages.Remove(e.Page))
			{
				e.Page.Image = Resources.ChatIcon;
				if (flashingPages.Count == 0 && flashTimer.Enabled)
				{
					flashTimer.Stop();
				}
			}
		}
		/// <summary>
		/// Tag must already hold a bool, because the unboxing casts need one. Each tick shows the
		/// flash icon when Tag is true, then flips it.
		/// </summary>
		protected void OnFlashTimerTick(Object sender, System.EventArgs e)
		{
			foreach(XtraTabPage page in this.flashingPages)
			{
				page.Image = (bool) this.flashTimer.Tag ? Resources.ChatIconFlash : Resources.ChatIcon;
			}
			this.flashTimer.Tag = !(bool) this.flashTimer.Tag;
		}

		/// <summary>
		/// This runs before base.OnHandleDestroyed, while the pages still exist. Each
		/// MessageComposer page saves its addressee, its filter state and whether it is selected.
		/// </summary>
		protected override void OnHandleDestroyed(System.EventArgs e)
		{
			List<XmlChatDescriptor> openThreads = new List<XmlChatDescriptor>();
			
			foreach (XtraTabPage page in tabControl.TabPages)
			{
				MessageComposer pageControl = page.Controls[0] as MessageComposer;

				if (pageControl == null || page.Text.Contains(this.threadTitlePrefix)) continue;
				
				openThreads.Add(new XmlChatDescriptor(pageControl.GetCurrentAddressee(), pageControl.IsFilterOn(), (tabControl.SelectedTabPage == page)));
			}

			view.OpenThreads	= openThreads;
			
			base.OnHandleDestroyed(e);
		}

		///
		public UserControl ControlWindow
		{
			get{ return this; }
		}

		///
		public void SetProcessor(SharedTypes.IProcessorDataChange parent)
		{
			// parent must implement IMessageSenderView, since the next line subscribes through
			// view.
			view = parent as IMessageSenderView;
			view.DataChange += new SharedTypes.ProcessorDataChange(this.OnProcessorDataChange);
		}

		///
		public void SetFocus()
		{
			DevExpress.XtraTab.XtraTabPage page = tabControl.SelectedTabPage;

			if (page != null)
			{
				SharedTypes.IProcessorControl chat = page.Controls[0] as SharedTypes.IProcessorControl;
 
				if (chat != null)
				{
					chat.SetFocus();
				}
			}
		}
	
		///
		public void Cleanup()
		{
			if (view != null)
			{
				// A new delegate for the same method and target compares equal, so this removes
				// the handler added in SetProcessor.
				view.DataChange -= new SharedTypes.ProcessorDataChange(this.OnProcessorDataChange);
			}
		}

		private void OnProcessorDataChange(SharedTypes.PluginParameter param)
		{
			// BeginInvoke queues this same handler on the UI thread and returns at once.
			if (InvokeRequired)
			{
				BeginInvoke(new SharedTypes.ProcessorDataChange(this.OnProcessorDataChange), param);
			}
			else
			{
				String name = param.Name;

				// This is the same encoded name as SmsProcessor.DefaultName, whose value is a
				// bool.
				if (name == StringHelper.DecodeBase64String("RABlAGYAYQB1AGwAdAA="))
				{
					this.RestoreOpenThreads(param);
				}
				else if (name == Const.NewThreadCommand)
				{
					this.CreateChatPage(String.Empty, false, true, false);
				}
				else if (name == Const.NewNoteCommand)
				{
					this.CreateNotePage();
				}
				else if (name == Const.RUContacts)
				{
					this.ShowContactsPage(true);
				}
				else if (name == StringHelper.DecodeBase64String("UgBlAGMAZQBpAHYAZQBkAE0AcwBnAA=="))
				{
					// This is the same encoded name as SmsProcessor.ReceivedName; the value is the
					// sender's Addressee.
					this.OnMessageReceived(param);
				}
				else if (name == Const.SentNoteCmd)
				{
					this.CloseSelectedPage(param);
				}
				else if (name == StringHelper.DecodeBase64String("UgBlAGYAcgBlAHMAaABTAGUAdAB0AGkAbgBnAHMA"))
				{
					// This is the same encoded name as SmsProcessor.RefreshName; the value is the
					// changed setting's name or CloseCommand.
					this.RefreshOptionalControls(param.Value.ToString());
				}
			}
		}

		/// <summary>
		/// A true value shows the contacts page and makes no restored thread active. Saved threads
		/// are re-created only when RememberThread is on. Otherwise a false value opens one empty
		/// selected chat, and a true value leaves only the contacts page.
		/// </summary>
		private void RestoreOpenThreads(SharedTypes.PluginParameter param)
		{
			if ((bool) param.Value)
			{
				this.ShowContactsPage(true);
			}

			if (view.RememberThread && view.OpenThreads.Count > 0)
			{
				foreach (XmlChatDescriptor xml in this.view.OpenThreads)
				{
					this.CreateChatPage(xml.Addressee, xml.FilterOn, !(bool)param.Value && xml.Active, false);
				}
			}
			else if (!(bool) param.Value)
			{
				this.CreateChatPage(String.Empty, false, true, false);
			}
		}

		/// <summary>
		/// Pages are checked in tab order, skipping pages that are not composers. The first
		/// unfiltered composer ends the search. A filtered page whose addressees include the
		/// digits-only number flashes unless it is selected. Only when no page stops the search
		/// does a new filtered, unselected, flashing page open, titled with the full name or the
		/// number.
		/// </summary>
		private void OnMessageReceived(SharedTypes.PluginParameter param)
		{
			PhoneSupport.Addressee addressee = param.Value as PhoneSupport.Addressee;
			
			if (addressee == null) return;
			
			
			String				phone = SharedTypes.StringUtils.RemoveAllNonDigits(addressee.CellNumber);
			List<String>		messagePhoneList;

			foreach (DevExpress.XtraTab.XtraTabPage page in this.tabControl.TabPages)
			{
				MessageComposer chat = page.Controls[0] as MessageComposer;

				if (chat == null)  continue;

				if (chat.IsFilterOn())
				{
					messagePhoneList = this.view.AddressBook.GetAddresseePhoneListFromText(chat.GetCurrentAddressee());
					
					if (messagePhoneList.Contains(phone))
					{
						if (tabControl.SelectedTabPage != page && !flashingPages.Contains(page))
						{
							flashingPages.Add(page);
	
							if (!flashTimer.Enabled)
							{
								flashTimer.Start();
							}
						}
						return;
					}
				}
				else
				{
					return;
				}
			}
			String fullName = (addressee.FullName.Length == 0) ? phone : addressee.FullName;
			
			XtraTabPage newTab = CreateChatPage(fullName, true, false, true);

			flashingPages.Add(newTab);

			if (!flashTimer.Enabled)
			{
				flashTimer.Start();
			}			
		}

		/// <summary>
		/// The last page never closes. Selection first moves to a neighbour: index 0 moves to 1,
		/// any other index moves one to the left. With three pages and the third selected, the
		/// second becomes selected and the third is removed by the captured index.
		/// </summary>
		private void CloseSelectedPage(SharedTypes.PluginParameter param)
		{
			int selectedTabPageIndex = tabControl.SelectedTabPageIndex;

			if(tabControl.TabPages.Count > 1)
			{
				if(selectedTabPageIndex == 0) tabControl.SelectedTabPageIndex = selectedTabPageIndex + 1; 
				else tabControl.SelectedTabPageIndex = selectedTabPageIndex - 1; 
			}
			else return;
			
			XtraTabPage page = tabControl.TabPages[selectedTabPageIndex];

			SharedTypes.IProcessorControl pageControl = page.Controls[0] as SharedTypes.IProcessorControl;
			pageControl.Cleanup();

			XtraTabPage controlToClose = tabControl.TabPages[selectedTabPageIndex];
			tabControl.TabPages.Remove(controlToClose);
			controlToClose.Dispose();

			// The count goes down for every closed page, whatever the page holds.
			this.view.ThreadCount	= this.view.ThreadCount - 1;
		}

		private void OnCloseButtonClick(Object sender, System.EventArgs e)
		{
			this.CloseSelectedPage(null);
		}

		private void OnChatTitleChanged(Object sender, System.EventArgs e)
		{
			SharedTypes.ValueArgs<String> text = e as SharedTypes.ValueArgs<String>;
				
			// The selected page is renamed, with the title cut to 15 characters by
			// GetShortenedTitle.
			tabControl.SelectedTabPage.Text = SharedTypes.StringUtils.GetShortenedTitle(text.Param, 15);
			view.OTabTitleChange(tabControl.SelectedTabPage.Text);
		}

		private void RefreshOptionalControls(String parameterName)
		{
			// The three encoded names equal SmsProcessor's RUContactMaxKey, SplitSmsKey and
			// UseSignatureKey. For each page whose first control implements ISettingsInitializer,
			// that control then re-reads the settings.
			if (parameterName == StringHelper.DecodeBase64String("UgBVAEMAbwBuAHQAYQBjAHQATQBhAHgA")
				|| parameterName == StringHelper.DecodeBase64String("UwBwAGwAaQB0AFMATQBTAA==")
				|| parameterName == Const.CloseCommand
				|| parameterName == PhoneMessaging.SmsProcessor.SignatureKey
				|| parameterName == StringHelper.DecodeBase64String("VQBzAGUAUwBpAGcAbgBhAHQAdQByAGUA"))
			{
				// refresh all optional controls

				foreach (DevExpress.XtraTab.XtraTabPage page in this.tabControl.TabPages)
				{
					ISettingsInitializer optionalControl = page.Controls[0] as ISettingsInitializer;

					if (optionalControl != null)
					{
						optionalControl.InitFromProcessorSettings();
					}
				}
			}
		}

		private	String  GetNextThreadTitle()
		{
			// threadCounter is raised before formatting, so the first title gets 1, and closing a
			// page never lowers it.
			return String.Format(StringHelper.DecodeBase64String("ewAwAH0AIAB7ADEAfQA="), this.threadTitlePrefix, (threadCounter += 1));
		}
	}
}
