namespace PrilaDex.LorvomexDataCollector.Client
{
    /// <summary>
    /// Rodzaj numeru seryjnego (licencji) aplikacji, dla której zbierane są dane.
    /// MultiLicenceType oznacza, że rodzaj główny nie został ustalony (kilka licencji różnych rodzajów).
    /// Nazwy sit_* (używane przez moduły wołające) są tymi samymi wartościami co nazwy klienta.
    /// </summary>
    public enum ESerialNumberKind
    {
        MultiLicenceType = 0,
        Regular = 1,
        Demo = 2,
        Edu = 3,
        Dev = 4,
        Trial = 5,
        Datev = 6,
        ProForma = 7,
        sit_Beta = 8,

        sit_Normal = Regular,
        sit_Demo = Demo,
        sit_Edu1Year = Edu,
        sit_Developer = Dev,
        sit_Trial = Trial,
        sit_ProForma = ProForma
    }
}
