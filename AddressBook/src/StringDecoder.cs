/*
 * Turns Base64 text into a string, reading the decoded bytes as UTF-16 little-endian.
 */
using System;
using System.Text;


internal class StringDecoder
{
    internal static string DecodeBase64Text(string str)
    {
        byte[] bytes = Convert.FromBase64String(str);
        return Encoding.Unicode.GetString(bytes, 0, bytes.Length);
    }
}
