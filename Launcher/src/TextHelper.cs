using System;
using System.Text;

    class TextHelper
    {
			// Decodes a Base64 string into a string
			static internal string DecodeBase64Text(String s)
			{
				byte[] decbuff = Convert.FromBase64String(s);
				return Encoding.Unicode.GetString(decbuff,0, decbuff.Length);
			}
    }
