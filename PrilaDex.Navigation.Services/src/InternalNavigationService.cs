/*
 * Stores InternalNavigationItem entries in a dictionary keyed by path followed by title, so
 * registering the same pair again replaces the earlier entry. The service lists entries by path
 * and runs an entry's command by title and path.
 */
using PrilaDex.Navigation.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Navigation.Services
{
    public class InternalNavigationService : IInternalNavigationService
    {
        private Dictionary<string, InternalNavigationItem> itemsList = new Dictionary<string, InternalNavigationItem>();

        public ICollection<InternalNavigationItem> GetNavigationItems(string path)
        {
            // A null or empty path returns every entry, hidden ones included, in dictionary order.
            // Any other path returns only the visible entries with exactly that path, sorted by
            // Order.
            if (string.IsNullOrEmpty(path))
                return itemsList.Values.ToList();
            return itemsList.Values.Where(i => i.Visible && string.Equals(i.Path, path)).OrderBy(i => i.Order).ToList();
        }
            
        public void RegisterNavigationItem(InternalNavigationItem naviItem)
        {
            //dictionary: KEY Path + Title
            var key = GetKey(naviItem.Title, naviItem.Path);
            if (itemsList.ContainsKey(key))
                itemsList[key] = naviItem;
            else
                itemsList.Add(key, naviItem);
        }

        public void ExecuteNavigationItem(string title, string path)
        {
            InternalNavigationItem naviItem;
            itemsList.TryGetValue(GetKey(title, path), out naviItem);
            // An unknown title and path leave naviItem null, so nothing is executed.
            if (naviItem != null)
                naviItem.Command.Execute(naviItem.CommandParam);
        }

        private string GetKey(string title, string path)
        {
            // The key is a plain concatenation, so path "ab" with title "c" and path "a" with
            // title "bc" both give "abc" and share one entry.
            return path + title;
        }
    }
}
