// Stand-in for I2 Localization (I2.Loc): translations read from the project's terms file,
// Localization.tsv (a term and its text on each line, after a header). Written for this project, not I2's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		private static Dictionary<string, string> terms;

		// The term's text, null for an unknown term.
		public static string GetTranslation(string Term)
		{
			terms ??= File.ReadLines(Path.Combine(AppContext.BaseDirectory, "Localization.tsv")).Skip(1)
				.Select(line => line.Split('\t')).ToDictionary(p => p[0], p => p[1]);
			return terms.TryGetValue(Term, out var text) ? text : null;
		}

		public static string GetTermTranslation(string Term) => GetTranslation(Term);
	}
}
