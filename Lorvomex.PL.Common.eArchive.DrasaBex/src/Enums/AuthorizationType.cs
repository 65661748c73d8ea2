using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Enums
{
    /// <summary>
    /// The kind of authorization DrasaBex.SendToEArchive tells the cloud in its authorization type cookie
    /// (the code is the cookie value).
    /// </summary>
    public enum AuthorizationType
    {
        [Code("Token")]
        Token,

        [Code("TokenAndCertificate")]
        TokenAndCertificate
    }
}
