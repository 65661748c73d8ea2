/*
 * Shows a ControlNavigation of type T with a title and default size. openNewIfExists defaults to
 * false.
 */
using System.Drawing;
using Lorvomex.PodatekCukrowy.Controls.Winforms;

namespace Lorvomex.PodatekCukrowy.Interfaces.Services
{
    public interface INavigationService
    {
        T ShowControl<T>(string title, Size defaultSize, bool openNewIfExists = false) where T : ControlNavigation;
    }
}
