/*
 * Declares one method, ShowPreviewForm, taking an entity id and a data name.
 */
namespace PrilaDex.Handel.Interfaces.Views
{
    public interface IBusinessEntityViewer
    {
        void ShowPreviewForm(int entityId, string dataName);
    }
}
