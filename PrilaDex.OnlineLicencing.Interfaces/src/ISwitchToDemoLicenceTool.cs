namespace PrilaDex.OnlineLicencing.Interfaces
{
    /// <summary>
    /// Narzędzie przełączania na licencję demo.
    /// </summary>
    public interface ISwitchToDemoLicenceTool
    {
        void SwitchToDemoLicence();
    }
}
