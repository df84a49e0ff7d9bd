/*
 * Provides string helpers: DecodeBase64String reads Base64 bytes as UTF-16 little-endian text, and
 * InvertChars maps each character to 255 minus its low byte.
 */
using System;
using System.Text;

static class StringHelper
{
	internal static void SetTraceEnabled(bool cleanupRequest)
	{
	}

	internal static String InvertChars(String s)
	{
		String	result = "";

		for(int i = 0; i < s.Length; i++)
		{
			// Only the low byte counts, so 'A' (65) becomes 190 and characters above 255 lose
			// their high bits.
			result = result + (char)(0x000000FF - (byte)s[i]);
		}

		return result;
	}
	internal	static	String	DecodeBase64String(String s)
	{
		byte[] bytes = Convert.FromBase64String(s);

		String result = Encoding.Unicode.GetString(bytes, 0, bytes.Length);
		
		return result;
	}
	internal static int GetZeroValue()
	{
		return 0;
	}
	internal	static	Object	GetNullObject()
	{
		return null;
	}
	internal	static	void	ResetState()
	{
		return;
	}
}
