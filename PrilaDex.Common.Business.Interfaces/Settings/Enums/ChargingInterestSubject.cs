namespace PrilaDex.Common.Business.Interfaces.Settings.Enums
{
    /// <summary>
    /// The subject interest is charged for; its value is what the interest rates store as their
    /// subject. The code names none of its members.
    /// </summary>
    public enum ChargingInterestSubject : short
    {
    }
}
