/*
 * String helpers for SQL text and Entity Framework metadata. They give an entity set's
 * container-qualified name, strip the N prefix in front of quoted string literals, and replace #
 * with _ in property names.
 */
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace PrilaDex.Common.SQL.DAL
{
    public static class Utils
    {
        private static readonly Regex StringsFinderRegex = new Regex(@"(?<strings>'[^']*')", RegexOptions.Multiline | RegexOptions.Compiled);

        internal static string GetExtentFullName(EntitySetBase entitySet)
        {
            return string.Format("{0}.{1}", entitySet.EntityContainer.Name, entitySet.Name);
        }

        public static string RemoveNvarcharIndicators(string query)
        {
            var stringBuilder = new StringBuilder(query);

            // Matches are handled from last to first, so removing a character never shifts the
            // index of a match still to be processed. Example: select N'a' becomes select 'a'.
            foreach (Match matche in StringsFinderRegex.Matches(query).Cast<Match>().OrderByDescending(x => x.Index).ToList())
            {
                // A literal at index 0 has no preceding character to check, so it is skipped.
                if (matche.Index == 0)
                    continue;

                if (query[matche.Index - 1] == 'N')
                {
                    stringBuilder.Remove(matche.Index - 1, 1);
                }
            }

            return stringBuilder.ToString();
        }

        public static string NormalizePropertyName(string orginalName)
        {
            return orginalName.Replace("#", "_");
        }
    }
}
