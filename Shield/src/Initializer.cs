/*
 * Loads the native library at most once per successful attempt, passing it this assembly's file
 * location. If that call throws, a message box is shown and the application is asked to exit.
 * Base64 text that holds UTF-16 bytes is also decoded here.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
class Initializer
{
	static Initializer()
	{
		NativeInterop.EnsureNativeLibrary();
	}
}
class NativeInterop
{
	[DllImport("Shield_nat", CharSet = CharSet.Unicode)]
	internal static extern void LoadNativeLibrary([MarshalAs(UnmanagedType.BStr)] string location);
	private static bool loaded = false;
	internal static void EnsureNativeLibrary()
	{
		if(loaded)
		{
			return;
		}
		try
		{
			// The flag is set before the call and cleared in the catch, so a failed load is tried
			// again on the next call.
			loaded = true;
			LoadNativeLibrary(typeof (NativeInterop).Assembly.Location);
		}
		catch 
		{
			loaded = false;
			MessageBox.Show("Can't find native library!  Please install the  native library to your local directory or to your system(32) directory.", "'Shield_nat.dll' not found!");
			Application.Exit();
		}
	}
	
	/// <summary>
	/// Expects UTF-16 little-endian bytes; input that is not valid Base64 throws FormatException.
	/// </summary>
	internal static string DecodeBase64Unicode(string s)
    {
        byte[] bytes = System.Convert.FromBase64String(s);
		string result = System.Text.Encoding.Unicode.GetString(bytes, 0, bytes.Length);
		return result;
	}
}
