/*
 * Runs the address book processor. The host passes each command to Process, which binds any
 * supplied panel to this handler and forwards one particular sender's command to subscribers
 * through DataChange. Before each command, the host asks IsControlCreateRequired whether a new
 * AddressBookControl is needed, and it always gets that control type back. SetConfig and
 * StatusConnector keep the configuration settings and a status helper for later use.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NLog;
using SharedTypes;
using AddressBook;
using Config;

namespace Processing
{
	using System.Diagnostics;

	using System.Xml.Serialization;

	internal class ProcessorHandler : ProcessorBase, IProcessor, IProcessorDataChange
	{
		private static Logger logger = LogManager.GetCurrentClassLogger();
		
		private ProcessorDataChange processorDataChange;
		private StatusHelper statusHelper;
        private IProcessorControl userPanel;
		private PluginConfig config;
        private ParamList pluginConfigParams;
        private string lastSender = string.Empty;

		public ProcessorHandler()
		{
		}

		/// <summary>
		/// Subscribers are kept in one multicast delegate. Removing a handler that is not present
		/// leaves the list unchanged.
		/// </summary>
		public event ProcessorDataChange DataChange
		{
			add
			{
				processorDataChange = (ProcessorDataChange)Delegate.Combine(processorDataChange, value);
			}
			remove
			{
				processorDataChange = (ProcessorDataChange)Delegate.Remove(processorDataChange, value);
			}
		}

		public void SetConfig(IPluginConfig configLocal)
		{
			config = configLocal as PluginConfig;
            pluginConfigParams = config.AllSettings;
		}

		public Type DefControlType
		{
			get { return typeof(AddressBook.AddressBookControl); }
		}

		public IStatusConnectionPoint StatusConnector
		{
			set { statusHelper = new SharedTypes.StatusHelper(value, null); }
		}

        private void RaiseEvent(string name, object value)
        {
            if (processorDataChange != null) 
            {
                logger.Info("Zaldetor PI:RaiseEvent() name={0}", name);
                processorDataChange(new PluginParameter(name, value)); 
            }
        }

		public Type GetSupportedControlType(string type_name) 
		{
			return typeof(AddressBook.AddressBookControl);
		}

		/// <summary>
		/// One decoded command never needs a control. For any other command, a new control is
		/// needed unless the remembered panel is still visible.
		/// </summary>
		public bool IsControlCreateRequired(string processorCommand) 
		{
            if (processorCommand == StringDecoder.DecodeBase64Text("VQBuAGkAdABUAGUAcwB0AA=="))
                return false;

            if (null != userPanel && userPanel.ControlWindow.Visible)
                return false;
            
            return true;
		}

		public bool Process(string sender, string processorCommand, CommandContext cc, IProcessorControl panel)
		{
            // Only a non-null panel replaces the remembered one, so commands sent without a panel
            // keep the earlier panel and sender.
            if (null != panel)
            {
                lastSender = sender;
                userPanel = panel;
                userPanel.SetProcessor(this);
            }

            if (sender == StringDecoder.DecodeBase64Text("RABlAGYAYQB1AGwAdAA="))
            {
                RaiseEvent(sender, processorCommand);
            }
			return true;
		}
	}
}
