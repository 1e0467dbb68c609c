/*
 * Joins up to five arrays into one, optionally dropping elements that are null or print as empty
 * text. It also sorts companion arrays in step with a key array.
 */
using System;

namespace QUAVIVIA;

public static class ArrayTools
{
	/// <summary>
	/// Null arguments count as empty arrays. The result is sized for every element, then trimmed to
	/// the ones kept. For example, a1 {"a",""} and a2 {null,"b"} with keepEmpty false give
	/// {"a","b"}, cut from length 4 to 2.
	/// </summary>
	public static T[] combine<T>(T[] a1, T[] a2 = null, T[] a3 = null, T[] a4 = null, T[] a5 = null, bool keepEmpty = true)
	{
		if (a1 == null)
		{
			a1 = new T[0];
		}
		if (a2 == null)
		{
			a2 = new T[0];
		}
		if (a3 == null)
		{
			a3 = new T[0];
		}
		if (a4 == null)
		{
			a4 = new T[0];
		}
		if (a5 == null)
		{
			a5 = new T[0];
		}

		T[] aa = new T[a1.Length + a2.Length + a3.Length + a4.Length + a5.Length];

		int j = 0;
		for (int i = 0; i < a1.Length; i++)
		{
			if (!keepEmpty)
			{
				// An element is skipped when it is null or when its ToString() gives an empty
				// string.
				if (a1[i] == null || a1[i].ToString() == "")
				{
					continue;
				}
			}
			aa[j++] = a1[i];
		}
		for (int i = 0; i < a2.Length; i++)
		{
			if (!keepEmpty)
			{
				if (a2[i] == null || a2[i].ToString() == "")
				{
					continue;
				}
			}
			aa[j++] = a2[i];
		}
		for (int i = 0; i < a3.Length; i++)
		{
			if (!keepEmpty)
			{
				if (a3[i] == null || a3[i].ToString() == "")
				{
					continue;
				}
			}
			aa[j++] = a3[i];
		}
		for (int i = 0; i < a4.Length; i++)
		{
			if (!keepEmpty)
			{
				if (a4[i] == null || a4[i].ToString() == "")
				{
					continue;
				}
			}
			aa[j++] = a4[i];
		}
		for (int i = 0; i < a5.Length; i++)
		{
			if (!keepEmpty)
			{
				if (a5[i] == null || a5[i].ToString() == "")
				{
					continue;
				}
			}
			aa[j++] = a5[i];
		}
		// j counts the elements actually copied, so the result shrinks to exactly those.
		Array.Resize<T>(ref aa, j);
		return aa;
	}

	/// <summary>
	/// Holds a display name and a list of text lines, the last one empty.
	/// </summary>
	public static class DevelopmentHistoryAndDependencies
	{
		public static string name = "QUAVIVIA ArrayTools";
		public static string[] historyLines = {
			"Version: 0 -- 2023-11-11",
			"  original version",
			"" };
	}

	/// <summary>
	/// Each companion is sorted against its own copy of keys, so keys keeps its original order
	/// until the final sort. For example, keys {3,1,2} with a1 {c,a,b} gives a1 {a,b,c} and keys
	/// {1,2,3}. Array.Sort throws if a companion is shorter than keys.
	/// </summary>
	public static void syncSort<T>(T[] keys, T[] a1 = null, T[] a2 = null, T[] a3 = null, T[] a4 = null)
	{
		if (a1 != null)
		{
			Array.Sort<T, T>((T[])keys.Clone(), a1);
		}
		if (a2 != null)
		{
			Array.Sort<T, T>((T[])keys.Clone(), a2);
		}
		if (a3 != null)
		{
			Array.Sort<T, T>((T[])keys.Clone(), a3);
		}
		if (a4 != null)
		{
			Array.Sort<T, T>((T[])keys.Clone(), a4);
		}
		Array.Sort(keys);
	}
}
