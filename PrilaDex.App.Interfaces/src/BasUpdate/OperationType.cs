namespace PrilaDex.App.Interfaces.BasUpdate
{
    /// <summary>
    /// Reload is -1, outside the range used by row changes.
    /// </summary>
    public enum OperationType
    {
        Reload = -1,
        Insert = 2,
        Update = 3,
        Delete = 4,
        // Operations its callers name: a table-wide notice that any row may have changed, and a notice that
        // only asks listeners to refresh.
        AnyOperation_BedePoleModyfikowane,
        NotificationOnly,
        // The business-data notice LorvomexSodInvoiceImportService (Lorvomex.PL.Common.eArchive.ApplicationLayer) publishes for Sod.DK
        BusinessData,
        // A notice that a row changed its place in its list (named by the trade dictionaries' BAS update switch).
        PositionChange
    }
}
