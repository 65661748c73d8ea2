using System.ComponentModel;

namespace PrilaDex.Common.Interfaces.Entities.Helpers
{
    /// <summary>
    /// Expanded or collapsed state of a filter group row in the side bar grid; stored as JSON with
    /// the layout settings.
    /// </summary>
    public class GroupRowStateInfo : INotifyPropertyChanged
    {
        public enum GroupRowState
        {
            Default,
            Expanded,
            Collapsed
        }

        private GroupRowState state;

        public GroupRowStateInfo(CardIndexFilterGroup filterGroup)
        {
            FilterGroup = filterGroup;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public CardIndexFilterGroup FilterGroup { get; }

        public GroupRowState State
        {
            get => state;
            set
            {
                if (state == value)
                    return;

                state = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(State)));
            }
        }

        public void SetState(GroupRowState newState)
        {
            State = newState;
        }
    }
}
