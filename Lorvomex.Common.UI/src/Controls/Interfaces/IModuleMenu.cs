using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls.Interfaces
{
    /// <summary>
    /// Menu modułu: elementy, które moduł dokłada do drzewa menu głównego okna (FOGS.Menu).
    /// </summary>
    public interface IModuleMenu : IEnumerable<IModuleMenuItem>
    {
    }

    /// <summary>
    /// Element menu modułu, umieszczany w predefiniowanym miejscu mapy menu albo pod własną ścieżką.
    /// </summary>
    public interface IModuleMenuItem
    {
        /// <summary>Identyfikator elementu w mapie menu</summary>
        String PathId { get; }

        /// <summary>Predefiniowane miejsce w menu (Custom: wg CustomLocation)</summary>
        MenuItemPredefinedLocation Location { get; }

        /// <summary>Własna ścieżka w menu (dla Location == Custom)</summary>
        ICustomModuleMenuItemLocation CustomLocation { get; }

        /// <summary>Element menu</summary>
        ToolStripMenuItem MenuItem { get; }

        /// <summary>Czy element jest ukryty</summary>
        Boolean Hidden { get; }
    }

    /// <summary>
    /// Moduł dostarczający menu.
    /// </summary>
    public interface IModuleMenuProvider
    {
        /// <summary>Menu modułu (null, gdy moduł nie ma menu)</summary>
        IModuleMenu Menu { get; }
    }

    /// <summary>
    /// Moduł konfigurowany w oknie opcji programu (WinForms): dostarcza strony opcji.
    /// </summary>
    public interface IWinFormsConfigurableModule
    {
        /// <summary>Strony opcji modułu (null lub pusta lista, gdy moduł nie ma opcji)</summary>
        List<IOptionsItem> Options { get; }
    }

    /// <summary>
    /// Kontrolka interfejsu użytkownika, którą można osadzić w oknie.
    /// </summary>
    public interface IUIControl
    {
        Control GetControl();
    }

    /// <summary>
    /// Strona opcji (okno opcji programu).
    /// </summary>
    public interface IOptionsItem
    {
        /// <summary>Tytuł strony</summary>
        string Title { get; }

        /// <summary>Kontrolka strony</summary>
        IUIControl Control { get; }

        void ApplyChanges();

        void CancelChanges();

        void RestoreDefaults();

        Boolean Changed();
    }
}
