using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

using NLog;
using DevExpress.XtraEditors;

using SharedTypes;

using MessageSender;


namespace HistoryStorage
{
	internal class ConfigStore : BaseConfig<XmlConfigParamRoot>
	{
		private static Logger logger = LogManager.GetCurrentClassLogger();

		private MessageHistory messageHistory = null;
		// Set when the stored history could not be decrypted: it is then left as it is on disk.
		private bool isHistoryUndecrypted = false;

		private List<string> recentContacts = new List<string>();
		private List<XmlChatDescriptor> openThreads = new List<XmlChatDescriptor>();
		private XmlFont messageFont = new XmlFont();


		public ConfigStore()
		{
			// Hook up the parameters here
			Params.AddParam(StringHelper.DecodeBase64String("UgBVAEMAbwBuAHQAYQBjAHQAcwA="), recentContacts);
			Params.AddParam(Constants.c_OpenThreadsParam, this.openThreads);
			Params.AddParam(StringHelper.DecodeBase64String("TQBlAHMAcwBhAGcAZQBGAG8AbgB0AA=="), this.messageFont);
		}

		#region BaseConfig Members

		/// <summary>
		/// This method gets called when it is time for the signin to manager to
		/// serialize its cached config out to a new file.
		/// </summary>
		public override bool Serialize(string cacheConfPathname)
		{
			if (false == base.Serialize(cacheConfPathname))
				return false;

			if (this.isHistoryUndecrypted)
				return true;

			string historyFileName = GetHistoryFilePath(cacheConfPathname);
			string encryptedHistoryFileName = historyFileName + StringHelper.DecodeBase64String("LgBwAHIAbwB0AGUAYwB0AGUAZAA=");

			if (false == this.messageHistory.Serialize(historyFileName))
				return false;

			string password;

			if (this.IsEncryptionEnabled(out password))
			{
				try
				{
					logger.Info(StringHelper.DecodeBase64String("UwB0AGEAcgB0ACAAZQBuAGMAdAB5AHAAdABpAG4AZwAgAG0AZQBzAHMAYQBnAGUAIABoAGkAcwB0AG8AcgB5AA=="));

					CryptoHelp.EncryptFile(historyFileName, encryptedHistoryFileName, password, null);
					File.Delete(historyFileName);

					logger.Info(StringHelper.DecodeBase64String("TQBlAHMAcwBhAGcAZQAgAGgAaQBzAHQAbwByAHkAIABoAGEAcwAgAGIAZQBlAG4AIABlAG4AYwByAHkAcAB0AGUAZAA="));

					return true;
				}
				catch(CryptoHelpException eh)
				{
					logger.Error(@"", eh.Message);
					return false;
				}
				catch(Exception e)
				{
					logger.Error(StringHelper.DecodeBase64String("VQBuAGsAbgBvAHcAbgAgAGUAeABjAGUAcAB0AGkAbwBuACAAZAB1AHIAaQBuAGcAIABtAGUAcwBzAGEAZwBlACAAZQBuAGMAcgB5AHAAdABpAG8AbgA6ACAAewAwAH0A"), e.Message);
					return false;
				}
			}
			else
			{
				if (File.Exists(encryptedHistoryFileName))
					File.Delete(encryptedHistoryFileName);

				return true;
			}
		}

		/// <summary>
		/// This method gets called when it is time for the signin to manager to
		/// deserialize the config file it wrote out before.  It should initialize
		/// itself based on the contents of this file.
		/// </summary>
		public override bool Deserialize(string cacheConfPathname)
		{
			string historyFilePath = this.GetHistoryFilePath(cacheConfPathname);
			string encryptedHistoryFileName = historyFilePath + StringHelper.DecodeBase64String("LgBwAHIAbwB0AGUAYwB0AGUAZAA=");

			string password;

			bool isEncryptionEnabled = this.IsEncryptionEnabled(out password);
			
			if (isEncryptionEnabled)
			{
				if (File.Exists(encryptedHistoryFileName))
				{
					try
					{
						logger.Info(StringHelper.DecodeBase64String("UwB0AGEAcgB0ACAAZABlAGMAcgB5AHAAdABpAG4AZwAgAG0AZQBzAHMAYQBnAGUAIABoAGkAcwB0AG8AcgB5AA=="));

						CryptoHelp.DecryptFile(encryptedHistoryFileName, historyFilePath, password, null);

						logger.Info(StringHelper.DecodeBase64String("TQBlAHMAcwBhAGcAZQAgAGgAaQBzAHQAbwByAHkAIABoAGEAcwAgAGIAZQBlAG4AIABkAGUAYwByAHkAcAB0AGUAZAA="));
					}
					catch(CryptoHelpException eh)
					{
						logger.Error(@"", eh.Message);
						this.isHistoryUndecrypted = true;
					}
					catch(Exception e)
					{
						logger.Error(StringHelper.DecodeBase64String("VQBuAGsAbgBvAHcAbgAgAGUAeABjAGUAcAB0AGkAbwBuACAAZAB1AHIAaQBuAGcAIABtAGUAcwBzAGEAZwBlACAAZABlAGMAcgB5AHAAdABpAG8AbgA6ACAAewAwAH0A"), e.Message);
						this.isHistoryUndecrypted = true;
					}
				}
				else
				{
					logger.Info(@"");
				}
			}

			this.messageHistory = MessageHistory.Deserialize(historyFilePath);

			if (this.messageHistory == null)
				this.messageHistory = new MessageHistory();

			// Remove decrypted version of Message History file
			if ((isEncryptionEnabled == true) && (File.Exists(historyFilePath)))
				File.Delete(historyFilePath);

			return base.Deserialize(cacheConfPathname);
		}

		#endregion

		public MessageHistory GetHistory()
		{
			return this.messageHistory;
		}

		public List<string> GetContactNames()
		{
			return this.recentContacts;
		}

		public List<XmlChatDescriptor> GetChatDescriptors()
		{
			return this.openThreads;
		}

		/// <summary>
		/// Gets the path of the history file, which lies in the folder of the cache file.
		/// </summary>
		/// <param name="cacheConfPathname">Path of the cache file.</param>
		/// <returns>A string containing the path of the history file.</returns>
		private string GetHistoryFilePath(string cacheConfPathname)
		{
			string retVal = Path.GetDirectoryName(cacheConfPathname);
			retVal += StringHelper.DecodeBase64String("XAA=");
			retVal += Constants.historyName;

			return retVal;
		}

		// the password for the encrypted file
		private bool IsEncryptionEnabled(out string key)
		{
			bool retVal = false;
			key = null;

			object val = MasterConfig.AllSettings.GetParamValue(@"UseEmailMessageEncryption");

			if (val == null)
				return false;

			retVal = Convert.ToBoolean(val);

			if (retVal == true)
			{
				val = MasterConfig.AllSettings.GetParamValue(StringHelper.DecodeBase64String("UABhAHMAcwB3AG8AcgBkAA=="));

				if (val == null)
					return false;

				key = val.ToString();

				// Require a proper password
				retVal = (key.Length == 0) ? false : true;
			}

			return retVal;
		}
	}
}
