namespace PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces
{
    /// <summary>
    /// Wybiera TargetId licencji predefiniowanej (np. próbnej) danego rodzaju.
    /// </summary>
    public interface IPredefinedLicenceSelector
    {
        string GetLicenceTargetId(string licenceKind);
    }
}
