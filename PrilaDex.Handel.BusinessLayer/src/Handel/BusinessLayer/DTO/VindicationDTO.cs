using System;

namespace PrilaDex.Handel.BusinessLayer.DTO
{
    /// <summary>
    /// A debt collection (windykacja) record used in list views.
    /// </summary>
    public class VindicationDTO
    {
        /// <summary>
        /// Id windykacji
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Status windykacji (TNAk, TPAk)
        /// </summary>
        public string StateVindication { get; set; }

        /// <summary>
        /// Numer windykacji
        /// </summary>
        public string DocNumber { get; set; }

        /// <summary>
        /// Data wystawienia windykacji
        /// </summary>
        public DateTime? DateToSendVindication { get; set; }

        /// <summary>
        /// Kod kontrahenta
        /// </summary>
        public string CodeKH { get; set; }

        /// <summary>
        /// Nazwa kontrahenta
        /// </summary>
        public string NameKH { get; set; }

        /// <summary>
        /// Wartość windykacji
        /// </summary>
        public double ValueToVindication { get; set; }

        /// <summary>
        /// Opis
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Kod osoby odpowiedzialnej
        /// </summary>
        public string PersonKod { get; set; }
    }
}
