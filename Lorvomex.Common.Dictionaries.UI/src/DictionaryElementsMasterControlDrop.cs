/*
 * Two variants of the dictionary element master control, one used as a drop-down and one as a
 * selection window, plus the exception type for this UI assembly. Both variants turn off
 * LoadOnEnter and ReadOnLoad in their constructors, so data is not read just because the control
 * is loaded or entered. Both build the same text search toolbar from FElements fields. The
 * toolbars differ only in the final string key passed to CreateSearchToolStrip.
 */
using System;
using System.Windows.Forms;

using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Dictionaries;
using Lorvomex.Common.Users;
using Lorvomex.Common.UI;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Resources;
using Lorvomex.Common.StructTree;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Dictionaries;

namespace Lorvomex.Common.Dictionaries.UI
{
    // *****************************************************************
    #region DictionaryElementsMasterControlDrop

    // kontrolka zarzady elementami drzewiastego slownika do uzytku jako drop
    [DaltedorADMHelpAttribute(HelpKeyWord = "176180")]
    public class DictionaryElementsMasterControlDrop : DictionaryElementsMasterControl
    {
        // konstruktor bezparametrowy
        public DictionaryElementsMasterControlDrop()
        : this((TomatoMode)FDictionaryElement.DefaultTomatoMode)
        {
            // The chained constructor has already cleared both flags; clearing them again here
            // keeps them false for this entry point as well.
            LoadOnEnter = ReadOnLoad = false;
        }

        // konstruktor pelny
        public DictionaryElementsMasterControlDrop(TomatoMode tomatoMode)
        : base(tomatoMode)
        {
            // This runs after the base constructor, so it overrides whatever values the base set
            // for these two flags.
            LoadOnEnter = ReadOnLoad = false;
        }

        // tworzy toolstrip do szukania elementu
        protected override void SetupSearchToolStrip()
        {
            TextSearchField[] txtFields;
            // The out parameter is filled by GetTextSearchFields and then passed as it is to the
            // toolbar builder.
            Lorvomex.Common.StructTree.Struct.FElements.GetTextSearchFields(out txtFields);
            // Only the last key ("...Drop" here, "...Select" in the selection variant) tells the
            // two toolbars apart, so it must stay distinct per variant.
            CreateSearchToolStrip(false, txtFields, "Szukaj elementu...", "SearchDictionaryElementDrop");
        }
    }

    #endregion // DictionaryElementsMasterControlDrop

    // *****************************************************************
    #region SelectDictionaryElementsMasterControl

    // kontrolka zarzady elementami sslownika do uzytku jako okno wyboru
    [DaltedorADMHelpAttribute(HelpKeyWord = "176180")]
    public class SelectDictionaryElementsMasterControl : DictionaryElementsMasterControl
    {
        // konstruktor bezparametrowy
        public SelectDictionaryElementsMasterControl()
        : this(null, (TomatoMode)FDictionaryElement.DefaultTomatoMode)
        {
            // The chained constructor passes null as the element kind id, so this entry point sets
            // no element kind.
            LoadOnEnter = ReadOnLoad = false;
        }

        // konstruktor pelny
        public SelectDictionaryElementsMasterControl(IIdentifier elementKindId, TomatoMode tomatoMode)
        : base(elementKindId, tomatoMode)
        {
            LoadOnEnter = ReadOnLoad = false;
            // Only the selection variant sets the Double selection mode and places the details
            // button externally; the drop variant keeps the base defaults.
            WorkAsSelectionWindow = WorkAsSelectionWindowMode.Double;
            DetailsButtonLocation = DaltedorToolStripItemLocation.External;
        }

        // tworzy toolstrip do szukania elementu
        protected override void SetupSearchToolStrip()
        {
            TextSearchField[] txtFields;
            Lorvomex.Common.StructTree.Struct.FElements.GetTextSearchFields(out txtFields);
            CreateSearchToolStrip(false, txtFields, "Szukaj elementu...", "SearchDictionaryElementSelect");
        }
    }

    #endregion // SelectDictionaryElementsMasterControl

    // *****************************************************************
    #region wyjatki

    public class DictionariesUIxceptions : EVRIVIKException
    {
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create the exception.
        /// </summary>
        internal DictionariesUIxceptions(string msg) : base(msg) { }
    }

    #endregion // wyjatki
}
