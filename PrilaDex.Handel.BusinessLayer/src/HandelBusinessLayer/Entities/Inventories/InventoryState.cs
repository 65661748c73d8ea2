namespace PrilaDex.HandelBusinessLayer.Entities.Inventories
{
    /// <summary>
    /// Stan magazynowy (argument of IAmountStateNavigator.GetAmountReservationState).
    /// </summary>
    public class InventoryState
    {
    }
}
