namespace PrilaDex.HandelBusinessLayer.Entities.Inventories
{
    /// <summary>
    /// Element of an inventory state (IAmountStateNavigator.GetAmountReservationState).
    /// </summary>
    public class InventoryStateElement
    {
    }
}
