/*
 * Declares enums for the overall state of an initialization and for its kinds of task; in both,
 * UNDEFINED is value 0 and so the default of an unset field.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum InitializationStatusEnum
    {
        UNDEFINED,
        NOT_INITIALIZED,
        PENDING,
        INITIALIZATION_COMPLETED,
        FAILED
    }

    public enum InitializationTaskTypeEnum
    {
        UNDEFINED,
        IS_DESKTOP_CONNECTED,
        SAVE_CONTRACTORS,
        SAVE_FINANCIAL_YEARS,
        SAVE_ACCOUNTS,
        SAVE_DICTIONARIES,
        SAVE_DICTIONARY_ELEMENTS,
        COMPLETE_INITIALIZATION,
        MAP_ACCOUNTS_TO_NEW_VALUES,
        SAVE_VAT_REGISTRIES,
        SAVE_DOCUMENT_TYPES
    }
}
