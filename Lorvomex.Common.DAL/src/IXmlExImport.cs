using System;
using System.Xml;
using Lorvomex.Common.Defs;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Obsługa eksportu do XML
    /// </summary>
    public interface IXmlExport
    {
        /// <summary>
        /// Writes the object to the writer under the element named tagName.
        /// </summary>
        IResult ExportToXml(XmlWriter writer, string tagName, XmlExportOptions options);

        /// <summary>
        /// Reference export options.
        /// </summary>
        [Obsolete("Zaniechano uzycia referencji")] [ObsoleteFrom("12.0.36.0")]
        XmlExImRefOptions RefOptions { get; set; }
    }

    /// <summary>
    /// Interfejs służący do importu danych z pliku XML
    /// </summary>
    public interface IXmlImport
    {
        /// <summary>
        /// Importuje dane z pliku XML
        /// </summary>
        /// <param name="reader">XMLReader z którego mają one pochodzic</param>
        /// <param name="options">Opcje importu danych</param>
        /// <returns>Rezultat importu</returns>
        IResult ImportFromXml(XmlReader reader, XmlImportOptions options);

        /// <summary>
        /// Reference import options.
        /// </summary>
        [Obsolete("Zaniechano uzycia referencji")]
        [ObsoleteFrom("12.0.36.0")]
        XmlExImRefOptions RefOptions { get; set; }
    }

    /// <summary>
    /// Values 1 and 2 are separate bits, so All = 3 means both.
    /// </summary>
    [ComVisible(true)]
    [Obsolete("Zaniechano uzycia referencji")]
    [ObsoleteFrom("12.0.36.0")]
    public enum XmlExImRefOptions
    {
        /// <summary>
        /// Tylko własne refki
        /// </summary>
        OwnReferences = 1,
        /// <summary>
        /// Tylko zewnętrzne references
        /// </summary>
        ExternalReferences = 2,
        /// <summary>
        /// Wszystkie references
        /// </summary>
        All = 3,
        /// <summary>
        /// Bez referencji
        /// </summary>
        None = 0,
        /// <summary>
        /// Bez znaczników referencji (adresy, kontakty)
        /// </summary>
        NoRefTags = 4,
        /// <summary>
        /// Bez eksportu (informacje bankowe)
        /// </summary>
        NoExport = 8,
        /// <summary>
        /// Bez rozpoznawania przy imporcie (informacje bankowe)
        /// </summary>
        NoRecognize = 16,
        /// <summary>
        /// Referencja przez rodzaj dokumentu (kontakty)
        /// </summary>
        DocType = 32,
        /// <summary>
        /// Referencja przez identyfikator (kontakty)
        /// </summary>
        Id = 64
    }

}
