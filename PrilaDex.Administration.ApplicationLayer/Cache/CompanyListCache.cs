using System.Collections.Concurrent;

namespace PrilaDex.Administration.ApplicationLayer.Cache
{
    /// <summary>
    /// The company lists read from the database servers, kept by server so the list is not read
    /// again each time it is shown. Clear drops them all, so the next listing is read fresh (the
    /// users module clears it after a company database is detached).
    /// </summary>
    public static class CompanyListCache
    {
        private static readonly ConcurrentDictionary<string, object> companyLists = new ConcurrentDictionary<string, object>();

        public static void Clear()
        {
            companyLists.Clear();
        }
    }
}
