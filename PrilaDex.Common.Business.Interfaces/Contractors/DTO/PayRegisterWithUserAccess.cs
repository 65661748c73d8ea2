namespace PrilaDex.Common.Business.Interfaces.Contractors.DTO
{
    /// <summary>
    /// A register read together with whether the given user has access to it (a row of the user's registers).
    /// </summary>
    public class PayRegisterWithUserAccess : PayRegister
    {
        public bool UserHasAccess { get; set; }
    }
}
