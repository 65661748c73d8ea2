using System;
using System.IO;
using System.Xml;                                   // XmlReaderSettings, XmlNodeType  [System.Xml.dll]
using Lorvomex.PL.Common.eArchive.DTO;
namespace Lorvomex.PL.Common.eArchive.ApplicationLayer.Helpers
{
    /// <summary>
    /// Helper do odczytu XML faktur KSeF — wyciąganie WariantFormularza
    /// z Naglowka Faktury.
    /// </summary>
    public static class FakturaXmlSerializer
    {
        /// <summary>
        /// Wyciąga WariantFormularza z Faktura.Naglowek.WariantFormularza.
        /// </summary>
        /// <param name="xml">Cały XML faktury KSeF.</param>
        /// <returns>WariantFormularza lub null gdy brak/parse error.</returns>
        public static int? ExtractWariantFormularza(string xml)
        {
            // Null, empty and whitespace-only input return null without parsing.
            if (string.IsNullOrWhiteSpace(xml)) return null;

            // Przeszukanie tylko elementu WariantFormularza po LocalName —
            // nie polegamy na konkretnej nazwie wrappera.
            var readerSettings = new XmlReaderSettings
            {
                IgnoreWhitespace = true,
                IgnoreComments = true,
                IgnoreProcessingInstructions = true,
                DtdProcessing = DtdProcessing.Prohibit,
            };

            // Only the first WariantFormularza element anywhere in the document counts, whatever
            // its namespace or parent.
            using (var sr = new StringReader(xml))
            using (var reader = XmlReader.Create(sr, readerSettings))
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "WariantFormularza")
                    {
                        // A non-numeric value in that first element gives null; later occurrences
                        // are not examined.
                        var text = reader.ReadElementContentAsString()?.Trim();
                        if (int.TryParse(text, out var val))
                        {
                            return val;
                        }
                        return null;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Mapuje int? na enum.
        /// </summary>
        private static KSeFInvoiceSchemaVersion FromInt(int? value)
        {
            // Any value other than 1, 2 or 3, including a missing one, maps to UNDEFINED, so an
            // unknown variant is never passed through as a number.
            if (!value.HasValue) return KSeFInvoiceSchemaVersion.UNDEFINED;
            switch (value.Value)
            {
                case 1: return KSeFInvoiceSchemaVersion.V1;
                case 2: return KSeFInvoiceSchemaVersion.V2;
                case 3: return KSeFInvoiceSchemaVersion.V3;
                default: return KSeFInvoiceSchemaVersion.UNDEFINED;
            }
        }

        /// <summary>
        /// Parsuje XML i zwraca enum.
        /// </summary>
        public static KSeFInvoiceSchemaVersion GetInvoiceVersion(string invoiceXML)
        {
            var variant = ExtractWariantFormularza(invoiceXML);
            return FromInt(variant);
        }
    }
}
