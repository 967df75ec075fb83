// Stand-in for the Arabic text plug-in. Letters are not shaped (no served package does that):
// the text is broken at spaces into lines of at most wordWrapBias characters (0: no break), and
// each line is reversed into display order.
using System;
using System.Collections.Generic;

namespace RTLService
{
	public class RTL
	{
		public enum NumberFormat { ArabicContext, KeepOriginalFormat }

		public static string GetText(string text, NumberFormat numberFormat, bool isLtrText, int wordWrapBias)
		{
			List<string> lines = new List<string>();
			string line = null;
			foreach (string word in text.Split(' ')) {
				if (line != null && wordWrapBias > 0 && line.Length + 1 + word.Length > wordWrapBias) {
					lines.Add(line);
					line = null;
				}
				line = line == null ? word : line + " " + word;
			}
			lines.Add(line);
			return string.Join("\n", lines.ConvertAll(l => {
				char[] letters = l.ToCharArray();
				Array.Reverse(letters);
				return new string(letters);
			}));
		}
	}
}
