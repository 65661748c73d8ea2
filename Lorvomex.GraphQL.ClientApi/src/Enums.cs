/*
 * Declares enumerations with numeric values; the first two pin explicit numbers and reserve 0, the
 * default of any unassigned field, for UNDEFINED.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.ComponentModel;

    public enum AcceptBeforeSendToFkScopeEnum
    {
        UNDEFINED = 0,
        ALL_DECREES = 1,
        EXCEPT_OWNS = 2
    }

    public enum AccountTypeEnum
    {
        UNDEFINED = 0,
        DOCUMENT = 1,
        KUP = 2,
        NKUP = 3,
        VAT = 4
    }

    /// <summary>
    /// Implicit values follow declaration order, so reordering members changes them.
    /// </summary>
    [Description("Status klucza API na podstawie wpisu w tabeli ApiKeyStatus")]
    public enum ApiKeyStatusType
    {
        [Description("Dla wpisu w tabeli ApiKeyStatus z flagą IsEnabled == true")]
        ENABLED,
        [Description("Dla wpisu w tabeli ApiKeyStatus z flagą IsEnabled == false")]
        DISABLED,
        [Description("Dla braku wpisu w tabeli ApiKeyStatus")]
        NEVER_ENABLED
    }
}
