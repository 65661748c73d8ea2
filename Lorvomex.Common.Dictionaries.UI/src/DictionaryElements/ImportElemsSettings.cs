/*
 * Holds mutable options for importing elements, each exposed as a plain get/set property with no
 * validation. The defaults are a semicolon separator, FieldNames and Msdosascii set to true, an
 * empty text qualifier, and ImportIdFk off. ImportElementsWithSettings reads ImportIdFk from this
 * object.
 */
namespace Lorvomex.Common.Dictionaries.UI.DictionaryElements
{
    public class ImportElemsSettings
    {

        private char separator = ';';
        private bool fieldNames = true;
        private bool msdosascii = true;
        /// <summary>
        /// An empty string is the default rather than null, so readers of TextQualifier get a
        /// non-null value unless one is assigned.
        /// </summary>
        private string textQualifier = "";
        private bool importIdFk = false;

        public char Separator
        {
            get
            {
                return separator;
            }
            set
            {
                separator = value;
            }
        }

        public bool FieldNames
        {
            get
            {
                return fieldNames;
            }
            set
            {
                fieldNames = value;
            }
        }

        public bool Msdosascii
        {
            get
            {
                return msdosascii;
            }
            set
            {
                msdosascii = value;
            }
        }

        public string TextQualifier
        {
            get
            {
                return textQualifier;
            }
            set
            {
                textQualifier = value;
            }
        }

        public bool ImportIdFk
        {
            get { return importIdFk; }
            // Setting this changes what ImportElementsWithSettings.ImportIdFk reports for the
            // instance holding these settings.
            set { importIdFk = value; }
        }
    }
}
