/*
 * Turns Base64 text back into a string: DecodeBase64 gets the raw bytes from
 * Convert.FromBase64String, then reads the whole array as UTF-16 little-endian through
 * Encoding.Unicode.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

internal class StringCodec
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string DecodeBase64(string value)
    {
        byte[] bytes = ToBytesFromBase64(value);
        return (string)GetEncodedString(Encoding.Unicode, bytes, 0, bytes.Length);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static byte[] ToBytesFromBase64(object value)
    {
        // Throws FormatException for input that is not valid Base64, and ArgumentNullException for
        // null.
        return Convert.FromBase64String((string)value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetEncodedString(object encoding, byte[] bytes, int index, int count)
    {
        return ((Encoding)encoding).GetString(bytes, index, count);
    }
}
