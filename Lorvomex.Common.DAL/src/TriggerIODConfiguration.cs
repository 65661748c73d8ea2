using System;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Konfiguruje parametryzację tworzenia logu śledzenia IOD
    /// </summary>
    public class TriggerIODConfiguration
    {
        /// <summary>
        /// Konstruktor inicjujący klasę wartościami podanymi
        /// </summary>
        /// <param name="m_blockedIdColumnName">Nazwa kolumny, z której pozyskany będzie identyfikator obiektu zablokowanego, na przykład GIDTyp i GIDNumer. Parametr może być NULL lub pusty</param>
        /// <param name="m_blockedNameColumnName">Nazwa kolumny, z której pozyskany będzie nazwa obiektu zablokowanego. Parametr może być NULL lub pusty</param>
        /// <param name="m_functionName">Nazwa funkcji, przetwarzającej identyfikator obiektu do czytelnej sekwencji. Parametr może być NULL lub pusty</param>
        /// <param name="m_objectDsc">Opis typu obiektu, na przykład Operator Bankowy</param>
        public TriggerIODConfiguration(string m_blockedIdColumnName, string m_blockedNameColumnName, string m_functionName, string m_objectDsc)
        {
            // The constructor stores the arguments as given, so a null argument replaces the
            // String.Empty default and the properties can then return null.
            this.m_blockedIdColumnName = m_blockedIdColumnName;
            this.m_blockedNameColumnName = m_blockedNameColumnName;
            this.m_functionName = m_functionName;
            this.m_objectDsc = m_objectDsc;
        }

        /// <summary>
        /// These defaults only last until the constructor body runs, because the only constructor
        /// assigns all four fields.
        /// </summary>
        private string m_blockedIdColumnName = String.Empty;
        private string m_blockedNameColumnName = String.Empty;
        private string m_functionName = String.Empty;
        private string m_objectDsc = String.Empty;
        /// <summary>
        /// Wskazuje, czy wszystkie parametry konfiguracji są puste.
        /// </summary>
        public bool Empty
        {
            // Empty is true only when all four values are null or empty. A single non-empty value,
            // even ObjectDsc alone, makes the configuration non-empty.
            get { return String.IsNullOrEmpty(m_blockedIdColumnName) &&
                String.IsNullOrEmpty(m_blockedNameColumnName) &&
                String.IsNullOrEmpty(m_functionName) &&
                String.IsNullOrEmpty(m_objectDsc);}
        }
        /// <summary>
        /// Nazwa kolumny, z której pozyskany będzie identyfikator obiektu zablokowanego, na przykład GIDTyp i GIDNumer
        /// </summary>
        public string BlockedIdColumnName
        {
            get { return m_blockedIdColumnName; }
        }
        /// <summary>
        /// Nazwa kolumny, z której pozyskany będzie nazwa obiektu zablokowanego
        /// </summary>
        public string BlockedNameColumnName
        {
            get { return m_blockedNameColumnName; }
        }
        /// <summary>
        /// Nazwa funkcji, przetwarzającej identyfikator obiektu do czytelnej sekwencji
        /// </summary>
        public string FunctionName
        {
            get { return m_functionName; }
        }
        /// <summary>
        /// Opis typu obiektu, na przykład Operator Bankowy
        /// </summary>
        public string ObjectDsc
        {
            get { return m_objectDsc; }
        }

    }
}
