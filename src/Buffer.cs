/*
 * Keeps a growable byte array with one cursor that reads and writes advance, for packing binary
 * records. Values can be integers of up to four bytes in either byte order, ASCII decimal fields,
 * or zero-terminated or fixed-length strings. Writes past the end grow the array with zero bytes,
 * while most reads past the end are clamped and set readOverflow instead of throwing. SetPos,
 * GetPos, AdvancePos and ExtendTo recompute the flag from the cursor alone, so check it before
 * repositioning.
 */
using System;
using System.Text;

namespace QUAVIVIA;

public class Buffer
{
	private byte[] BufferBytes;
	private Encoding initialEnc;
	/// <summary>
	/// Cursor for the next read or write. SetPos and AdvancePos can place it beyond Length.
	/// </summary>
	private int BufferPos;
	public bool readOverflow;

	public Buffer(int len = 64)
	{
		BufferBytes = new byte[len];
		for (int i = 0; i < len; i++)
		{
			BufferBytes[i] = 0;
		}
		initialEnc = null;
		BufferPos = 0;
		readOverflow = (BufferPos > BufferBytes.Length);
	}
	/// <summary>
	/// Copies count bytes from start; count 0 means the rest of b, and any count is clamped to what
	/// remains. For example, a 10-byte b with start 4 gives 6 bytes for count 0 or count 20.
	/// </summary>
	public Buffer(byte[] b, int start = 0, int count = 0, Encoding enc = null)
	{
		if (enc == null)
		{
			enc = Encoding.UTF8;
		}
		initialEnc = enc;
		if (count == 0)
		{
			count = b.Length - start;
		}
		count = Math.Min(count, b.Length - start);
		BufferBytes = new byte[count];
		for (int i = 0; i < count; i++)
		{
			BufferBytes[i] = b[start + i];
		}
		BufferPos = 0;
		readOverflow = (BufferPos > BufferBytes.Length);
	}
	/// <summary>
	/// Stores the encoded substring, so Length counts bytes, not characters. For example, "héllo"
	/// in UTF-8 with charStart 1 gives the 5 bytes of "éllo".
	/// </summary>
	public Buffer(string s, int charStart = 0, int charCount = 0, Encoding enc = null)
	{
		if (enc == null)
		{
			enc = Encoding.UTF8;
		}
		initialEnc = enc;
		if (charCount == 0)
		{
			charCount = s.Length - charStart;
		}
		BufferBytes = enc.GetBytes(s.Substring(charStart, charCount));
		BufferPos = 0;
		readOverflow = (BufferPos > BufferBytes.Length);
	}
	/// <summary>
	/// Copies the bytes, cursor and flag, so writing to the new buffer leaves orig untouched.
	/// </summary>
	public Buffer(Buffer orig)
	{
		BufferBytes = new byte[orig.BufferBytes.Length];
		for (int i = 0; i < orig.BufferBytes.Length; i++)
		{
			BufferBytes[i] = orig.BufferBytes[i];
		}
		initialEnc = orig.initialEnc;
		BufferPos = orig.BufferPos;
		readOverflow = orig.readOverflow;
	}
	/// <summary>
	/// True when every byte is zero, which includes an empty buffer.
	/// </summary>
	public bool IsNull
	{
		get {
			for (int i = 0; i < this.Length; i++)
			{
				if (BufferBytes[i] != 0)
				{
					return false;
				}
			}
			return true;
		}
	}

	/// <summary>
	/// Replaces the contents but leaves the cursor where it was.
	/// </summary>
	public void ReadFile(string fn)
	{
		BufferBytes = System.IO.File.ReadAllBytes(fn);
	}

	public void SaveToFile(string fn)
	{
		System.IO.File.WriteAllBytes(fn, BufferBytes);
	}

	/// <summary>
	/// Reading past the end gives 0 and sets readOverflow. Writing past the end grows the array
	/// first: with length 4, setting [6] extends by 3 to length 7, with [4] and [5] zero. Neither
	/// direction moves the cursor.
	/// </summary>
	public byte this[int i]
	{
		get {
			if (i < BufferBytes.Length)
			{
				return BufferBytes[i];
			}
			else
			{
				readOverflow = true;
				return 0;
			}
		}
		set {
			if (i >= BufferBytes.Length)
			{
				Extend(i - BufferBytes.Length + 1);
			}
			BufferBytes[i] = value;
		}
	}

	/// <summary>
	/// This and GetByteRelativePos have no bounds check, so a cursor at or past Length throws
	/// instead of setting readOverflow.
	/// </summary>
	public byte UnderPointer => BufferBytes[BufferPos];

	public byte GetByteRelativePos(int relPos)
	{
		return BufferBytes[BufferPos + relPos];
	}

	public int Length => BufferBytes.Length;

	/// <summary>
	/// Array.Resize keeps the existing bytes and zero-fills new ones. A smaller newLength
	/// truncates, which is how Resize shrinks when given a length below the current one.
	/// </summary>
	public void ExtendTo(int newLength)
	{
		int oldLength = BufferBytes.Length;
		Array.Resize<byte>(ref BufferBytes, newLength);
		for (int i = oldLength; i < BufferBytes.Length; i++)
		{
			BufferBytes[i] = 0;
		}
		readOverflow = (BufferPos > BufferBytes.Length);
	}
	public void Extend(int extensionLength)
	{
		ExtendTo(BufferBytes.Length + extensionLength);
	}
	public static void Resize(ref Buffer buf, int newLength)
	{
		buf.Extend(newLength - buf.Length);
	}

	public int GetPos()
	{
		readOverflow = (BufferPos > BufferBytes.Length);
		return BufferPos;
	}
	public void SetPos(int pos)
	{
		BufferPos = pos;
		readOverflow = (BufferPos > BufferBytes.Length);
	}
	/// <summary>
	/// A negative advance stops at 0.
	/// </summary>
	public void AdvancePos(int advance)
	{
		BufferPos += advance;
		if (BufferPos < 0)
		{
			BufferPos = 0;
		}
		readOverflow = (BufferPos > BufferBytes.Length);
	}

	/// <summary>
	/// Parses ASCII digits at the cursor; numbChar 0 means up to the end. An optional leading '-'
	/// (45) or '+' (43) counts toward numbChar. For example, bytes "-42" with numbChar 3 skip the
	/// sign, fold 4 then 2 into 42 and return -42. The cursor is left after the field.
	/// </summary>
	public int GetDecimalToInt(int numbChar = 0)
	{
		if (numbChar > BufferBytes.Length - BufferPos)
		{
			numbChar = BufferBytes.Length - BufferPos;
			readOverflow = true;
		}
		if (numbChar == 0)
		{
			numbChar = BufferBytes.Length - BufferPos;
		}
		int i = 0;
		bool sign = (BufferBytes[BufferPos] == 45);
		int endPos = BufferPos + numbChar - 1;
		if (sign || BufferBytes[BufferPos] == 43)
		{
			BufferPos++;
		}
		for (int j = BufferPos; j <= endPos; j++)
		{
			i = i * 10 + BufferBytes[j] - 48;
		}
		if (sign)
		{
			i = -i;
		}
		BufferPos = endPos + 1;
		return i;
	}

	/// <summary>
	/// With the default pos, the byte at the cursor is read and the cursor advances; an explicit
	/// pos leaves the cursor alone. Past the end the result is '\0' and readOverflow is set.
	/// </summary>
	public char Get1ByteChar(int pos = -1)
	{
		if (pos == -1)
		{
			pos = BufferPos;
			BufferPos++;
		}
		if (pos >= BufferBytes.Length)
		{
			readOverflow = true;
			return Convert.ToChar(0);
		}
		return Convert.ToChar(BufferBytes[pos]);
	}

	/// <summary>
	/// Grows by one byte only when writing exactly at the end. Convert.ToByte throws for characters
	/// above 255.
	/// </summary>
	public void Put1ByteChar(char c, int pos = -1)
	{
		if (pos == -1)
		{
			pos = BufferPos;
			BufferPos++;
		}
		if (pos == BufferBytes.Length)
		{
			this.Extend(1);
		}
		BufferBytes[pos] = Convert.ToByte(c);
	}

	public void Put1Byte(byte b, int pos = -1)
	{
		if (pos == -1)
		{
			pos = BufferPos;
			BufferPos++;
		}
		if (pos == BufferBytes.Length)
		{
			this.Extend(1);
		}
		BufferBytes[pos] = b;
	}

	/// <summary>
	/// A count of zero or less reads up to a zero byte instead. A count past the end is clamped and
	/// flagged, and null is returned when nothing is left.
	/// </summary>
	public byte[] GetBytes(int numbByte)
	{
		if (numbByte <= 0)
		{
			return GetBytesTill0();
		}
		if (BufferPos + numbByte > BufferBytes.Length)
		{
			readOverflow = true;
			numbByte = BufferBytes.Length - BufferPos;
		}
		byte[] b;
		if (numbByte > 0)
		{
			b = new byte[numbByte];
			for (int i = 0; i < numbByte; i++)
			{
				b[i] = BufferBytes[BufferPos + i];
			}
			BufferPos += numbByte;
		}
		else
		{
			b = null;
		}
		return b;
	}

	/// <summary>
	/// Collects bytes up to a zero byte or the end, growing the scratch array 1024 at a time. It
	/// then consumes the zero without returning it, so "AB\0C" yields {A,B} with the cursor on C.
	/// </summary>
	public byte[] GetBytesTill0()
	{
		byte[] b = new byte[1024];
		int n = 0;
		while (n < BufferBytes.Length - BufferPos && BufferBytes[BufferPos + n] != 0)
		{
			if (n >= b.Length)
			{
				Array.Resize<byte>(ref b, b.Length + 1024);
			}
			b[n] = BufferBytes[BufferPos + n];
			n++;
		}
		BufferPos += n;
		if (BufferPos < BufferBytes.Length && BufferBytes[BufferPos] == 0)
		{
			BufferPos++;
		}
		Array.Resize<byte>(ref b, n);
		return b;
	}

	/// <summary>
	/// Appends a zero to the result even when the data ended without one.
	/// </summary>
	public byte[] GetBytesTill0Incl()
	{
		byte[] b = GetBytesTill0();
		Array.Resize<byte>(ref b, b.Length + 1);
		b[b.Length - 1] = 0;
		return b;
	}

	/// <summary>
	/// Overwrites from the cursor, growing the array just enough, and moves the cursor past the
	/// written bytes.
	/// </summary>
	public void PutBytes(byte[] b)
	{
		if (b == null) return;
		if (BufferBytes.Length < BufferPos + b.Length)
		{
			this.Extend(BufferPos + b.Length - BufferBytes.Length);
		}
		for (int i = 0; i < b.Length; i++)
		{
			BufferBytes[BufferPos + i] = b[i];
		}
		BufferPos += b.Length;
	}

	/// <summary>
	/// Widens a byte window at the cursor one byte at a time until it decodes to numbChar
	/// characters or nears the end. readOverflow is assigned rather than only set, so a successful
	/// read clears it.
	/// </summary>
	public string GetStringNumbChar(int numbChar, Encoding enc)
	{
		if (enc == null)
		{
			enc = Encoding.UTF8;
		}
		int numbByte = 1;
		while (BufferPos + numbByte < BufferBytes.Length && enc.GetCharCount(BufferBytes, BufferPos, numbByte) < numbChar)
		{
			numbByte++;
		}
		string s = enc.GetString(BufferBytes, BufferPos, numbByte);
		readOverflow = (s.Length < numbChar);
		BufferPos += numbByte;
		return s;
	}
	public string GetStringNumbByte(int numbByte, Encoding enc)
	{
		if (enc == null)
		{
			enc = Encoding.UTF8;
		}
		if (BufferPos + numbByte > BufferBytes.Length)
		{
			readOverflow = true;
			numbByte = BufferBytes.Length - BufferPos;
		}
		string s = enc.GetString(BufferBytes, BufferPos, numbByte);
		BufferPos += numbByte;
		return s;
	}
	/// <summary>
	/// Uses the same stop rule as GetBytesTill0, decoded with enc. A zero byte right at the cursor
	/// gives an empty string and is consumed.
	/// </summary>
	public string GetStringTill0(Encoding enc)
	{
		if (enc == null)
		{
			enc = Encoding.UTF8;
		}
		int numbByte = 0;
		while (numbByte < BufferBytes.Length - BufferPos && BufferBytes[BufferPos + numbByte] != 0)
		{
			numbByte++;
		}
		string s = "";
		if (numbByte > 0)
		{
			s = enc.GetString(BufferBytes, BufferPos, numbByte);
		}
		BufferPos += numbByte;
		if (BufferPos < BufferBytes.Length && BufferBytes[BufferPos] == 0)
		{
			BufferPos++;
		}
		return s;
	}
	/// <summary>
	/// Writes no terminator, and writes nothing at all for null or empty s.
	/// </summary>
	public void PutString(string s, Encoding enc)
	{
		if (s == null) return; 
		if (s == "") return;
		if (enc == null)
		{
			enc = Encoding.UTF8;
		}
		byte[] b = enc.GetBytes(s);
		if (BufferBytes.Length < BufferPos + b.Length)
		{
			this.Extend(BufferPos + b.Length - BufferBytes.Length);
		}
		for (int i = 0; i < b.Length; i++)
		{
			BufferBytes[BufferPos + i] = b[i];
		}
		BufferPos += b.Length;
	}
	/// <summary>
	/// The zero byte is written even when s is null or empty.
	/// </summary>
	public void PutStringWith0(string s, Encoding enc)
	{
		this.PutString(s, enc);
		this.Put1Byte(0);
	}

	/// <summary>
	/// Reads the most significant byte first unless littleEndian is set, with the count clamped to
	/// what remains. For example, bytes 01 02 give 258 big-endian or 513 little-endian.
	/// </summary>
	public uint GetUint(int numbBytes = 4, bool littleEndian = false)
	{
		if (BufferPos + numbBytes > BufferBytes.Length)
		{
			numbBytes = BufferBytes.Length - BufferPos;
			readOverflow = true;
		}
		uint ii = 0;
		for (int i = 0; i < numbBytes; i++)
		{
			if (littleEndian)
			{
				ii = ii * 256 + BufferBytes[BufferPos + numbBytes - 1 - i];
			}
			else
			{
				ii = ii * 256 + BufferBytes[BufferPos + i];
			}
		}
		BufferPos += numbBytes;
		return ii;
	}
	/// <summary>
	/// Keeps only the low numbBytes bytes of ii. For example, 258 in 2 bytes is written 01 02, or
	/// 02 01 little-endian.
	/// </summary>
	public void PutUint(uint ii, int numbBytes = 4, bool littleEndian = false)
	{
		if (BufferBytes.Length < BufferPos + numbBytes)
		{
			this.Extend(BufferPos + numbBytes - BufferBytes.Length);
		}
		for (int i = 0; i < numbBytes; i++)
		{
			if (littleEndian)
			{
				BufferBytes[BufferPos + i] = Convert.ToByte(ii % 256);
			}
			else
			{
				BufferBytes[BufferPos + numbBytes - 1 - i] = Convert.ToByte(ii % 256);
			}
			ii = Convert.ToUInt32(ii / 256);
		}
		BufferPos += numbBytes;
	}
	public int GetInt(int numbBytes = 4, bool littleEndian = false)
	{
		uint ii = GetUint(numbBytes, littleEndian);
		// this assumes dotNet 2-complement integer storage
		long i = ii;
		// Only values above int.MaxValue turn negative: FF FF FF FF gives -1, but a 2-byte FF FF
		// stays 65535.
		if (ii > Convert.ToUInt32(int.MaxValue))
		{
			// unsigned is negative
			i = Convert.ToInt64(ii) - Convert.ToInt64(uint.MaxValue) - 1;
		}
		return Convert.ToInt32(i);
	}

	public void PutInt(int ii, int numbBytes = 4, bool littleEndian = false)
	{
		long l = ii;
		// this assumes dotNet 2-complement integer storage
		if (ii < 0)
		{
			// Adding 2^32 gives the two's-complement pattern: -1 becomes FFFFFFFF, and with 2
			// bytes FF FF is written.
			l = l + Convert.ToInt64(uint.MaxValue) + 1;
		}
		uint i = Convert.ToUInt32(l);
		PutUint(i, numbBytes, littleEndian);
	}

	public double GetDouble(int numbBytes = 8, bool littleEndian = false)
	{
		BufferPos += numbBytes;
		return 0;
	}

	/// <summary>
	/// Holds a display name and text lines, the last one empty.
	/// </summary>
	public static class DevelopmentHistoryAndDependencies
	{
		public static string name = "QUAVIVIA Buffer";
		public static string[] historyLines = {
			"Version: 0.1 -- 2022-02-27",
			"  * made compatible with .NET 6",
			"  * made compatible with new QUAVIVIA naming conventions",
			"Version: 0 -- 2016-06-25",
			"  original version",
			"" };
	}
}
