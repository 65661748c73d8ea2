namespace PrilaDex.LorvomexDataCollector.Client.UI
{
    /// <summary>
    /// Zdarzenie kontrolki formularza bez danych (np. kliknięcie przycisku).
    /// </summary>
    public delegate void ActionHandler();

    /// <summary>
    /// Zdarzenie kontrolki formularza z dwiema wartościami (np. nazwa pola i jego wartość).
    /// </summary>
    public delegate void ActionHandler<T1, T2>(T1 arg1, T2 arg2);
}
