/*
 * Declares DocumentPositionsDimensionsViewer, implementing the view interface
 * IPositionsDimensionsViewer, without members.
 */
using PrilaDex.Handel.Interfaces.Views;

namespace PrilaDex.Handel.ApplicationLayer.Documents.Services
{
    public class DocumentPositionsDimensionsViewer : IPositionsDimensionsViewer
    {
    }
}
