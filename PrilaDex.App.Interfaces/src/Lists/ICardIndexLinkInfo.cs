/*
 * Supplies link filter criteria; ICardIndexGrid inherits this interface.
 */
namespace PrilaDex.App.Interfaces.Lists
{
    public interface ICardIndexLinkInfo
    {
        LinkFilterCriteria GetLinkFilterCriteria();
    }
}
