using System.Collections.Generic;

using DevExpress.XtraEditors;

using SharedTypes;
using PhoneSupport;

using MessageSenderUI;


namespace Recipients
{
	/// <summary>
	/// The recipient text field
	/// </summary>
	internal class RecipientEditor : DevExpress.XtraEditors.MRUEdit, IProcessorControl
	{
		private IMessageSenderView _procCtrl;
		private bool _required = false;
		private KnownAddresses _knownAddrs = new KnownAddresses();
		private UnknownAddresses _unknownAddrs = new UnknownAddresses();

		#region IProcessorControl Members

		/// <summary>
		/// returns a reference to this control.
		/// </summary>
		public System.Windows.Forms.UserControl ControlWindow
		{
			// doesn't make a control, so...
			get { return null; }
		}

		/// <summary>
		/// Sets the specified processor.
		/// </summary>
		/// <param name="processor">The processor.</param>
		public void SetProcessor(IProcessorDataChange processor)
		{
			_procCtrl = processor as IMessageSenderView;
			_procCtrl.DataChange += new ProcessorDataChange(this.DataReceived);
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
			if (_procCtrl != null)
				_procCtrl.DataChange -= this.DataReceived;
		}

		/// <summary>
		/// Handle change notifications 
		/// </summary>
		/// <param name="param">
		/// Reference to the pass-through parameter handed in on AddParameter.
		/// or null, if no parameter has been supplied to AddParameter.
		/// </param>
		private void DataReceived(PluginParameter param)
		{
		}

		#endregion

		#region Other Public Functions

		/// <summary>
		/// Show the gray placeholder text.
		/// </summary>
		public void ShowPlaceholder()
		{
			ForeColor = System.Drawing.Color.LightGray;
			Text = MessageSender.Properties.Resources.GetRecipientPlaceholder();
			_required = true;
		}

		/// <summary>
		/// Remove the placeholder text.
		/// </summary>
		public void HidePlaceholder()
		{
			if (!_required) return;

			ForeColor = System.Windows.Forms.Control.DefaultForeColor;
			Text = string.Empty;
			_required = false;
		}

		/// <summary>
		/// Add recipient to list of known addresses.
		/// </summary>
		/// <param name="addr">An addressee reference.</param>
		public void AddKnownAddressee(Addressee addr)
		{
			_knownAddrs.Add(addr.GUID, addr);
			ShowRecipients();
		}

		/// <summary>
		/// Remove a recipient from the list of known addresses.
		/// </summary>
		/// <param name="addr">An addressee reference.</param>
		public void RemoveKnownAddressee(Addressee addr)
		{
			_knownAddrs.Remove(addr.GUID);
			ShowRecipients();
		}

		/// <summary>
		/// List of known addresses.
		/// </summary>
		public System.Collections.Generic.ICollection<Addressee> GetKnownAddressees()
		{
			return _knownAddrs.Values;
		}

		/// <summary>
		/// List of unknown addresses.
		/// </summary>
		public System.Collections.Generic.ICollection<string> GetUnknownAddresses()
		{
			return _unknownAddrs;
		}

		/// <summary>
		/// Clear the lists of recipients and
		/// parse the text contents into addressees.
		/// </summary>
		/// <param name="addKnown">true, to show the parsed recipients in the text</param>
		public void RebuildAddresses(bool addKnown)
		{
			_knownAddrs.Clear();
			_unknownAddrs.Clear();
			if (_required)
			{
				HidePlaceholder();
				return;
			}

			//parse Text and create list of known addresses
			_procCtrl.AddressBook.GetValidatedAddresseeListFromText(this.Text, _knownAddrs, _unknownAddrs);
			if (addKnown == false) return;

			ShowRecipients();
		}
		#endregion


		/// <summary>
		/// Show recipients.
		/// </summary>
		private void ShowRecipients()
		{
			string recipients = string.Empty;

			foreach (Addressee item in _knownAddrs.Values)
			{
				if (recipients.Length != 0) // no separator before the first name
					recipients += StringHelper.DecodeBase64String("OwA=");
				recipients += item.FullName;
			}
			foreach (string item in _unknownAddrs)
			{
				if (recipients.Length != 0)
					recipients += StringHelper.DecodeBase64String("OwA=");
				recipients += item;
			}
			Text = recipients;
		}

		// Gets first addressee with FullName equal to fullName.
		private Addressee GetFullAddressee(string fullName)
		{
			foreach (Addressee item in _procCtrl.AddressBook)
			{
				if (string.Compare(item.FullName, fullName, true) == 0)
					return item;
			}
			return null;
		}
	}
}
