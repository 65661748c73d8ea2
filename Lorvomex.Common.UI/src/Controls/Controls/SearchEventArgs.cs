/*
 * Carries the TextSearchItem that a search starts from; the parameterless constructor leaves it
 * null.
 */
using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls.Controls
{
    public class SearchEventArgs : EventArgs
    {
        private TextSearchItem _textSearchItem;
        public SearchEventArgs() { }
        public SearchEventArgs(TextSearchItem textSearchItem)
        {
            TextSearchItem = textSearchItem;
        }

        public TextSearchItem TextSearchItem { get => _textSearchItem; set => _textSearchItem = value; }
    }
}
