/*
 * Describes one position of an inventory document with product, quantity and value data.
 */
namespace PrilaDex.Handel.BusinessLayer.DTO
{
    public class InventoryPositionsDTO
    {
        public int Id { get; set; }

        public int? DocumentId { get; set; }

        public short OrdinalNumber { get; set; }

        public int? ContractorId { get; set; }

        public int? ProductId { get; set; }

        public string ProductShortcut { get; set; }

        public string Description { get; set; }

        public string PKWiU { get; set; }

        public decimal Quantity { get; set; }

        public string UnitOfMeasurement { get; set; }

        /// <summary>
        /// Price is double while Quantity and ValueNet are decimal, so combining them needs an
        /// explicit cast, and ValueNet is not derived from Price times Quantity here.
        /// </summary>
        public double Price { get; set; }

        public decimal ValueNet { get; set; }

        public short ReservationType { get; set; }
    }
}
