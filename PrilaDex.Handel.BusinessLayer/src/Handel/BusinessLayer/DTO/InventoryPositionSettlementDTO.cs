/*
 * Holds one settlement row for an inventory position; RemainingQuantity is stored, not computed,
 * so nothing here forces it to equal Quantity minus CompletedQuantity.
 */
namespace PrilaDex.Handel.BusinessLayer.DTO
{
    public class InventoryPositionSettlementDTO
    {
        public int OperationId { get; set; }

        public int OwnerBase { get; set; }

        public int OwnerId { get; set; }

        public decimal Quantity { get; set; }

        public decimal CompletedQuantity { get; set; }

        public decimal RemainingQuantity { get; set; }

        public int? TradePositionId { get; set; }
    }
}
