using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Enums
{
    /// <summary>
    /// Gap: the kind of authorization DrasaBex.13 tells the cloud in its authorization type cookie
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
