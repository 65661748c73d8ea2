namespace PrilaDex.HandelBusinessLayer.Entities
{
    /// <summary>
    /// Magazyn, shown in the warehouse pickers by its code.
    /// </summary>
    public class Inventory
    {
        public string InventoryCode { get; set; }
    }
}
