/*
 * Holds the configuration key names used for lookups, mostly under a LorvomexKSeF prefix.
 * CloudClientConfig reads LogRequest and SendInvoiceDTOVersion from app settings by these keys,
 * and GetParam matches requested names against several of them as switch case labels, so those
 * must stay compile-time constants.
 */
namespace Lorvomex.PL.Common.eArchive.Infrastructure.Config
{
    public static class AppConfigConst
    {
        /// <summary>
        /// A property rather than a const, so it can't serve as a switch case label; it is used
        /// only as an app settings key.
        /// </summary>
        public static string LogRequest => "LorvomexKSeF:LogRequest";

        public const string AuthDomain = "LorvomexKSeF:Auth:Domain";
        public const string AuthClientId = "LorvomexKSeF:Auth:ClientId";
        public const string AuthTenantName = "LorvomexKSeF:Auth:TenantName";
        public const string AuthApiScope = "LorvomexKSeF:Auth:ApiScope";
        public const string PolicySignUpSignIn = "LorvomexKSeF:Auth:PolicySignUpSignIn";
        public const string eArchiveDomain = "LorvomexKSeF:Domain";
        public const string eArchiveApiDomain = "LorvomexKSeF:ApiDomain";
        public const string CompanyEnvironmentId = "LorvomexKSeF:CompanyEnvironmentId";
        public const string OrganizationEnvironmentId = "LorvomexKSeF:OrganizationEnvironmentId";

        public const string AuthAgentScope = "LorvomexKSeF:Auth:Agent:TokenScope";

        public const string SendInvoiceDTOVersion = "LorvomexKSeF:SendInvoiceDTOVersion";

        public const string eBiuroDomain = "eBiuro:Domain";

        public const string SodDomain = "SodCloud:Domain";
        public const string SodAuthApiScope = "SodCloud:Auth:ApiScope";

        public const string CloudDeclarationBaseUrl = "EDeclaration:BaseUrl";
    }
}
