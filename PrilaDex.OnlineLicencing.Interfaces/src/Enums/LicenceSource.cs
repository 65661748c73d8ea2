namespace PrilaDex.OnlineLicencing.Interfaces.Enums
{
    /// <summary>
    /// Źródło licencji: lokalne (licencja firmy) albo zewnętrzne (licencja ze wspólnej, zewnętrznej bazy danych).
    /// Local musi mieć wartość mniejszą niż External (raport stanu licencji przechodzi po wartościach od 0 w górę).
    /// Pozostałe nazwy są synonimami tych dwóch wartości, tak jak używa ich kod wywołujący.
    /// </summary>
    public enum LicenceSource
    {
        /// <summary>
        /// Licencja lokalna.
        /// </summary>
        Local = 0,

        /// <summary>
        /// Licencja zewnętrzna.
        /// </summary>
        External = 1,

        /// <summary>
        /// Źródło domyślne, czyli licencja lokalna.
        /// </summary>
        Default = Local,

        /// <summary>
        /// Licencja lokalna.
        /// </summary>
        File = Local,

        /// <summary>
        /// Licencja lokalna (sprawdzana m.in. dla licencji demo).
        /// </summary>
        HardLock = Local,

        /// <summary>
        /// Licencja zewnętrzna, przechowywana we wspólnej bazie danych.
        /// </summary>
        Database = External,

        /// <summary>
        /// Licencja zewnętrzna.
        /// </summary>
        Cloud = External
    }
}
