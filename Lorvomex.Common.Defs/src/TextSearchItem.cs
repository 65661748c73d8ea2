using System;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Element filtra wyszukiwarki tekstowej: szukany tekst i pola, po których się szuka.
    /// </summary>
    [Serializable]
    public class TextSearchItem : FilterItem
    {
        private string m_TextToSearch;
        private TextSearchField[] m_FieldsToSearch = new TextSearchField[0];

        public TextSearchItem() : base() { }

        /// <summary>
        /// Kopia: tekst i tablica pól są kopiowane (same pola są współdzielone).
        /// </summary>
        public TextSearchItem(TextSearchItem src) : base(src)
        {
            m_TextToSearch = src.TextToSearch;
            m_FieldsToSearch = src.FieldsToSearch == null ? null : (TextSearchField[])src.FieldsToSearch.Clone();
        }

        /// <summary>
        /// Szukany tekst
        /// </summary>
        public string TextToSearch
        {
            get { return m_TextToSearch; }
            set { m_TextToSearch = value; }
        }

        /// <summary>
        /// Pola, po których przeszukiwane są dane
        /// </summary>
        public TextSearchField[] FieldsToSearch
        {
            get { return m_FieldsToSearch; }
            set { m_FieldsToSearch = value; }
        }
    }
}
