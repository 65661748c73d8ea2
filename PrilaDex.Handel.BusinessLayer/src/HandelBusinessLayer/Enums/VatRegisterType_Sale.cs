namespace PrilaDex.HandelBusinessLayer.Enums
{
    // Typy ewidencji
    public enum VatRegisterType_Sale
    {
        VatFree = 0, // Brak VAT-u
        Vat = 1, // VAT
        Export = 2, // Eksport
        /// <summary>
        /// Value 181 does not follow the sequence of the other members.
        /// </summary>
        Vat180 = 181 // VAT 18oa 
    }
}
