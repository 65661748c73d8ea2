/*
 * Shows and edits the extended attributes of one dictionary element, or of the dictionary itself
 * when no element is set, in a grid bound to a local list. Setting Element or Dictionary refills
 * the list from that object's ExtendedAttributes. Each add or delete first passes the base
 * permission check, MayChangeAttributes and ValidateAttributesChange, then changes the list and
 * writes the whole list back onto the element, or else the dictionary, without saving; saving is
 * left to the owning control. Derived classes narrow permissions and validation by overriding the
 * two virtual hooks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraGrid.Columns;

using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Dictionaries.UI
{
    /// <summary>
    /// Lista atrybutów rozszerzonych elementu słownika (albo samego słownika - DictionaryAttributesControl), edytowana
    /// w miejscu: dodanie i usunięcie atrybutu zmienia tablicę ExtendedAttributes edytowanego obiektu, który zapisuje
    /// kontrolka nadrzędna. Zmiany dopuszcza MayChangeAttributes i sprawdza ValidateAttributesChange.
    /// </summary>
    [DaltedorADMHelp(HelpKeyWord = "176180")]
    public class DictionaryElementAttributesControl : DaltedorMasterGrid
    {
        /// <summary>
        /// One list for the control's lifetime: it is both ControlDataObject and what
        /// PrepareDataObject returns, so refills clear and reuse it instead of replacing it.
        /// </summary>
        private readonly DaltedorBindingList<CExAttribute> attributes = new DaltedorBindingList<CExAttribute>();
        private IElement element;
        private IDict dictionary;

        protected GridColumn gridColumnName;
        protected GridColumn gridColumnTitle;
        protected GridColumn gridColumnValue;
        protected GridColumn gridColumnInherited;

        public DictionaryElementAttributesControl()
        {
            // Nothing is read on load or on entry; the list is filled only through the Element and
            // Dictionary setters.
            ReadOnLoad = false;
            LoadOnEnter = false;
            SetupGridView();
            ControlDataObject = attributes;
        }

        private void SetupGridView()
        {
            View.Columns.Clear();

            gridColumnName = new GridColumn();
            gridColumnName.Caption = "Nazwa";
            gridColumnName.FieldName = "Name";
            // Name cannot be edited in the grid; Title and Value can.
            gridColumnName.OptionsColumn.AllowEdit = false;
            gridColumnName.Visible = true;
            gridColumnName.VisibleIndex = 0;
            View.Columns.Add(gridColumnName);

            gridColumnTitle = new GridColumn();
            gridColumnTitle.Caption = "Tytuł";
            gridColumnTitle.FieldName = "Title";
            gridColumnTitle.Visible = true;
            gridColumnTitle.VisibleIndex = 1;
            View.Columns.Add(gridColumnTitle);

            gridColumnValue = new GridColumn();
            gridColumnValue.Caption = "Wartość";
            gridColumnValue.FieldName = "Value";
            gridColumnValue.Visible = true;
            gridColumnValue.VisibleIndex = 2;
            View.Columns.Add(gridColumnValue);

            // Atrybut odziedziczony ze słownika; kolumna pokazywana na liście atrybutów słownika.
            gridColumnInherited = new GridColumn();
            gridColumnInherited.Caption = "Dziedziczony";
            gridColumnInherited.FieldName = "InheritedFlag";
            gridColumnInherited.Visible = false;
            View.Columns.Add(gridColumnInherited);
        }

        protected override object PrepareDataObject()
        {
            return attributes;
        }

        protected override string GetDataName(Object data)
        {
            return "Elements";
        }

        /// <summary>
        /// Edytowany element; jego atrybuty wypełniają listę.
        /// </summary>
        public IElement Element
        {
            get { return element; }
            set
            {
                element = value;
                // A null element clears the list even when a dictionary is set; the dictionary's
                // attributes come back only when Dictionary is assigned again.
                Fill(element != null ? element.ExtendedAttributes : null);
            }
        }

        /// <summary>
        /// Słownik edytowanego elementu albo edytowany słownik; bez elementu jego atrybuty wypełniają listę.
        /// </summary>
        public IDict Dictionary
        {
            get { return dictionary; }
            set
            {
                dictionary = value;
                // While an element is set, a new dictionary is only stored and the element's
                // attributes stay in the list.
                if (element == null)
                    Fill(dictionary != null ? dictionary.ExtendedAttributes : null);
            }
        }

        private void Fill(IExAttribute[] source)
        {
            attributes.Clear();
            if (source != null)
            {
                foreach (IExAttribute attr in source)
                    attributes.Add(attr as CExAttribute ?? new CExAttribute(attr));
            }
        }

        private void StoreAttributes()
        {
            // A new array is built each time and replaces the target's ExtendedAttributes whole;
            // the element wins over the dictionary, and with neither set nothing is stored.
            IExAttribute[] extendedAttributes = attributes.Cast<IExAttribute>().ToArray();
            if (element != null)
                element.ExtendedAttributes = extendedAttributes;
            else if (dictionary != null)
                dictionary.ExtendedAttributes = extendedAttributes;
        }

        /// <summary>
        /// Czy atrybuty edytowanego obiektu można zmienić zmianą danego rodzaju; outMsg - powód odmowy.
        /// </summary>
        protected virtual bool MayChangeAttributes(DataChangeType changeType, out string outMsg)
        {
            outMsg = null;
            // By default every kind of change is allowed once there is an object to write to.
            return element != null || dictionary != null;
        }

        /// <summary>
        /// Sprawdza zmianę atrybutów (lista zmienionych atrybutów) przed jej wprowadzeniem.
        /// </summary>
        protected virtual IResult ValidateAttributesChange(List<IExAttribute> list, DataChangeType changeType)
        {
            return new CResult("ValidateAttributesChange");
        }

        public override bool MayEdit(out string outMsg)
        {
            if (!base.MayEdit(out outMsg))
                return false;
            return MayChangeAttributes(DataChangeType.Modify, out outMsg);
        }

        public override bool MayAdd(out string outMsg)
        {
            if (!base.MayAdd(out outMsg))
                return false;
            return MayChangeAttributes(DataChangeType.Add, out outMsg);
        }

        public override bool MayDelete(out string outMsg)
        {
            if (!base.MayDelete(out outMsg))
                return false;
            return MayChangeAttributes(DataChangeType.Delete, out outMsg);
        }

        /// <summary>
        /// Dodaje nowy atrybut do listy (bez zapisu: zapisuje kontrolka nadrzędna razem z obiektem).
        /// </summary>
        public override bool OnAddNewRow()
        {
            string outMsg;
            if (!MayAdd(out outMsg))
                return false;
            EndEditor();

            CExAttribute attr = new CExAttribute();
            // The new, empty attribute is validated as a one-item list; a failed result stops the
            // add before the list is touched.
            if (!HandleResult(ValidateAttributesChange(new List<IExAttribute> { attr }, DataChangeType.Add)))
                return false;
            attributes.Add(attr);
            StoreAttributes();
            // The new row is last: with 3 attributes before the add, Count is 4 and list index 3
            // gets the focus.
            View.FocusedRowHandle = View.GetRowHandle(attributes.Count - 1);
            ManageToolStripState();
            return true;
        }

        /// <summary>
        /// Usuwa bieżący atrybut z listy (bez zapisu).
        /// </summary>
        public override bool OnDeleteRow()
        {
            // No current row, or one that is not a CExAttribute, means nothing to delete.
            CExAttribute attr = CurrentRowData as CExAttribute;
            if (attr == null)
                return false;
            string outMsg;
            // Permission is checked before the user is asked, so a denied delete shows no
            // confirmation.
            if (!MayDelete(out outMsg) || !AskMayDelete())
                return false;
            if (!HandleResult(ValidateAttributesChange(new List<IExAttribute> { attr }, DataChangeType.Delete)))
                return false;
            attributes.Remove(attr);
            StoreAttributes();
            ManageToolStripState();
            return true;
        }
    }
}
