using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using System;
using Lorvomex.Common.Defs;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using ComboBoxItemCollection = DevExpress.XtraEditors.Controls.ComboBoxItemCollection;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Klasa reprezentuje Combobox.
    /// </summary>
    [ToolboxBitmap(typeof(BarEditItem))]
    public class DaltedorToolStripComboBox : BarEditItem, IDaltedorToolStripItemExt, IDaltedorToolStripItem
    {
        /// <summary>
        /// Umożliwa okreslenie lub zwrócenie wartość wskazującej to jakiego wybiegu użyje combobox.
        /// </summary>
        public ComboBoxStyle DropDownStyle
        {
            get
            {
                // All combo members cast Edit to RepositoryItemComboBox; if Edit was replaced by
                // another repository item type the cast yields null and these throw.
                return ((Edit as RepositoryItemComboBox).TextEditStyle.Equals(TextEditStyles.DisableTextEditor))
                                    ? ComboBoxStyle.DropDownList
                                    : ComboBoxStyle.DropDown;
            }
            set
            {
                // DropDownList disables typing; DropDown and Simple both allow free text.
                if (value.Equals(ComboBoxStyle.DropDownList))
                    (Edit as RepositoryItemComboBox).TextEditStyle = TextEditStyles.DisableTextEditor;
                else
                    (Edit as RepositoryItemComboBox).TextEditStyle = TextEditStyles.Standard;
            }
        }

        /// <summary>
        /// Umożliwia określenie lub zwrócenie wartości wskazującej na kolekcję obiektów dostępnych w combo box.
        /// </summary>
        public ComboBoxItemCollection Items
        {
            get
            {
                // Returns the live collection, so changes through it affect the combo directly.
                return (Edit as RepositoryItemComboBox).Items;
            }
            set
            {
                (Edit as RepositoryItemComboBox).Items.Clear();
                (Edit as RepositoryItemComboBox).Items.AddRange(value);
            }
        }

        /// <summary>
        /// Umożliwa okreslenie lub zwrócenie indeksu zaznaczonego elementu w combo box.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                // An empty list or no value gives -1; a value not in the list also gives -1
                // through IndexOf.
                if ((Edit as RepositoryItemComboBox).Items.Count == 0 || EditValue == null)
                {
                    return -1;
                }
                return (Edit as RepositoryItemComboBox).Items.IndexOf(EditValue);
            }
            set
            {
                // Any negative index clears the selection.
                if (value < 0)
                   {EditValue = null;return;}
                if ((Edit as RepositoryItemComboBox).Items.Count > value)
                {
                    EditValue = (Edit as RepositoryItemComboBox).Items[value];
                    return;
                }
                if ((Edit as RepositoryItemComboBox).Items.Count == 0)
                {
                    EditValue = null;
                    return;
                }
                // An index past the end falls back to the first item instead of throwing; for
                // example 5 with 3 items selects item 0.
                EditValue = (Edit as RepositoryItemComboBox).Items[0];
            }
        }

        /// <summary>
        /// Umożliwia okreslenie lub zwrócenie obiektu, który umożliwia interakcję z kolekcją.
        /// </summary>
        public object SelectedItem
        {
            get
            {
                return EditValue;
            }
            set
            {
                EditValue = value;
            }
        }

        public string ToolTipText
        {
            get
            {
                // SuperTip is created in the default constructor, which every constructor chains
                // to, so it is not null here unless replaced later.
                ToolTipItem tipItem = SuperTip.Items.Count > 0 ? SuperTip.Items[0] : null;
                return tipItem != null ? tipItem.Text : string.Empty;
            }
            set
            {
                // Clearing first keeps exactly one tooltip line.
                SuperTip.Items.Clear();
                SuperTip.Items.Add(value);
            }
        }
        
        /// <summary>
        /// Wystąpia, gdy wybrano element w combo box.
        /// </summary>
        public EventHandler SelectedIndexChanged;


        private DaltedorToolStripItemLocation location = DaltedorToolStripItemLocation.Internal;

        /// <summary>
        /// Tworzy nowe wystąpienie klasy kontrolki DaltedorToolStripComboBox.
        /// </summary>
        public DaltedorToolStripComboBox()
        {
            // The editor is created first, because every combo property casts Edit and would fail
            // before this line.
            Edit = new RepositoryItemComboBox();
            (Edit as RepositoryItemComboBox).SelectedIndexChanged += OnComboBoxSelectedItemIndexChanged;
            // Created unconditionally so ToolTipText can be used without null checks.
            SuperTip=new SuperToolTip();
        }
        /// <summary>
        /// Tworzy nowe wystąpienie klasy kontrolki DaltedorToolStripComboBox.
        /// </summary>
        /// <param name="toolStripItem">Obiekt ToolStripItem.</param>
        public DaltedorToolStripComboBox(ToolStripItem toolStripItem)
            : this()
        {
            if (toolStripItem is ToolStripComboBox)
            {
                ToolStripComboBox toolStripComboBox = toolStripItem as ToolStripComboBox;
                Items.Clear();
                Items.AddRange(toolStripComboBox.Items);
                DropDownStyle = toolStripComboBox.DropDownStyle;
                ToolTipText = toolStripComboBox.ToolTipText;
                Hidden = !toolStripComboBox.Visible;
                Enabled = toolStripComboBox.Enabled;
                // SelectedIndex is applied first and SelectedItem second, so the item wins if both
                // are set and disagree.
                SelectedIndex = toolStripComboBox.SelectedIndex;
                SelectedItem = toolStripComboBox.SelectedItem;
            }
        }

        /// <summary>
        /// Tworzy nowe wystąpienie klasy kontrolki DaltedorToolStripComboBox.
        /// </summary>
        /// <param name="barItem">Obiekt BarItem.</param>
        public DaltedorToolStripComboBox(BarItem barItem)
            : this()
        {
            if (barItem is BarEditItem)
            {
                // Only a combo editor is taken over, and the selection handler is attached to it
                // so SelectedIndexChanged keeps being raised for this instance.
                RepositoryItemComboBox comboEdit = (barItem as BarEditItem).Edit as RepositoryItemComboBox;
                if (comboEdit != null)
                {
                    Edit = comboEdit;
                    comboEdit.SelectedIndexChanged += OnComboBoxSelectedItemIndexChanged;
                }
            }
        }
        /// <summary>
        /// Wskazuje lub zwraca lokację ToolStrip.
        /// </summary>
        public DaltedorToolStripItemLocation Location
        {
            get { return location;}
            set { location = value; }
        }

        /// <summary>
        /// Wskazuje lub zwraca kolejność wyświetlenia kontrolki.
        /// </summary>
        public int Order
        { get; set; }
      
        /// <summary>
        /// Wskazuje lub zwraca wartość określającą, czy kontrolka jest ukryta, czy nie.
        /// </summary>
        public bool Hidden
        {
            get
            {
                return Visibility == BarItemVisibility.Never;
            }
            set
            {
                Visibility = value ? BarItemVisibility.Never : BarItemVisibility.Always;
            }
        }

        private bool beginGroup;

        bool IDaltedorToolStripItemExt.BeginGroup
        {
            get
            {
                return beginGroup;
            }
            set
            {
                beginGroup = value;
                // Unlike the button, this runs BeginUpdate even when there are no links; the
                // finally block keeps the update counter balanced.
                BeginUpdate();
                try
                {
                    foreach (BarItemLink link in Links)
                    {
                        link.BeginGroup = value;
                    }
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        bool IDaltedorToolStripItemExt.EndGroup { get; set; }

        public string Text
        {
            get
            {
                return Caption;
            }
            set
            {
                Caption = value;
            }
        }
        
        private void OnComboBoxSelectedItemIndexChanged(object sender, EventArgs e)
        {
            // The field is checked for null because no subscriber is required.
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(sender, e);
        }

        string IDaltedorToolStripItem.Name
        {
            get { return Name; }
        }   
    }
}
