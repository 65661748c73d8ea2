/*
 * A dialog view model that applies the chosen tag to the rows selected in a card-index grid, then
 * publishes update notifications and closes by setting DialogResult. Init supplies the grid and
 * table name; until it is called SelectedItemsCount is 0, so SaveCommand does nothing. SetTag asks
 * the repository whether to tag by the grid's selection filter or by the selected row ids, and
 * notifications go out only after tagging. The non-generic base class carries only the
 * DialogResult that the view observes.
 */
using System.Collections.Generic;
using Prism.Commands;
using PrilaDex.App.Interfaces.BasUpdate;
using PrilaDex.App.Interfaces.Lists;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Wpf.ViewModel;

namespace PrilaDex.Common.Application.ViewModels.CardIndex
{
    public class CardIndexSetTagViewModel<T> : CardIndexSetTagViewModel
    {
        private string tableName;
        private ICardIndexGrid sourceListViewModel;
        private readonly ICardIndexTagRepository<T> tagRepository;
        private readonly IBasUpdateSubscription basUpdate;
        private string selectedTag;

        public CardIndexSetTagViewModel(ICardIndexTagRepository<T> tagRepository, IBasUpdateSubscription basUpdate)
        {
            SaveCommand = new DelegateCommand(this.SetTag);
            this.tagRepository = tagRepository;
            this.basUpdate = basUpdate;
        }

        private void SetTag()
        {
            // Returns without touching DialogResult, so the dialog stays open when nothing is
            // selected or Init was never called.
            if (SelectedItemsCount == 0) return;

            var method = this.tagRepository.SetTagsMethodSelector();
            switch (method)
            {
                case SetTagsMethod.SearchCondition:
                    var filter = sourceListViewModel.GetSelectionFilter();
                    this.tagRepository.SetTags(filter, SelectedTag);
                    break;
                case SetTagsMethod.Ids:
                    var ids = sourceListViewModel.GetSelectedRowsIterator();
                    this.tagRepository.SetTags(ids, SelectedTag);
                    break;
                // An unrecognised method closes the dialog as failed, with no tagging and no
                // notification.
                default:
                    DialogResult = false;
                    return;
            }
            // Runs only after SetTags returns; if SetTags throws, nothing is published and
            // DialogResult is left as it was.
            DoBasUpdate();
            this.DialogResult = true;
        }

        private void DoBasUpdate()
        {
            if (sourceListViewModel.AllRowsSelected)
            {
                // With every row selected, a single notification with id 0 is sent rather than one
                // per row.
                this.basUpdate.Publish(this.tableName, 0, OperationType.AnyOperation_BedePoleModyfikowane);
            }
            else
            {
                // One Update notification is published for each selected id, in the order the grid
                // yields them.
                sourceListViewModel.UseSelectedRowsId(selected =>
                {
                    foreach (var id in selected)
                    {
                        this.basUpdate.Publish(this.tableName, id, OperationType.Update);
                    }
                });
            }
        }

        public void Init(ICardIndexGrid listViewModel, string tableName)
        {
            this.tableName = tableName;
            this.sourceListViewModel = listViewModel;
        }

        public int SelectedItemsCount => this.sourceListViewModel?.SelectedRowsCount ?? 0;
        /// <summary>
        /// Queries the repository again on each read rather than caching the list.
        /// </summary>
        public IEnumerable<CardIndexTag> TagsSource => this.tagRepository.GetAvailableTags();
        public DelegateCommand SaveCommand { get; }

        public string SelectedTag
        {
            get => this.selectedTag;
            set
            {
                if (value == this.selectedTag) return;
                this.selectedTag = value;
                OnPropertyChanged(nameof(SelectedTag));
            }
        }

    }

    public class CardIndexSetTagViewModel : ViewModelBase
    {
        private bool? dialogResult;

        public bool? DialogResult
        {
            get => this.dialogResult;
            set
            {
                // Unlike the other setters here there is no equality check, so assigning the same
                // value still raises the notification.
                this.dialogResult = value;
                OnPropertyChanged(nameof(DialogResult));
            }
        }
    }
}
