namespace PrilaDex.LorvomexDataCollector.Client
{
    /// <summary>
    /// Wynik zbierania danych: Continue - aplikacja działa dalej; Stop - użytkownik zrezygnował
    /// z formularza wymaganej akcji. cr_RefusedByUser (nazwa używana przez moduły wołające) to ta sama
    /// wartość co Stop.
    /// </summary>
    public enum ECollectionResult
    {
        Continue = 0,
        Stop = 1,

        cr_RefusedByUser = Stop
    }
}
