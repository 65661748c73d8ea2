/*
 * Refreshes a list as a whole, by record id, or by a key name and value.
 */
namespace PrilaDex.App.Interfaces.Lists
{
    public interface IListRefresh
    {
        void Refresh();
        void Refresh(int recordId);
        void Refresh(string keyName, object keyValue);
    }
}
