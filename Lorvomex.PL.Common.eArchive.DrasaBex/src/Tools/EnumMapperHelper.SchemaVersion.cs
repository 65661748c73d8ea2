using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
    internal static partial class EnumMapperHelper
    {
        /// <summary>
        /// The way back of MapSchemaVersion: the DTO schema version to the cloud one (UNDEFINED
        /// for UNDEFINED and any other value).
        /// </summary>
        public static KsefXsdVersion MapSchemaVersion(KSeFInvoiceSchemaVersion schemaVersion)
        {
            switch (schemaVersion)
            {
                case KSeFInvoiceSchemaVersion.V1:
                    return KsefXsdVersion.V11089;
                case KSeFInvoiceSchemaVersion.V2:
                    return KsefXsdVersion.V12648;
                case KSeFInvoiceSchemaVersion.V3:
                    return KsefXsdVersion.V13775;
                default:
                    return KsefXsdVersion.UNDEFINED;
            }
        }
    }
}
