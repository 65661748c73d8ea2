// Stand-in for PrilaDex.Cyvetro.CommonDocuments.ApplicationPlugin.CyvetroApplicationLinePlugin, the
// CommonDocuments plugin that describes the Cyvetro application line to the CommonDocuments client.
// That product is not part of this repository: the stand-in is the bare type the callers create.
namespace PrilaDex.Cyvetro.CommonDocuments.ApplicationPlugin
{
    public class CyvetroApplicationLinePlugin
    {
    }
}
