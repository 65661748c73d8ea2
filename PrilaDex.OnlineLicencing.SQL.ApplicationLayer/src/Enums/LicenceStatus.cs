namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Enums
{
    /// <summary>
    /// Stan licencji (lub funkcjonalności) pokazywany w szczegółach licencji.
    /// </summary>
    public enum LicenceStatus
    {
        /// <summary>Brak wybranej licencji.</summary>
        None,
        /// <summary>Licencja aktywna.</summary>
        Active,
        /// <summary>Licencja aktywna, bliska wygaśnięcia.</summary>
        Expiring,
        /// <summary>Licencja wygasła.</summary>
        Expired,
        /// <summary>Licencja nieaktywna.</summary>
        Inactive
    }
}
