using System.Windows.Forms;

namespace SharedTypes
{
	/// <summary>
	/// The panel the host shows for a plug-in; it holds the processor control of the last
	/// command that needed one.
	/// </summary>
	public class BasePanel : UserControl, IPluginPanel, IPluginPanelInternal
	{
		private IProcessorControl processorControl;

		public BasePanel()
		{
		}

		public UserControl PluginWinow
		{
			get { return this; }
		}

		public IProcessorControl ProcessorControl
		{
			set
			{
				if ( processorControl != null )
				{
					Controls.Remove( processorControl.ControlWindow );
					processorControl.Cleanup();
					processorControl.ControlWindow.Dispose();
				}
				processorControl = value;
				if ( processorControl != null )
				{
					processorControl.ControlWindow.Dock = DockStyle.Fill;
					Controls.Add( processorControl.ControlWindow );
					processorControl.SetFocus();
				}
			}
		}

		public void Activate( bool activateFlag )
		{
			Visible = activateFlag;
		}
	}
}
