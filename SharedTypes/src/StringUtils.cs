using System.Linq;

namespace SharedTypes
{
	public static class StringUtils
	{
		// The GSM 03.38 default alphabet and its extension table: a text made of these characters
		// is sent as 7-bit GSM, any other as Unicode.
		private const string GSM7Chars =
			"@£$¥èéùìòÇ\nØø\rÅåΔ_ΦΓΛΩΠΨΣΘΞÆæßÉ !\"#¤%&'()*+,-./0123456789:;<=>?" +
			"¡ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÑÜ§¿abcdefghijklmnopqrstuvwxyzäöñüà" +
			"\f^{}\\[~]|€";

		public static bool IsGSM7String( string text )
		{
			return text.All( c => GSM7Chars.IndexOf( c ) >= 0 );
		}

		public static string RemoveAllNonDigits( string text )
		{
			return new string( text.Where( char.IsDigit ).ToArray() );
		}

		/// <summary>
		/// The text cut to maxLength characters, an ellipsis marking the cut.
		/// </summary>
		public static string GetShortenedTitle( string text, int maxLength )
		{
			return text.Length <= maxLength ? text : text.Substring( 0, maxLength - 3 ) + "...";
		}
	}
}
