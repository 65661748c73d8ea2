namespace PrilaDex.HandelBusinessLayer.Entities.Products
{
    /// <summary>
    /// Additional unit of measure of a product; the products name their two slots
    /// "Dodatkowa1" and "Dodatkowa2".
    /// </summary>
    public class AdditionalUoM
    {
        public string Name { get; set; }
    }
}
