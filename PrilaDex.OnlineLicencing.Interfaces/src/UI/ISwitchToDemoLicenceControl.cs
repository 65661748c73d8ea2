namespace PrilaDex.OnlineLicencing.Interfaces.UI
{
    /// <summary>
    /// Kontrolka przełączenia na licencję demo.
    /// </summary>
    public interface ISwitchToDemoLicenceControl
    {
    }
}
