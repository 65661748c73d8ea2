/*
 * Category kind. UNDEFINED is 0, the default for an unset field.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum CategoryTypeEnum
    {
        UNDEFINED,
        DEFAULT,
        CUSTOM
    }
}
