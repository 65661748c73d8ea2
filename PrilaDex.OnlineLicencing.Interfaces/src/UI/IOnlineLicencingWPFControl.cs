namespace PrilaDex.OnlineLicencing.Interfaces.UI
{
    /// <summary>
    /// Kontrolka licencji (lista, szczegóły i XML licencji).
    /// </summary>
    public interface IOnlineLicencingWPFControl
    {
    }
}
