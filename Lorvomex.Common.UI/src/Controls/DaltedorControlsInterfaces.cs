using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Element paska narzędzi kontrolki zarządzanej (przycisk, etykieta, separator, ...).
    /// </summary>
    public interface IDaltedorToolStripItem
    {
        /// <summary>Nazwa elementu</summary>
        string Name { get; }

        /// <summary>Tekst elementu</summary>
        string Text { get; }

        /// <summary>Czy element jest dostępny</summary>
        bool Enabled { get; set; }

        /// <summary>Gdzie element jest pokazywany</summary>
        DaltedorToolStripItemLocation Location { get; set; }

        /// <summary>Kolejność wyświetlania</summary>
        int Order { get; set; }

        /// <summary>Czy element jest ukryty</summary>
        bool Hidden { get; set; }
    }

    /// <summary>
    /// Element paska narzędzi, który otwiera lub zamyka grupę elementów (separator przed/za nim).
    /// </summary>
    public interface IDaltedorToolStripItemExt : IDaltedorToolStripItem
    {
        bool BeginGroup { get; set; }

        bool EndGroup { get; set; }
    }

    /// <summary>
    /// Kontrolka złożona, która przekazuje operacje na danych do kontrolek potomnych.
    /// </summary>
    public interface IDaltedorCompositeDataControl2
    {
        IResult NewData(NewDataParameters newDataParams);

        IResult ReadData(ReadDataParameters readParams);

        IResult WriteData(WriteDataParameters writeParams);

        IResult ValidateData(ValidateDataParameters validateParams);

        IResult CancelChanges(CancelChangesParameters cancelParams);

        bool IsDataChanged(IsDataChangedParameters isChangedParams);
    }

    /// <summary>
    /// Kontrolka znająca nazwę okna, w którym jest osadzona.
    /// </summary>
    public interface IDaltedorWindowName
    {
        /// <summary>Wywoływane po zmianie nazwy okna</summary>
        void OnWindowNameChanged(string oldWindowName, string newWindowName);

        /// <summary>Nazwa okna</summary>
        string GetWindowName();
    }

    /// <summary>
    /// Kontrolka master (lista) w układzie master-detail.
    /// </summary>
    public interface IDaltedorMasterControl
    {
        string Label { get; }

        Image Image { get; }

        /// <summary>Edytory (detale) mastera</summary>
        IDaltedorDetailControl[] Editors { get; }

        DataSupplierParameters PrepareDataSupplierParameters();
    }

    /// <summary>
    /// Kontrolka detail (edytor elementu mastera).
    /// </summary>
    public interface IDaltedorDetailControl
    {
    }

    /// <summary>
    /// Kontener kontrolek master.
    /// </summary>
    public interface IDaltedorMasterContainer
    {
    }

    /// <summary>
    /// Kontrolka zarządzana (dawny sposób przenoszenia elementów paska narzędzi).
    /// </summary>
    public interface IDaltedorManagedControl
    {
        void ChangeToolStripItemsLocation(DaltedorToolStripItemLocation newLocation, IEnumerable<ToolStripItem> items);

        event EventHandler ToolStripItemsChanged;
    }

    /// <summary>
    /// Kolekcja właściwości kontrolki DaltedorManagedPropertyGrid.
    /// </summary>
    public interface IDaltedorManagedCustomPropertyCollection : IDaltedorTemplatePropertyCollection<DaltedorManagedCustomPropertyDescriptor>
    {
    }
}
