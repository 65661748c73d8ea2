/*
 * Backs a form that creates a new filter. Name and QueryString edit a fresh TFilter, and
 * SaveCommand is enabled once Name is non-empty. Saving stores the filter through the repository
 * and then publishes it on the TAddFilterEvent taken from the event aggregator, so that
 * subscribers receive the new filter.
 */
using System.Windows.Input;
using PrilaDex.App.Interfaces.Navigation;
using PrilaDex.App.Interfaces.Repositories;
using PrilaDex.Common.Wpf.Commands;
using PrilaDex.Common.Wpf.ViewModel;
using Prism.Events;

namespace PrilaDex.Common.Wpf.ViewModels
{
    public class AddFilterViewModel<TFilter, TAddFilterEvent> : ViewModelBase
        where TFilter : IFilter, new()
        where TAddFilterEvent : EventBase, new()
    {
        private IFilterRepository<TFilter> filtersRepository;
        private IEventAggregator eventAggregator;
        private TAddFilterEvent addFilterEvent;
        private TFilter filter = new TFilter();
        private RelayCommand saveCommand;

        public AddFilterViewModel(IFilterRepository<TFilter> filtersRepository, IEventAggregator eventAggregator, TAddFilterEvent addFilterEvent)
        {
            this.filtersRepository = filtersRepository;
            this.eventAggregator = eventAggregator;
            this.addFilterEvent = addFilterEvent;
            this.saveCommand = new RelayCommand(p => { SaveFilter(); }, p => CanSaveFilter());
        }

        public string Name
        {
            get
            {
                return filter.Name;
            }
            set
            {
                if (filter.Name != value)
                {
                    filter.Name = value;
                    OnPropertyChanged(nameof(Name));
                    // Name is the only input to CanSaveFilter, so only this setter asks the
                    // command to re-query whether it can run.
                    saveCommand.OnCanExecuteChanged();
                }
            }
        }

        public string QueryString
        {
            get
            {
                return filter.QueryString;
            }
            set
            {
                if (filter.QueryString != value)
                {
                    filter.QueryString = value;
                    OnPropertyChanged(nameof(QueryString));
                }
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                return saveCommand;
            }
        }

        public bool CanSaveFilter()
        {
            // A null or empty name disables saving; a name of only spaces still passes.
            return !string.IsNullOrEmpty(Name);
        }

        public void SaveFilter()
        {
            // Persisting comes before publishing, so subscribers get a filter that is already
            // stored; the cast below expects TAddFilterEvent to be a PubSubEvent<TFilter>.
            filtersRepository.CreateFilter(filter);
            (eventAggregator.GetEvent<TAddFilterEvent>() as PubSubEvent<TFilter>).Publish(filter);
        }
    }
}
