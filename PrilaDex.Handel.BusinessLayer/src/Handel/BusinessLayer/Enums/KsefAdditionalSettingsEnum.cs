/*
 * Keys for Ksef additional settings, stored as short. Members count up from ClientNumber = 1 to
 * Receiver = 24; ContractorDepartmentNameForThirdParty is pinned to 27, so 25 and 26 match no
 * member and UniquePositionIdentifier becomes 28.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum KsefAdditionalSettingsEnum : short
    {
        ClientNumber = 1,

        BankAccount,

        DocumentFooter,

        DeliveryAddress,

        RelatedDocuments,

        PositionAdditionalFields_GTIN,

        PositionAdditionalFields_PKWiU,

        PositionAdditionalFields_CN,

        PositionAdditionalFields_PKOB,

        PositionAdditionalFields_Index,

        PositionAdditionalFields_ExciseTaxAmount,

        PercentDiscount,

        AdditionalInformation,

        DocumentSupplierType,

        FA3StartDate,

        SellerGln,

        SellerEori,

        BuyerGlnFromCustomerField,

        BuyerEoriFromCustomerField,

        TaxpayerStatus,

        Deliveries,

        OwnInvoicingFooter,

        DocumentDescription,
        Receiver,
        ContractorDepartmentNameForThirdParty = 27,
        UniquePositionIdentifier
    }

    /// <summary>
    /// Yes/No value for the UniquePositionIdentifier setting; No is 0 and the default.
    /// </summary>
    public enum KsefAdditionalSettingsUniquePositionIdentifierEnum : short
    {
        Yes = 1,
        No = 0
    }
}
