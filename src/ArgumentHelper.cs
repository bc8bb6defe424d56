/*
 * Splits an ampersand-separated string into four fixed keys, keeping the first non-empty value
 * found for each and ignoring any other pairs.
 */
using System;

namespace Zenvitor.AirPlayer
{
	public static class ArgumentHelper
	{
		public static void GetArgsFromStr(string input, out string parent, out string lang, out string channel, out string handle)
		{
			parent = lang = channel = handle = "";
			if (string.IsNullOrEmpty(input))
			{
				return;
			}
			var kvs = input.Split(new char[] { '&' });
			foreach (var curKv in kvs)
			{
				if (curKv.StartsWith("parent=") && string.IsNullOrEmpty(parent))
				{
					// 7 is the length of "parent="; a repeated key is read only while the earlier
					// value is empty, so "parent=&parent=x" yields "x".
					parent = GetValue(curKv, 7);
				}
				else if (curKv.StartsWith("lang=") && string.IsNullOrEmpty(lang))
				{
					lang = GetValue(curKv, 5);
				}
				else if (curKv.StartsWith("channel=") && string.IsNullOrEmpty(channel))
				{
					channel = GetValue(curKv, 8);
				}
				else if (curKv.StartsWith("handle=") && string.IsNullOrEmpty(handle))
				{
					handle = GetValue(curKv, 7);
				}
			}
		}

		private static string GetValue(string allstr, int pos)
		{
			// A key with nothing after the equals sign yields an empty value.
			if (allstr.Length <= pos)
			{
				return "";
			}
			return allstr.Substring(pos);
		}
	}
}
