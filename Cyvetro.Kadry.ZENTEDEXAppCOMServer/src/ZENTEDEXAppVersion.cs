namespace Cyvetro.Kadry.ZENTEDEXAppCOMServer
{
    /// <summary>
    /// ProgID serwera OLE programu kadrowo-płacowego: identyfikator produktu i przyrostek wersji,
    /// razem np. "ZENTEDEX.Application.25.0". Wersja odpowiada wersji binariów 25.0 (2025).
    /// </summary>
    public static class ZENTEDEXAppVersion
    {
        public const string ZENTEDEXAppProgId = "ZENTEDEX.Application";

        public const string ZENTEDEXAppOLEVersion = ".25.0";
    }
}
