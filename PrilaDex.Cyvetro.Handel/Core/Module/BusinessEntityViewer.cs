using PrilaDex.Handel.Interfaces.Views;

namespace PrilaDex.Cyvetro.Handel.Core.Module
{
    public class BusinessEntityViewer : IBusinessEntityViewer
    {
    }
}
