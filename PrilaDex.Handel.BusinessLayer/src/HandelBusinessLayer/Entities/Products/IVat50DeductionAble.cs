namespace PrilaDex.HandelBusinessLayer.Entities.Products
{
    /// <summary>
    /// Interfejs określający możliwość zastosowania skróconego odliczenia VAT-50% dla danej pozycji faktury (zuzywanie paliwa), gdzie podstawa VAT jest 100%
    /// </summary>
    public interface IVat50DeductionAble
    {
        /// <summary>
        /// When true, the position uses the 50% VAT deduction while the VAT base stays at 100%.
        /// </summary>
        bool ApplyVat50Deduction { get; set; }
    }
}
