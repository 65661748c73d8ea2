namespace PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces
{
    /// <summary>
    /// Sprawdza dostęp programisty (narzędzia PowerToys).
    /// </summary>
    public interface IPowerToysValidator
    {
        bool IsValid();
    }
}
