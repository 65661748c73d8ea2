/*
 * Merges texts made of brace-delimited sections into one text that holds each distinct section
 * once. The files are joined with newlines. ExtractSections then cuts out each top-level {...}
 * block together with the text before it on its line, a HashSet drops exact duplicates, and the
 * remaining sections are joined again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Tools
{
    public static class FileImportBuilder
    {
        public static string AggregateFiles(List<string> files)
        {
            if (files == null || files.Count == 0)
            {
                // Null or empty input gives null, not an empty string.
                return null;
            }

            var aggregatedContent = string.Join(Environment.NewLine, files);
            var aggregatedHeaderSections = ExtractSections(aggregatedContent);

            // Only sections identical after trimming collapse, so bodies differing in inner
            // whitespace both stay. Output order is the HashSet's enumeration order, which the
            // type does not promise to keep equal to input order.
            HashSet<string> set = new HashSet<string>(aggregatedHeaderSections);

            var temp = string.Join(Environment.NewLine, set).ToString();

            return temp;
        }

        private static List<string> ExtractSections(string input)
        {
            List<string> sections = new List<string>();
            Stack<int> openBraces = new Stack<int>();
            StringBuilder currentSection = new StringBuilder();
            bool inSection = false;
            int sectionStartIndex = 0;

            // Text outside top-level braces is dropped from the result.
            for (int i = 0; i < input.Length; i++)
            {
                char c = input[i];

                if (c == '{')
                {
                    // Only an outermost { starts a section; nested braces just deepen the stack,
                    // so "A {x {y}}" yields the single section "A {x {y}}".
                    if (openBraces.Count == 0)
                    {
                        inSection = true;
                        sectionStartIndex = i;
                    }
                    openBraces.Push(i);
                }

                if (inSection)
                {
                    currentSection.Append(c);
                }

                if (c == '}')
                {
                    // A } with no open { makes Pop throw InvalidOperationException.
                    openBraces.Pop();
                    if (openBraces.Count == 0 && inSection)
                    {
                        inSection = false;
                        sections.Add(GetSectionName(input, sectionStartIndex) + " " + currentSection.ToString().Trim());
                        currentSection.Clear();
                    }
                }
            }

            return sections;
        }

        private static string GetSectionName(string input, int sectionStart)
        {
            // LastIndexOf returns -1 when no newline comes before the brace, so lineStart becomes
            // 0 and the name runs from the start of the input. With a \r\n newline, the +1 leaves
            // \n at the start of the name, and Trim removes it.
            int lineStart = input.LastIndexOf(Environment.NewLine, sectionStart) + 1;
            return input.Substring(lineStart, sectionStart - lineStart).Trim();
        }
    }
}
