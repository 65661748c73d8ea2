/*
 * Recalculation variants stored as short, numbered 0 to 11 without gaps; Standard is 0, so an
 * unset field holds it.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    ///<summary>
    /// <b>Typ udokumentowania pozycji</b>
    ///</summary>
    public enum RecalculateVariant : short
    {
        Standard = 0,
        PreventMultipleRecalculation = 1,
        Brutto2Netto = 2,
        IssueDate = 3,
        SaleDate = 4,
        ParameterDate = 5,
        ReadExisting = 6,
        PartOfProductSet = 7,
        ContractorChanged = 8,
        ProductChanged = 9,
        PositionPriceTypeChanged = 10,
        Correction = 11
    }
}
