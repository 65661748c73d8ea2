using System.Collections.Generic;

namespace PrilaDex.Common.Platform.Scripting.CodeEditor.Highlighting
{
    /// <summary>
    /// The syntax highlightings of the code editor, one per language name (the same definition for
    /// the same name).
    /// </summary>
    public class HighlightingManager
    {
        private readonly Dictionary<string, IHighlightingDefinition> definitions = new Dictionary<string, IHighlightingDefinition>();

        public static HighlightingManager Instance { get; } = new HighlightingManager();

        /// <summary>
        /// The highlighting of the language; null for no name.
        /// </summary>
        public IHighlightingDefinition GetDefinition(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;

            lock (definitions)
            {
                if (!definitions.TryGetValue(name, out var definition))
                {
                    definition = new HighlightingDefinition(name);
                    definitions.Add(name, definition);
                }
                return definition;
            }
        }

        private class HighlightingDefinition : IHighlightingDefinition
        {
            public HighlightingDefinition(string name)
            {
                Name = name;
            }

            public string Name { get; }
        }
    }
}
