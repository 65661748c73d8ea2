/*
 * Maps an application module code to its system type as a string extension, so
 * "HMF".ConvertAppModuleCodeToLorvomexSystemEnumType() yields Trade and "FKF" yields Accounting.
 */
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.API.Extensions
{
    public static class LorvomexSystemEnumTypeExtension
    {
        public static LorvomexSystemEnumType ConvertAppModuleCodeToLorvomexSystemEnumType(this string moduleCode)
        {
            // Matching is case-sensitive. Any other code, including null, gives Undefined.
            switch (moduleCode)
            {
                case "HMF":
                    return LorvomexSystemEnumType.Trade;
                case "FKF":
                    return LorvomexSystemEnumType.Accounting;
                // Unknown codes end here instead of throwing, so a caller that needs a known
                // system must check for Undefined itself.
                default:
                    return LorvomexSystemEnumType.Undefined;
            }
        }
    }
}
