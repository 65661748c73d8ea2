using PrilaDex.App.Interfaces.Enums;

namespace Lorvomex.Common.UI.Controls.Interfaces
{
    /// <summary>
    /// Pokazuje kontrolkę (WPF) w oknie programu: jako okno modalne albo zwykłe okno.
    /// </summary>
    public interface IShowWindow
    {
        /// <summary>
        /// Pokazuje kontrolkę w oknie modalnym; wynik jak wynik okna dialogowego WPF (null - okno zamknięte bez odpowiedzi).
        /// </summary>
        bool? ShowDialog(object control, string title = null, WindowLayoutType windowLayoutType = WindowLayoutType.ShellHolder);

        /// <summary>
        /// Pokazuje kontrolkę w zwykłym oknie; isSingleInstanceWindow - gdy okno z kontrolką tego typu jest już otwarte, zostaje ono uaktywnione.
        /// </summary>
        bool? ShowWindow(object control, string title = null, WindowLayoutType windowLayoutType = WindowLayoutType.ShellHolder, bool isSingleInstanceWindow = true);
    }
}
