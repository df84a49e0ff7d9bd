public partial class LicenseManager
{
	/// <summary>
	/// Handlers of this type receive the licence as raw bytes.
	/// </summary>
	public delegate void LoadLicenseEventHandler(byte[] license);
	/// <summary>
	/// Handlers of this type are given a code and answer with a bool.
	/// </summary>
	public delegate bool ReactivateLicenseEventHandler(string code);
}
