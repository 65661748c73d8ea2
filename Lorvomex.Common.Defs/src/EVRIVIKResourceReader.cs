/*
 * Collects the string-valued entries of a resource set into a dictionary and skips entries of any
 * other type; the one-argument overload reads the invariant culture.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;

namespace Lorvomex.Common.Defs
{
	/// <summary>
	/// Udostepnia niektóre metody z ResourceManager działajace na specjalne struktury danych. 
	/// </summary>
	public static class EVRIVIKResourceReader
	{
		public static Dictionary<string, string> ReadStringPairs(ResourceManager rm)
		{
			return ReadStringPairs(rm, new CultureInfo(""));
		}

		public static Dictionary<string, string> ReadStringPairs(ResourceManager rm, CultureInfo cultureInfo)
		{
			var result = new Dictionary<string, string>();

			// The two true arguments load the set if needed and fall back to parent cultures; a
			// null set yields an empty dictionary.
			var set = rm.GetResourceSet(cultureInfo, true, true);
			if (set != null)
			{
				foreach (DictionaryEntry entry in set)
				{
					if (entry.Value.GetType() == typeof(string))
					{
						result.Add(entry.Key.ToString(), entry.Value.ToString());
					}
				}
			}
			return result;
		}
	}
}
