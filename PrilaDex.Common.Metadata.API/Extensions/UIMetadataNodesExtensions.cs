/*
 * Sorts the kinds of UI metadata nodes into groups, each method a switch that returns true for the
 * kinds it lists and false for every other kind, including enum values with no listed case. The
 * methods keep no state and can be called in any order. IsSimple is the only one that builds on
 * the others: besides its own list, it accepts any kind that either drop-down test accepts, except
 * ComplexTypeDropDownList, which it rejects by name. The command-item and command-container lists
 * share no kind, nor do the standard and server-mode drop-down lists.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;

namespace PrilaDex.Common.Metadata.API.Extensions
{
    /// <summary>
    /// Groups of UI metadata nodes, as the renderer and the UI metadata services treat them.
    /// </summary>
    public static class UIMetadataNodesExtensions
    {
        /// <summary>
        /// Nodes that stand for one command (an operation the user runs).
        /// </summary>
        public static bool IsCommandItem(this UIMetadataNodes node)
        {
            // Only the ten kinds below give true; the containers that hold these items are tested
            // by IsCommandContainer, whose list shares none of them (ContextButtonItem is an item
            // here, ContextButton a container there).
            switch (node)
            {
                case UIMetadataNodes.CommandButton:
                case UIMetadataNodes.ContextButtonItem:
                case UIMetadataNodes.DropDownMenuItem:
                case UIMetadataNodes.MenuItem:
                case UIMetadataNodes.UIButton:
                case UIMetadataNodes.UICommand:
                case UIMetadataNodes.UIContextMenuOperation:
                case UIMetadataNodes.UIDataOperation:
                case UIMetadataNodes.UIKeyBinding:
                case UIMetadataNodes.UIMultiButton:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Nodes that hold command items (toolbars, menus, button sets).
        /// </summary>
        public static bool IsCommandContainer(this UIMetadataNodes node)
        {
            switch (node)
            {
                // The three toolbar kinds, the button sets, the menu and context-menu kinds, the
                // simple bar and the keyboard shortcuts set count as holders of command items.
                case UIMetadataNodes.Toolbar:
                case UIMetadataNodes.TopToolbar:
                case UIMetadataNodes.BottomToolbar:
                case UIMetadataNodes.Buttons:
                case UIMetadataNodes.ButtonContainer:
                case UIMetadataNodes.ContextMenu:
                case UIMetadataNodes.UIContextMenu:
                case UIMetadataNodes.ContextButton:
                case UIMetadataNodes.DropDownMenu:
                case UIMetadataNodes.UIMenu:
                case UIMetadataNodes.SimpleBar:
                case UIMetadataNodes.KeyboardShortcuts:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Nodes of complex data: containers whose children are items of fields.
        /// </summary>
        public static bool IsComplex(this UIMetadataNodes node)
        {
            switch (node)
            {
                // UIMetadata itself counts as complex, so the root of a metadata tree is grouped
                // with tabs, expanders, grids and rows.
                case UIMetadataNodes.UIMetadata:
                case UIMetadataNodes.VerticalItem:
                case UIMetadataNodes.HorizontalItem:
                case UIMetadataNodes.ExpanderView:
                case UIMetadataNodes.Tab:
                case UIMetadataNodes.Tabs:
                case UIMetadataNodes.TabItem:
                case UIMetadataNodes.Grid:
                case UIMetadataNodes.TreeGrid:
                case UIMetadataNodes.GridItem:
                case UIMetadataNodes.DetailedGridItem:
                case UIMetadataNodes.Row:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Drop-down lists whose items are read at once (not in server mode).
        /// </summary>
        public static bool IsStandardDropDownList(this UIMetadataNodes node)
        {
            // These lists feed IsSimple's default branch, so adding a kind here also makes
            // IsSimple true for it unless IsSimple names it first.
            switch (node)
            {
                case UIMetadataNodes.DropDownList:
                case UIMetadataNodes.SimpleTypeDropDownList:
                // ComplexTypeDropDownList is a standard drop-down here, but IsSimple returns false
                // for it by its own case.
                case UIMetadataNodes.ComplexTypeDropDownList:
                case UIMetadataNodes.ComboBoxWithEdit:
                case UIMetadataNodes.LabelWithIntValueAndLookUpEdit:
                case UIMetadataNodes.LabelWithStringValueAndLookUpEdit:
                case UIMetadataNodes.LabelWithDecimalValueAndLookUpEdit:
                case UIMetadataNodes.LabelWithDoubleValueAndLookUpEdit:
                case UIMetadataNodes.LabelWithIntValueAndComboBoxEdit:
                case UIMetadataNodes.LabelWithStringValueAndComboBoxEdit:
                case UIMetadataNodes.LabelWithDecimalValueAndComboBoxEdit:
                case UIMetadataNodes.LabelWithDoubleValueAndComboBoxEdit:
                case UIMetadataNodes.LabelWithStringValueAndCheckedComboBoxEdit:
                case UIMetadataNodes.LabelWithStringValueAndTokenComboBoxEdit:
                case UIMetadataNodes.LabelWithConcatenateListValueAndLookUpEdit:
                case UIMetadataNodes.LabelWithTreeListValueAndLookUpEdit:
                // The grid-column forms of the editors are listed beside their label forms, so a
                // drop-down counts the same in a form and in a grid.
                case UIMetadataNodes.IntValueAndLookUpEditColumn:
                case UIMetadataNodes.StringValueAndLookUpEditColumn:
                case UIMetadataNodes.DecimalValueAndLookUpEditColumn:
                case UIMetadataNodes.DoubleValueAndLookUpEditColumn:
                case UIMetadataNodes.IntValueAndComboBoxEditColumn:
                case UIMetadataNodes.StringValueAndComboBoxEditColumn:
                case UIMetadataNodes.StringValueAndComboBoxEditColumnReadOnly:
                case UIMetadataNodes.DecimalValueAndComboBoxEditColumn:
                case UIMetadataNodes.DoubleValueAndComboBoxEditColumn:
                case UIMetadataNodes.StringValueAndCheckedComboBoxEditColumn:
                case UIMetadataNodes.TextEditorStringDictionaryDropDown:
                case UIMetadataNodes.TextEditorIntegralNumbersDictionaryDropDown:
                case UIMetadataNodes.TextEditorDecimalNumbersDictionaryDropDown:
                case UIMetadataNodes.TextEditorDoubleNumbersDictionaryDropDown:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Drop-down lists that read their items page by page from a server-mode source.
        /// </summary>
        public static bool IsServerModeDropDownList(this UIMetadataNodes node)
        {
            // Only the int-valued look-up editors have server-mode kinds: two label forms and two
            // column forms, each with a refreshable variant. None of them is in the standard list
            // above.
            switch (node)
            {
                case UIMetadataNodes.LabelWithIntValueAndLookUpEditServerMode:
                case UIMetadataNodes.LabelWithIntValueAndLookUpEditServerModeRefreshable:
                case UIMetadataNodes.IntValueAndLookUpEditColumnServerMode:
                case UIMetadataNodes.IntValueAndLookUpEditColumnServerModeRefreshable:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Items that show no data value (labels, icons, separators of the form).
        /// </summary>
        public static bool IsDataless(this UIMetadataNodes node)
        {
            // None of these kinds is in IsSimple's own list or in either drop-down list, so
            // IsSimple is false for each of them.
            switch (node)
            {
                case UIMetadataNodes.SimpleLabel:
                case UIMetadataNodes.LabelControl:
                case UIMetadataNodes.SimpleIcon:
                case UIMetadataNodes.IconItem:
                case UIMetadataNodes.IconWithText:
                case UIMetadataNodes.FreeField:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Items bound to one simple value of the data (the renderer reads the value at the item's path before it
        /// makes the item): the text, number, date, flag and code fields and the drop-down lists of a simple value.
        /// </summary>
        public static bool IsSimple(this UIMetadataNodes node)
        {
            // Text, number, date, bool and code editors are named here; drop-down kinds reach the
            // default branch and are decided by the two drop-down tests.
            switch (node)
            {
                case UIMetadataNodes.LabelWithObject:
                case UIMetadataNodes.LabelWithTextValue:
                case UIMetadataNodes.CheckListBoxTextValueItem:
                case UIMetadataNodes.TextBoxWithMultiLine:
                case UIMetadataNodes.LabelWithMultiLineText:
                case UIMetadataNodes.LabelWithMultiLineTextValueInPopup:
                case UIMetadataNodes.TextBoxWithMultiLineAndPopup:
                case UIMetadataNodes.RichEditBox:
                case UIMetadataNodes.LabelWithHyperlink:
                case UIMetadataNodes.TextBoxWithHyperlink:
                // Each numeric type has a label form and a text-box form; the numeric drop-downs
                // are not listed here but come in through the default branch.
                case UIMetadataNodes.LabelWithShort:
                case UIMetadataNodes.TextBoxWithShort:
                case UIMetadataNodes.LabelWithInt:
                case UIMetadataNodes.TextBoxWithInt:
                case UIMetadataNodes.LabelWithLong:
                case UIMetadataNodes.TextBoxWithLong:
                case UIMetadataNodes.LabelWithDouble:
                case UIMetadataNodes.TextBoxWithDouble:
                case UIMetadataNodes.LabelWithDecimal:
                case UIMetadataNodes.TextBoxWithDecimal:
                case UIMetadataNodes.LabelWithDateTime:
                case UIMetadataNodes.TextBoxWithDateTime:
                // The radio-button, check-box and check-list items are bound to one bool value
                // each, so they count as simple.
                case UIMetadataNodes.RadioButtonItem:
                case UIMetadataNodes.LabelWithBool:
                case UIMetadataNodes.CheckListBoxBoolItem:
                case UIMetadataNodes.CheckBoxItem:
                case UIMetadataNodes.CodeEditor:
                case UIMetadataNodes.CodeTextBoxWithIntellisense:
                    return true;
                // Without this case the default branch would return true, since
                // IsStandardDropDownList accepts ComplexTypeDropDownList.
                case UIMetadataNodes.ComplexTypeDropDownList:
                    return false;
                default:
                    // LabelWithIntValueAndLookUpEditServerMode reaches here, fails the standard
                    // test and passes the server-mode test, so it is simple; UIButton fails both
                    // and gives false.
                    return node.IsStandardDropDownList() || node.IsServerModeDropDownList();
            }
        }
    }
}
