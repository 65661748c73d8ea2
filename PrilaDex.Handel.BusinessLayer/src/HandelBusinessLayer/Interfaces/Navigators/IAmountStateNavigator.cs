using PrilaDex.HandelBusinessLayer.Entities;
using PrilaDex.HandelBusinessLayer.Entities.Inventories;

namespace PrilaDex.HandelBusinessLayer.Interfaces.Navigators
{
    /// <summary>
    /// <b>Nawigator danych o stanie ilości, zarezerwowanych i rezerwacjach</b>
    /// </summary>
    public interface IAmountStateNavigator
    {
        /// <summary>
        /// Reads the quantity, reserved amount and reservations for the given inventory state as
        /// one element.
        /// </summary>
        InventoryStateElement GetAmountReservationState(InventoryState inventoryState);
    }
}
