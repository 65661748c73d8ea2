/*
 * Immutable message naming the grid layout to save; the name is fixed at construction.
 */
namespace PrilaDex.Common.Interfaces.Events
{
    public class SaveGridLayoutEvent
    {
        public string GridLayoutName { get; }

        public SaveGridLayoutEvent(string gridLayoutName)
        {
            GridLayoutName = gridLayoutName;
        }
    }
}
