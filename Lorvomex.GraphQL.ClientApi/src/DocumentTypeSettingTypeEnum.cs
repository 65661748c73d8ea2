/*
 * Document kinds a setting applies to. UNDEFINED, being 0, is the default.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum DocumentTypeSettingTypeEnum
    {
        UNDEFINED,
        VAT,
        CORRECTIVE,
        SIMPLIFIED,
        ADVANCE_BILLING,
        CORRECTIVE_ADVANCE_BILLING
    }
}
