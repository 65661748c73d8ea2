/*
 * Kinds of decree line. UNDEFINED (0) is the default, and the others relate to a position, tax or
 * the document.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum DecreeLineTypeEnum
    {
        UNDEFINED,
        POSITION_RELATED,
        TAX,
        DOCUMENT_RELATED
    }
}
