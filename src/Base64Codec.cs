/*
 * Converts bytes or text to Base64 and back. When the input is not valid Base64, decoding falls
 * back to the raw bytes of the text and reports that through a fail flag.
 */
using System;
using System.Text;

namespace QUAVIVIA;

public static class Base64Codec
{
	public static string toBase64(byte[] s)	// binary to binary coded with base64
	{
		if (s == null)
		{
			return null;
		}
		return Convert.ToBase64String(s);
	}

	/// <summary>
	/// Encodes the text's bytes, using UTF-8 unless enc is given; null in gives null out.
	/// </summary>
	public static string toBase64(string ss, Encoding enc = null) // normal string to binary coded with base64
	{
		if (ss == null)
		{
			return null;
		}
		if (enc == null)
		{
			enc = Encoding.GetEncoding("utf-8");
		}
		return Convert.ToBase64String(enc.GetBytes(ss));
	}

	/// <summary>
	/// enc is used only on the fallback path, to turn s itself into bytes.
	/// </summary>
	public static byte[] fromBase64ToByte(string s, ref bool fail, Encoding enc = null)
	{
		fail = false;
		if (s == null)
		{
			return null;
		}
		if (enc == null)
		{
			enc = Encoding.GetEncoding("utf-8");
		}
		try
		{
			return Convert.FromBase64String(s);
		}
		catch
		{
			// Invalid Base64 is not an error here. For example, "abc", whose length is not a
			// multiple of four, returns its own bytes in enc and sets fail.
			fail = true;
			return enc.GetBytes(s);
		}
	}

	public static byte[] fromBase64ToByte(string s)
	{
		bool fail = false;
		return fromBase64ToByte(s, ref fail, null);
	}

	public static string FromBase64ToString(string s, ref bool fail, Encoding enc = null)
	{
		fail = false;
		if (s == null)
		{
			return null;
		}
		if (enc == null)
		{
			enc = Encoding.GetEncoding("utf-8");
		}
		byte[] b = fromBase64ToByte(s, ref fail, enc);
		// On the fallback path the bytes are just s encoded with enc, so ordinary text comes back
		// unchanged.
		return enc.GetString(b);
	}

	public static string FromBase64ToString(string s)
	{
		bool fail = false;
		return FromBase64ToString(s, ref fail, Encoding.UTF8);
	}

	public static class DevelopmentHistoryAndDependencies
	{
		public static string name = "QUAVIVIA Base64Codec";
		public static string[] historyLines = {
			"Version: 0.1 -- 2022-02-27",
			"  * made compatible with .NET 6",
			"  * made compatible with new QUAVIVIA naming conventions",
			"Version: 0 -- 2016-06-25",
			"  original version",
			"" };
	}
}
