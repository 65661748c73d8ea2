// Stand-in for the DevExpress WPF grid's group row data (DevExpress.Xpf.Grid.GroupRowData): replaces the data a grid
// gives the template of a group row. Only the type is used (a RowData that is a group row's).
namespace DevExpress.Xpf.Grid
{
    /// <summary>The data of a group row of a grid.</summary>
    public class GroupRowData : RowData
    {
    }
}
