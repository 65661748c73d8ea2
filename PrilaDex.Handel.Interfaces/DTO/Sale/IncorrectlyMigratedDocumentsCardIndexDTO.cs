namespace PrilaDex.Handel.Interfaces.DTO.Sale
{
    public class IncorrectlyMigratedDocumentsCardIndexDTO
    {
        public int IdDok { get; set; }

        /// <summary>
        /// The document kind as shown: "Dokument sprzedaży", "Dokument magazynowy", "Zamówienie", "Dokument zakupu" or "Nieokreślony".
        /// </summary>
        public string DocumentType { get; set; }
    }
}
