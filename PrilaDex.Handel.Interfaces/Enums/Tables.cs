namespace PrilaDex.Handel.Interfaces.Enums
{
    /// <summary>
    /// Tables of the sales database, as a related document's DocumentTypeId names them. Their ids are not in
    /// the checkout: the values are negative so that no real id matches them, and such related documents go
    /// to the custom opener.
    /// </summary>
    public enum Tables
    {
        ForeignOrderDocumentElements = -1,
        DocumentModifications = -2,
        ParametersAdvanceInvoice = -3,
        ParametersPurchaseDocuments = -4,
        ParametersPayments = -5,
        OwnOrderDocumentElements = -6,
    }
}
