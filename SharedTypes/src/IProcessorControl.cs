using System.Windows.Forms;

namespace SharedTypes
{
	/// <summary>
	/// Owned by the host, which calls Cleanup once the control window is no longer needed.
	/// </summary>
	public interface IProcessorControl
	{
		#region Public properties
		UserControl ControlWindow{ get; }
		#endregion
		#region Set of public functions: interface
		/// <summary>
		/// The processor is the data-change source this control listens to.
		/// </summary>
		void SetProcessor( IProcessorDataChange processor);

		void SetFocus();

		/// <summary>
		/// Indicate the end of helper window existance. Controlling host is ready to do cleanup.
		/// </summary>
		void Cleanup();
		#endregion //Set of public functions: interface

	}

}
