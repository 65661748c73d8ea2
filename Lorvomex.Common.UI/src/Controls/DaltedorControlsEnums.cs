using System;
using DevExpress.XtraBars.Docking;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Gdzie pokazywany jest element paska narzędzi kontrolki zarządzanej: Internal - poza paskami okna,
    /// External - na pasku okna (rodzica), ExternalPreferred - na pasku, który o niego prosi.
    /// </summary>
    public enum DaltedorToolStripItemLocation
    {
        Internal = 0,
        External = 1,
        ExternalPreferred = 2,
        /// <summary>
        /// Na pasku u góry kontrolki.
        /// </summary>
        Top = 3,
        /// <summary>
        /// Na pasku u dołu kontrolki.
        /// </summary>
        Bottom = 4,
        /// <summary>
        /// Na pasku z prawej strony kontrolki.
        /// </summary>
        Right = 5
    }

    /// <summary>
    /// Stan przycisku z trzema stanami (np. DaltedorCheckBox).
    /// </summary>
    public enum DaltedorAdvancedButtonState
    {
        NotDefined = 0,
        Checked = 1,
        Unchecked = 2
    }

    /// <summary>
    /// Styl tła/ramki przycisku.
    /// </summary>
    public enum DaltedorAdvancedButtonStyle
    {
        Default = 0,
        WindowsXP = 1
    }

    /// <summary>
    /// Obrót napisu przycisku.
    /// </summary>
    public enum DaltedorSimpleRotationState
    {
        Normal = 0,
        Horizontal = 1
    }

    /// <summary>
    /// Tryb pracy mastera jako okna wyboru: No - zwykła lista; Single - wybór jednego elementu
    /// (Użyj zamyka okno); Double - okno wyboru, które po Użyj pozostaje otwarte.
    /// </summary>
    public enum WorkAsSelectionWindowMode
    {
        No = 0,
        Single = 1,
        Double = 2,
        /// <summary>
        /// Kontrolka nie pracuje jako okno wyboru (to samo co No).
        /// </summary>
        NotUsing = No
    }

    /// <summary>
    /// Akcje zaznaczania elementów listy.
    /// </summary>
    public enum SelectingActions
    {
        SelectingAll,
        UnselectingAll,
        InvertingSelection
    }

    /// <summary>
    /// Układ kontrolki master-detail.
    /// </summary>
    public enum MasterDetailLayout
    {
        MastersTabbed = 0,
        MastersDockedDetailsTabbed = 1
    }

    /// <summary>
    /// Miejsce dokowania panelu kontrolki DaltedorTabAndDockControl; przechodzi wprost na i z
    /// DevExpress DockingStyle (panel.Dock).
    /// </summary>
    [Serializable]
    public struct DaltedorDockStyle
    {
        private DockingStyle style;

        private DaltedorDockStyle(DockingStyle style)
        {
            this.style = style;
        }

        public static readonly DaltedorDockStyle DockLeft = new DaltedorDockStyle(DockingStyle.Left);

        public static implicit operator DockingStyle(DaltedorDockStyle dockStyle)
        {
            return dockStyle.style;
        }

        public static implicit operator DaltedorDockStyle(DockingStyle style)
        {
            return new DaltedorDockStyle(style);
        }

        public override string ToString()
        {
            return style.ToString();
        }
    }
}

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Predefiniowane miejsce elementu menu modułu w mapie menu (FOGS.Menu, CL2ID).
    /// </summary>
    public enum MenuItemPredefinedLocation
    {
        Custom = 0,
        System,
        Edit,
        Tools,
        Help,
        Window,
        Administration,
        Company,
        Folders,
        Activation,
        VBA,
        EBOK,
        UserDefinedWindow,
        ApplicationSettings,
        CommonMenu,
        Other
    }
}

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Rozmiary ikon elementów menu (skala listy obrazków FResources.GetImageList).
    /// </summary>
    public static class MenuImageSize
    {
        public const int Large32x32 = 32;
    }
}
