using System;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// What changed in a grid item (GridUIItem.CollectionChanged). The grid control refreshes
    /// sorting and colours for every change from InsertNewRow to ResetCollection, so that range
    /// holds the changes of rows; Insert, Remove and Reload are the names GridUIItem raises them by.
    /// </summary>
    public enum GridChangeType
    {
        Metadata,
        InsertNewRow,
        RemoveRow,
        Update,
        ResetCollection,

        Insert = InsertNewRow,
        Remove = RemoveRow,
        Reload = ResetCollection,
    }

    public delegate void GridCollectionChangedEventHandler(object sender, GridCollectionChangedEventArgs e);

    /// <summary>
    /// A change of a grid item: the kind, the row or column it concerns (if any) and, after a
    /// removal, the visible index the grid moves to (-1: none given).
    /// </summary>
    public class GridCollectionChangedEventArgs : EventArgs
    {
        public GridCollectionChangedEventArgs(GridChangeType change, object context = null, int moveToIndex = -1)
        {
            Change = change;
            Context = context;
            MoveToIndex = moveToIndex;
        }

        public GridChangeType Change { get; }

        public object Context { get; }

        public int MoveToIndex { get; }
    }

    public delegate void TryEditGridCellEventHandler(object sender, TryEditGridCellEventArgs e);

    /// <summary>
    /// Asks the grid control to focus a cell for editing: the column (null: the current one) and
    /// whether an open editor is closed first.
    /// </summary>
    public class TryEditGridCellEventArgs : EventArgs
    {
        public TryEditGridCellEventArgs(string column = null, bool cancelEditor = false)
        {
            Column = column;
            CancelEditor = cancelEditor;
        }

        public string Column { get; }

        public bool CancelEditor { get; }
    }
}
