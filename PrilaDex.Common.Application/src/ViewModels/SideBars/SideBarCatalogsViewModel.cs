/*
 * Provides a sidebar view model for a tree of card index catalogs, held as a flat list linked by
 * ParentId. The constructor loads every catalog from the catalog repository, sorted by name.
 * Selecting a catalog builds an ActiveFilter that compares the DTO's catalog-name column with the
 * catalog's backslash path, and publishes selection and filter events. Create, delete and move
 * operations first check the CanSaveCatalogs or CanSetCatalogs delegates, so those must be
 * assigned before any of them runs. Assigning TableName subscribes to database change
 * notifications, which reload the list; Dispose releases that subscription.
 */
namespace PrilaDex.Common.Application.ViewModels.SideBars
{
    #region Using Directives

    using Prism.Events;
    using PrilaDex.App.Interfaces.BasUpdate;
    using PrilaDex.App.Interfaces.Lists;
    using PrilaDex.App.Interfaces.Services;
    using PrilaDex.Common.Interfaces;
    using PrilaDex.Common.Interfaces.Attributes;
    using PrilaDex.Common.Interfaces.CardIndex;
    using PrilaDex.Common.Interfaces.Entities;
    using PrilaDex.Common.Tools;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Reflection;
    using DevExpress.Mvvm.Native;
    using App.Interfaces.Events;

    #endregion

    /// <summary>
    /// Abstract contract for the catalogs sidebar, letting callers work with the tree, its
    /// selection and catalog operations without knowing the DTO type.
    /// </summary>
    public abstract class SideBarCatalogsViewModel : SideBarPluginViewModel
    {
        #region Properties

        /// <summary>
        /// Commands shown in the sidebar; the generic implementation starts with an empty
        /// collection and clears it on dispose.
        /// </summary>
        public abstract ObservableCollection<SideBarCommand> Commands { get; }

        /// <summary>
        /// Lista wszystkich katalogow w drzewie.
        /// </summary>
        public abstract ObservableCollection<CardIndexCatalog> Catalogs { get; set; }

        /// <summary>
        /// Aktualnie wybrany katalog.
        /// </summary>
        public abstract CardIndexCatalog SelectedCatalog { get; set; }

        /// <summary>
        /// Ostatnio wybrany katalog.
        /// </summary>
        public abstract CardIndexCatalog LastSelectedCatalog { get; }

        /// <summary>
        /// Catalog bound as the current item in the view, kept apart from SelectedCatalog, which
        /// drives filtering.
        /// </summary>
        public abstract CardIndexCatalog CurrentCatalog { get; }

        public Action<string> OpenNewWindowWithCatalog { get; set; }

        #endregion

        #region Methods

        public abstract void DeleteCatalog(int catalogId);


        /// <summary>
        /// Metoda tworzy nowy katalog.
        /// </summary>
        /// <returns>Pusty katalog.</returns>
        public abstract CardIndexCatalog CreateNewCatalog();
        /// <summary>
        /// Moves entities to the catalog with the given id, either as an explicit id list or as the
        /// result of a query filter.
        /// </summary>
        public abstract void SetCatalog(IEnumerable<int> collection, int catalogId);
        public abstract void SetCatalog(ICardIndexQueryFilter query, int catalogId);

        /// <summary>
        /// Zapisuje katalog.
        /// </summary>
        public abstract void SaveSelectedCatalog();

        #endregion
    }

    public class SideBarCatalogsViewModel<TDto> : SideBarCatalogsViewModel, IPluginNameProvider, ICardIndexPlugin<TDto>
        where TDto : class
    {
        /// <summary>
        /// CreateNewCatalog refuses to add a child when the selected catalog is already at this
        /// depth, as counted by GetCatalogDepth.
        /// </summary>
        public const int MaxCatalogsTreeDepth = 8;

        #region Constants

        /// <summary>
        /// Ids below this value are handled as fixed catalogs: DeleteCatalog rejects them (other
        /// than 0), GetCatalogDepth counts them as depth 1 and GetCatalogPath renders them as the
        /// root path "\".
        /// </summary>
        private const int standardCatalogsOpeningId = 65000;

        #endregion

        #region Fields

        /// <summary>
        /// Backing field for SelectedCatalog; a catalog with Id 0 here is an unsaved one added by
        /// CreateNewCatalog.
        /// </summary>
        private CardIndexCatalog selectedCatalog;
        /// <summary>
        /// Last selected saved catalog; set only by UpdateActiveFilter for catalogs with a non-zero
        /// Id, and reset on delete so the LastSelectedCatalog getter falls back to the root.
        /// </summary>
        private CardIndexCatalog lastSelectedCatalog;
        private CardIndexCatalog currentItem;
        /// <summary>
        /// Name of the DTO property carrying the catalog path, used as the column in ActiveFilter.
        /// </summary>
        private string catalogNameColumn;
        private string tableName;
        /// <summary>
        /// Token from the latest TableName assignment; UnsubscribeEvents releases this one.
        /// </summary>
        private SubscriptionToken basUpdateSubscriptionToken;
        /// <summary>
        /// Cleared while RefreshCollection reselects a catalog, so a reload does not publish
        /// selection and filter events.
        /// </summary>
        private bool publishFilterChangeEvent = true;

        private readonly ICardIndexCatalogRepository<TDto> catalogRepository;
        private readonly IRepositoryWithCatalogs<TDto> repositoryWithCatalogs;
        private readonly IShowMessage showMessageService;
        private readonly IBasUpdateSubscription basUpdate;
        #endregion


        #region Constructors

        /// <summary>
        /// Tworzy nowy obiekt klasy <see cref="SideBarCatalogsViewModel{TDto}"/>.
        /// </summary>
        /// <param name="catalogRepository">Obiekt dostepu do danych dla katalogow kartoteki.</param>
        /// <param name="repositoryWithCatalogs">Interfejs dostepu do dokumentow obslugujacych katalogi.</param>
        /// <param name="showMessageService">Wyswietlacz komunikatow.</param>
        /// <param name="basUpdate">Mechanizm powiadomien systemowych o zmianach w bazie danyh.</param>
        public SideBarCatalogsViewModel(ICardIndexCatalogRepository<TDto> catalogRepository, 
            IRepositoryWithCatalogs<TDto> repositoryWithCatalogs,
            IShowMessage showMessageService, 
            IBasUpdateSubscription basUpdate)
        {
            this.catalogRepository = catalogRepository;
            this.repositoryWithCatalogs = repositoryWithCatalogs;
            this.showMessageService = showMessageService;
            this.basUpdate = basUpdate;


            // Reflection picks the first public property of TDto that carries
            // CardIndexCatalogNameProperty; a DTO without such a property makes the .Name access
            // throw here.
            catalogNameColumn =
                typeof(TDto).GetProperties()
                    .FirstOrDefault(
                        x => x.CustomAttributes.Any(y => y.AttributeType == typeof(CardIndexCatalogNameProperty))).Name;

            // Catalogs are loaded once here; later reloads come only through RefreshCollection on
            // database notifications.
            var catalogs = GetCatalogs().OrderBy(x => x.Name);

            Catalogs = new ObservableCollection<CardIndexCatalog>(catalogs);
        }

        #endregion

        #region Properties

        public string HeaderInfo
        {
            get { return @"Katalogi"; }
        }

        /// <summary>
        /// Nazwa wyswietlana w pasku.
        /// </summary>
        public string Name
        {
            get { return HeaderInfo; }
        }

        /// <summary>
        /// Parametr okreslajacy kolejnosc paskow.
        /// </summary>
        public override decimal SortIndex
        {
            get { return 3; }
        }

        /// <summary>
        /// Permission check called directly by DeleteCatalog and CreateNewCatalog.
        /// </summary>
        public Func<bool> CanSaveCatalogs { get; set; }

        /// <summary>
        /// Permission check called directly by both SetCatalog overloads.
        /// </summary>
        public Func<bool> CanSetCatalogs { get; set; }

        public override ObservableCollection<CardIndexCatalog> Catalogs { get; set; }

        public override ObservableCollection<SideBarCommand> Commands { get;  } =
            new ObservableCollection<SideBarCommand>();
        #endregion

        #region Methods

        /// <summary>
        /// Metoda ustawia wartosci domyslne dla paska.
        /// </summary>
        /// <returns>Zwraca true, jesli wartosci domyslne zostaly ustawione.</returns>
        public override bool SetDefaultValue()
        {
            if (Catalogs != null)
            {
                // The root is the catalog with the smallest Id, so the sidebar opens on it; an
                // empty list gives null and false.
                SelectedCatalog = Root();
                return SelectedCatalog != null;
            }
            return false;
        }

        /// <summary>
        /// Metoda wykonywana w momencie deaktywowania paska.
        /// </summary>
        protected override void OnSideBarDeactivated()
        {
            // Clearing the selection goes through the setter, so ActiveFilter becomes empty and an
            // unsaved catalog with Id 0 is dropped from the list.
            SelectedCatalog = null;
        }

        /// <summary>
        /// Ta metoda zwraca wszystkie katalogi.
        /// </summary>
        public IEnumerable<CardIndexCatalog> GetCatalogs()
        {
            return catalogRepository.GetAll();
        }

        /// <summary>
        /// Ta metoda zapisuje podany katalog.
        /// </summary>
        /// <param name="catalog">Katalog do zapisania.</param>
        /// <returns>Zwraca true, jesli operacja sie powiodla.</returns>
        public bool SaveCatalog(CardIndexCatalog catalog)
        {
            // Catalogs with a null or empty name are not sent to the repository, which leaves a
            // new catalog unsaved with Id 0.
            if (catalog != null && !string.IsNullOrEmpty(catalog.Name))
            {
                catalogRepository.Save(catalog);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ta metoda usuwa katalog o podanym Id.
        /// </summary>
        /// <param name="catalogId">Id katalogu do usuniecia.</param>
        public override void DeleteCatalog(int catalogId)
        {
            // Deletion requires some selection, though the catalog removed is the one given by
            // catalogId.
            if (SelectedCatalog == null)
            {
                return;
            }

            if (!CanSaveCatalogs())
            {
                showMessageService.ShowError("Nie masz uprawnień do usuwania katalogów.");
                return;
            }

            // Example: 12 is refused as a fixed catalog, 0 (an unsaved new catalog) passes, and
            // 65010 passes.
            if (catalogId < standardCatalogsOpeningId && catalogId != 0)
            {
                showMessageService.ShowError("Nie można usunąć katalogu.");
                return;
            }

            // Only leaf catalogs may be deleted, judged by the in-memory list.
            if (Catalogs.Any(c => c.ParentId == catalogId))
            {
                showMessageService.ShowError("Nie można usunąć katalogu, ponieważ posiada on podkatalogi.");
                return;
            }

            var catalogToDelete = Catalogs.FirstOrDefault(c => c.Id == catalogId);
            // The parent is remembered before removal so the selection can move there afterwards;
            // a missing catalog yields 0, which resolves to the root.
            var parentId = catalogToDelete?.ParentId ?? 0;

            // Removal happens before the repository call; the catch block adds the catalog back if
            // the database delete fails.
            Catalogs.Remove(catalogToDelete);

            // An unsaved catalog (Id 0) is only removed locally, with no repository call.
            if (catalogToDelete != null && catalogId != 0)
            {
                try
                {
                    catalogRepository.Delete(catalogId);
                }
                catch (Exception ex)
                {
                    Catalogs.Add(catalogToDelete);

                    // The two-level inner exception is searched for the SQL Server foreign-key
                    // error text, which means the catalog is still referenced by entities.
                    if (ex.InnerException?.InnerException != null
                        && ex.InnerException.InnerException.Message
                            .Contains("The DELETE statement conflicted with the REFERENCE constraint"))
                    {
                        showMessageService.ShowError("Nie można usunąć katalogu, ponieważ jest używany.");
                        return;
                    }
                    showMessageService.ShowError("Nie można usunąć katalogu.");
                    return;
                }
            }

            lastSelectedCatalog = null;

            // Catalog falls back to the root when the parent id is 0 or not found.
            SelectedCatalog = Catalog(parentId);
        }

        /// <summary>
        /// Tworzy nowy obiekt katagolu.
        /// </summary>
        /// <param name="parentId">Id katalogu nadrzednego.</param>
        /// <param name="id">Id nowego katalogu.</param>
        /// <param name="name">Nazwa nowego katalogu.</param>
        /// <returns>Zwraca nowy obiekt katalogu.</returns>
        public CardIndexCatalog GetNewCatalog(int parentId = 0, int id = 0, string name = null)
        {
            return new CardIndexCatalog
            {
                ParentId = parentId,
                Id = id,
                Name = name
            };
        }

        /// <summary>
        /// The user confirms a move that shows the target path and the number of items, for example
        /// "\A\B" and 3; after the repository update an ItemsMovedToCatalog event carries the ids
        /// to other plugins.
        /// </summary>
        public override void SetCatalog(IEnumerable<int> items, int catalogId)
        {
            if (!CanSetCatalogs())
            {
                showMessageService.ShowError("Nie masz uprawnień do ustawiania katalogów.");
                return;
            }

            if (showMessageService.ShowQuestion(
                $"Czy przenieść wybrane elementy do katalogu \"{GetCatalogPath(catalogId)}\"? \r\n Wybrano: {items.Count()}") ==
                MessageResult.OK)
            {
                // WaitCursor wraps only the repository update, so the busy cursor ends before the
                // event is published.
                using (new WaitCursor())
                {
                    repositoryWithCatalogs.SetEntitiesCatalog(items, catalogId);
                }

                PublishItemsMovedToCatalog(items, catalogId);
            }
        }

        /// <summary>
        /// Same confirmation flow as the id-list overload, with the count taken from the query and
        /// the move done by query in the repository.
        /// </summary>
        public override void SetCatalog(ICardIndexQueryFilter query, int catalogId)
        {
            if (!CanSetCatalogs())
            {
                showMessageService.ShowError("Nie masz uprawnień do ustawiania katalogów.");
                return;
            }

            if (showMessageService.ShowQuestion(
                $"Czy przenieść wybrane elementy do katalogu \"{GetCatalogPath(catalogId)}\"? \r\n Wybrano: {query.Count}") ==
                MessageResult.OK)
            {
                using (new WaitCursor())
                {
                    repositoryWithCatalogs.SetEntitiesCatalog(query, catalogId);
                }
            }
        }

        public override void SaveSelectedCatalog()
        {
            // A successful save rebuilds the filter, since a new catalog receives its real Id here
            // and its path can then be computed.
            if (SaveCatalog(this.SelectedCatalog))
            {
                UpdateActiveFilter();
            }
        }

        public string TableName
        {
            get => tableName;
            set
            {
                tableName = value;
                // Every assignment subscribes OnDataTableBasUpdate for the given table and
                // overwrites the stored token.
                basUpdateSubscriptionToken = basUpdate.Subscribe(OnDataTableBasUpdate, tableName);
            }
        }
        #endregion

        #region Private Methods

        private void RefreshCollection()
        {
            try
            {
                // Set before the reload and restored in finally, so events are suppressed even if
                // the repository throws.
                publishFilterChangeEvent = false;

                var refreshedList = GetCatalogs();
                // Both lists are sorted by name and reduced to a hash of each catalog's
                // GetHashCode in order; the collection is replaced only when the two values
                // differ.
                var currentList =
                    GetSequenceHashCode(Catalogs.OrderBy(x => x.Name));
                var refreshedListHashCode =
                    GetSequenceHashCode(refreshedList
                    .OrderBy(x => x.Name));
                if (currentList != refreshedListHashCode)
                {
                    // The selected Id is captured before the collection is replaced so the same
                    // catalog can be found again in the new list, or the root if it is gone.
                    var currentCatalogId = SelectedCatalog?.Id ?? 0;
                    Catalogs = new ObservableCollection<CardIndexCatalog>(refreshedList);
                    // The collection instance is replaced rather than edited, so the view must be
                    // told that the property changed.
                    OnPropertyChanged(nameof(Catalogs));
                    SelectedCatalog = Catalog(currentCatalogId);
                }
            }
            finally
            {
                publishFilterChangeEvent = true;
            }
        }

        private void OnDataTableBasUpdate(BasUpdateInfoEx obj)
        {
            if (obj == null)
            {
                return;
            }

            // Only notification-only messages and local changes trigger a reload; other operations
            // are ignored.
            if (obj.Operation == OperationType.NotificationOnly || obj.isLocalChange)
            {
                RefreshCollection();
            }
        }

        /// <summary>
        /// Metoda zwraca korzeń drzewa katalogów.
        /// </summary>
        /// <returns>Obiekt katalogu.</returns>
        private CardIndexCatalog Root()
        {
            if (Catalogs != null && Catalogs.Count != 0)
            {
                // The catalog with the smallest Id is taken as the root.
                return Catalogs.MinBy(x => x.Id);
            }
            return null;
        }

        /// <summary>
        /// Zwraca katalog o wskazanym Id lub korzen drzewa, jesli takiego nie ma.
        /// </summary>
        /// <param name="cid">Id katalogu.</param>
        /// <returns>Obiekt katalogu.</returns>
        private CardIndexCatalog Catalog(int cid)
        {
            CardIndexCatalog result = null;
            // Id 0 skips the lookup and goes straight to the root, because an Id of 0 marks a
            // catalog that is not saved.
            if (cid != 0)
            {
                result = Catalogs.FirstOrDefault(x => x.Id == cid);
            }

            if (result == null)
            {
                result = Root();
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Metoda zwraca ostatnio wybrany katalog.
        /// </summary>
        /// <returns>Zwraca ostatnio wybrany katalog, lub katalog glowny, jesli ostatnio wybrany jest nulem.</returns>
        public override CardIndexCatalog LastSelectedCatalog => (lastSelectedCatalog = lastSelectedCatalog ?? Root());

        public override CardIndexCatalog SelectedCatalog
        {
            get { return selectedCatalog; }
            set
            {
                // Reassigning the same catalog does nothing, so no filter rebuild or events
                // follow.
                if (value == selectedCatalog)
                {
                    return;
                }

                // Moving away from an unsaved new catalog (Id 0) removes it from the list, which
                // discards it.
                if (selectedCatalog != null && selectedCatalog.Id == 0)
                {
                    Catalogs.Remove(selectedCatalog);
                }
                selectedCatalog = value;
                OnPropertyChanged(nameof(SelectedCatalog));
                // The filter is rebuilt after the change notification, which lets the view see the
                // new selection first.
                UpdateActiveFilter();
            }
        }

        private void UpdateActiveFilter()
        {
            // The field is read once so the checks below apply to a single catalog reference.
            var catalog = selectedCatalog;

            if (catalog == null)
            {
                // No selection means no filtering.
                ActiveFilter = string.Empty;
                return;
            }

            // An unsaved catalog (Id 0) leaves the previous filter in place and publishes nothing.
            if (catalog.Id != 0)
            {
                // Single quotes in the path are doubled for the filter string; a path \A\O'B gives
                // [column] = '\A\O''B'.
                ActiveFilter
                    = $"[{catalogNameColumn}] = '{GetCatalogPath(SelectedCatalog.Id).Replace("'", "''")}'";

                if (publishFilterChangeEvent)
                {
                    PublishSideBarSelected();
                    PublishSideBarFilterChanged();
                }

                lastSelectedCatalog = selectedCatalog;
            }
        }

        public CardIndexCatalog CurrentItem
        {
            get { return currentItem; }
            set
            {
                if (currentItem == value)
                {
                    return;
                }
                currentItem = value;
                OnPropertyChanged(nameof(CurrentItem));
            }
        }

        public override CardIndexCatalog CurrentCatalog => CurrentItem;

        #region Eventy CAL
        /// <summary>
        /// Releases only the subscription from the latest TableName assignment; called from
        /// Dispose.
        /// </summary>
        public void UnsubscribeEvents()
        {
            if (basUpdateSubscriptionToken != null)
            {
                basUpdate.UnSubscribe(basUpdateSubscriptionToken);
            }
		}
		#endregion

		#region Eventy pluginy

		private void PublishItemsMovedToCatalog(IEnumerable<int> items, int catalogId)
        {
            // Nothing is published when SignalManager is null.
            SignalManager?.Publish(new ItemsMovedToCatalogEvent<TDto>(this, catalogId, items));
        }
        #endregion

        #region private methods
        /// <summary>
        /// Metoda zwraca hash code ciagu katalogow.
        /// </summary>
        /// <param name="sequence">Ciag katalogow.</param>
        /// <returns>Zwraca Hash Code.</returns>
        private int GetSequenceHashCode(IEnumerable<CardIndexCatalog> sequence)
        {
            // Seed 487 and multiplier 31 combine the items in order: two catalogs hashing to 1 and
            // 2 give (487*31+1)*31+2 = 468034, while an empty list gives 487.
            return sequence.Aggregate(487, (current, item) => current * 31 + item.GetHashCode());
        }

        /// <summary>
        /// Counts levels by following ParentId until an id below standardCatalogsOpeningId.
        /// Example: 65002 with parent 65001 with parent 0 gives depth(0)=1, depth(65001)=2,
        /// depth(65002)=3.
        /// </summary>
        private int GetCatalogDepth(int? catalogId)
        {
            if(catalogId < standardCatalogsOpeningId)
            {
                return 1;
            }
            var catalog = Catalogs.FirstOrDefault(x => x.Id == catalogId);

            return GetCatalogDepth(catalog?.ParentId) + 1;
        }

        /// <summary>
        ///     Zwraca sciezke do katalogu o podanym id.
        /// </summary>
        /// <param name="catalogId">Id katalogu</param>
        /// <returns>Sciezka do katalogu</returns>
        private string GetCatalogPath(int catalogId)
        {
            // Builds the path recursively from the root. Example: 65001 "A" under 0 gives "\A",
            // and 65002 "B" under 65001 gives "\A\B"; fixed or unknown ids give "\".
            var catalog = Catalogs.FirstOrDefault(x => x.Id == catalogId);
            if (catalogId < standardCatalogsOpeningId
                || catalog == null)
            {
                return @"\";
            }

            var path = GetCatalogPath(catalog.ParentId);

            // A parent path of "\" is not joined with another backslash, so top-level catalogs do
            // not get a double backslash.
            if (path == @"\")
            {
                return $@"\{Catalogs.First(x => x.Id == catalogId).Name}";
            }
            else
            {
                return $@"{path}\{Catalogs.First(x => x.Id == catalogId).Name}";
            }
        }

        /// <summary>
        /// Adds an unsaved child (Id 0, empty name, ParentId set to the selected catalog) to the
        /// list and selects it, ready for naming and SaveSelectedCatalog.
        /// </summary>
        public override CardIndexCatalog CreateNewCatalog()
        {
            if (!CanSaveCatalogs())
            {
                showMessageService.ShowError("Nie masz uprawnień do tworzenia katalogów.");
                return null;
            }
            

            if (SelectedCatalog == null)
            {
                showMessageService.ShowWarning("Wskaż katalog nadrzędny dla dodawanego katalogu.");
                return null;
            }

            if (string.IsNullOrWhiteSpace(SelectedCatalog.Name))
            {
                showMessageService.ShowWarning("Nazwa katalogu nie może być pusta.");
            }

            // An unsaved selected catalog cannot serve as a parent, since children must refer to a
            // real Id.
            if (SelectedCatalog.Id == 0)
            {
                return null;
            }

            // With a maximum of 8, a parent at depth 8 is refused, so no catalog deeper than 8 is
            // created.
            if (GetCatalogDepth(SelectedCatalog.Id) >= MaxCatalogsTreeDepth)
            {
                showMessageService.ShowWarning($"Nie można utworzyć podkatalogu na bieżącym poziomie. Struktura katalogów może być maksymalnie {MaxCatalogsTreeDepth} poziomowa.");
                return null;
            }

            var newCatalog = GetNewCatalog(SelectedCatalog.Id, 0, string.Empty);
            Catalogs.Add(newCatalog);
            // Selecting the new catalog leaves the filter unchanged because its Id is 0; selecting
            // anything else before saving removes it again.
            SelectedCatalog = newCatalog;

            return newCatalog;
        }
        #endregion

        #region Dispose Code

        #region Fields

        private bool disposed;

        #endregion

        #region Destructors

        protected override void Dispose(bool disposing)
        {
            // The base class is disposed first, on every call; the local cleanup below runs at
            // most once because of the disposed flag.
            base.Dispose(disposing);
            if (!disposed)
            {
                if (disposing)
                {
                    // Unsubscribing first stops database notifications from refreshing a list that
                    // is about to be cleared.
                    UnsubscribeEvents();
                    selectedCatalog = null;
                    lastSelectedCatalog = null;
                    currentItem = null;
                    Commands.Clear();
                    Catalogs.Clear();
                }

                disposed = true;
            }
        }

        #endregion

        #region Explicit Interface Properties

        /// <summary>
        /// The explicit interface property maps onto the inherited SignalManager, which
        /// PublishItemsMovedToCatalog uses.
        /// </summary>
        EventPubSubManager ICardIndexPlugin.SignalManager
        {
            get { return SignalManager; }
            set { SignalManager = value; }
        }

        #endregion

        #endregion
    }
}
