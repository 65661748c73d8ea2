// Stand-in for PrilaDex.CommonDocuments.Loader.LoaderService of the CommonDocuments client, which starts
// the CommonDocuments loader for an application line (Lorvomex.MultiCompanyActions starts it before a database conversion).
// That product is not part of this repository: this stand-in only keeps the plugin it was started with.
namespace PrilaDex.CommonDocuments.Loader
{
    using PrilaDex.Cyvetro.CommonDocuments.ApplicationPlugin;

    public static class LoaderService
    {
        /// <summary>
        /// The plugin of the last Start; null before the first.
        /// </summary>
        public static CyvetroApplicationLinePlugin Plugin { get; private set; }

        public static void Start(CyvetroApplicationLinePlugin plugin)
        {
            Plugin = plugin;
        }
    }
}
