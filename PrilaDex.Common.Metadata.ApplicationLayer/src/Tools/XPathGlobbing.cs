using System;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    /// <summary>
    /// Implementacja metody Match na podstawie wersji z modułu System.ServiceModel dla framework v35 https://referencesource.microsoft.com/#System.ServiceModel/System/ServiceModel/dispatcher/XPathGlobbing.cs
    /// </summary>
    public static class XPathGlobbing
    {
        /// <summary>
        /// Cursor pair holding positions in the text and the pattern; Match copies it by value to
        /// save and restore backtrack points.
        /// </summary>
        private struct Loop
        {
            #region Private & Internal methods and properties

            public int Text
            {
                get;
                set;
            }

            public int Glob
            {
                get;
                set;
            }

            #endregion
        }

        const char PATHSEP = '/';
        const char GLOBSEP = '/';
        const int NPOS = -1;


        public static bool IsPattern(string pattern)
        {
            // Only '*' and '?' count as wildcards. Null or whitespace is never a pattern.
            return !String.IsNullOrWhiteSpace(pattern)
                   && NPOS != pattern.IndexOfAny(new char[] { '*', '?' });
        }

        /// <summary>Iterates Match until a match is found.</summary>
        /// <param name="patterns">String collection for matching.</param>
        /// <param name="text">The text to be searched.</param>
        /// <returns><b>true</b> if text matches one of the patterns.</returns>

        public static bool Match(IList<string> patterns, string text)
        {
            if (patterns != null && !string.IsNullOrEmpty(text))
            {
                foreach (string pattern in patterns)
                {
                    if (Match(pattern, text))
                        return true;
                }
            }
            return false;
        }

        /// <summary>Executes a wildcard pattern match with '*' wildcards optimized for XPath matching.</summary>
        /// <param name="pattern">Wildcard pattern to match.</param>
        /// <param name="text">The string to search for a match.</param>
        /// <returns><b>true</b> if text matches the pattern.</returns>

        public static bool Match(string pattern, string text)
        {
            // Both need to be non null
            if (String.IsNullOrEmpty(pattern) || String.IsNullOrEmpty(text))
                return false;

            int tmp;

            // The last '*' position in wild for backtracking
            Loop lastGlobState = new Loop { Text = NPOS, Glob = NPOS };

            // The last '//' position in wild for backtracking
            Loop lastDSepState = new Loop { Text = NPOS, Glob = NPOS };

            Loop state = new Loop { Text = 0, Glob = 0 };

            // A leading '/' anchors the pattern at the root and consumes one leading '/' of the
            // text. A lone "/" pattern skips this branch because of the +1 check.
            if (state.Glob + 1 < pattern.Length && pattern[state.Glob] == GLOBSEP)
            {
                if (state.Text < text.Length && text[state.Text] == PATHSEP)
                    state.Text++;
                state.Glob++;
            }
            else if (NPOS == pattern.IndexOf(PATHSEP))
            {
                // A pattern with no '/' is matched against the last path segment only, so "b*"
                // matches "a/bc".
                tmp = text.LastIndexOf(PATHSEP);
                if (NPOS != tmp)
                    state.Text = tmp + 1;
            }

            // Globbing loop.
            while (state.Text < text.Length)
            {
                if (state.Glob < pattern.Length)
                {
                    switch (pattern[state.Glob])
                    {
                        case '*':
                            // '*' followed by '*' must be "**" followed by '/'. A trailing "**"
                            // accepts the rest, and "**" followed by anything else fails at once.
                            if (++state.Glob < pattern.Length && pattern[state.Glob] == '*')
                            {
                                if (++state.Glob >= pattern.Length)
                                {
                                    // Trailing "**" matches everything.
                                    return true;
                                }

                                if (pattern[state.Glob] != GLOBSEP)
                                {
                                    // Only "**//" is special.
                                    return false;
                                }

                                // from "**//" match all or rest
                                state.Glob++;

                                // Record the position for backtracking.
                                lastGlobState.Text = NPOS;
                                lastGlobState.Glob = NPOS;
                                lastDSepState = state;
                                continue; // to globbing
                            }

                            // Record the position for backtracking.
                            lastGlobState = state;
                            continue; // to globbing
                        case '?':
                            // Matches any single character except a PATHSEP.
                            if (text[state.Text] == PATHSEP)
                                break; // to case fault

                            state.Text++;
                            state.Glob++;
                            continue; // to globbing
                        default:
                            if (pattern[state.Glob] != text[state.Text])
                                break; // to case fault

                            state.Text++;
                            state.Glob++;
                            continue; // to globbing
                    }
                }

                // Failures:
                // if we have a "*" that does not cross a PATHSEP, then move one and continue
                if (NPOS != lastGlobState.Glob && text[lastGlobState.Text] != PATHSEP)
                {
                    lastGlobState.Text++;
                    state = lastGlobState;
                }
                // if we have a "**" then use that to start matching again
                else if (NPOS != lastDSepState.Glob)
                {
                    lastDSepState.Text++;
                    state = lastDSepState;
                }
                else
                {
                    // else fail
                    return false;
                }
            }

            // End:
            // Trailing '*'s are ok
            while (state.Glob < pattern.Length && pattern[state.Glob] == '*')
                ++state.Glob;

            // If we matched the entire wildcard string we
            // have a match (Win32 Compatibility).
            return (state.Glob >= pattern.Length);
        }
    }
}
