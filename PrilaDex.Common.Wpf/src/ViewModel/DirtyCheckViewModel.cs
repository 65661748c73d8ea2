/*
 * Tracks whether a view model has unsaved edits. Changes to properties marked with
 * DirtyCheckAttribute, additions or removals in registered observable collections, and items in
 * those collections that turn dirty all set IsDirty to true. Clearing IsDirty pushes false down to
 * every item of the tracked collections. Subscriptions are made through DirtyCheck,
 * TrackIsObservableCollectionDirty and the collection change handler, and UnregisterEventHandlers
 * releases them when the view model is torn down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Wpf.Attributes;

namespace PrilaDex.Common.Wpf.ViewModel
{
    public class DirtyCheckViewModel : ViewModelBase, IDirtyChecking
    {
        private bool dirtyCheck;
        private bool isDirty;
        /// <summary>
        /// Collections passed to TrackIsObservableCollectionDirty, kept so that IsDirty = false and
        /// UnregisterEventHandlers can reach their items.
        /// </summary>
        private List<IEnumerable> trackedCollections = new List<IEnumerable>();

        public DirtyCheckViewModel()
        {
            // Goes through the setter rather than the field: the field starts false, so this
            // assignment is what subscribes the PropertyChanged handler.
            DirtyCheck = true;
        }

        public bool DirtyCheck
        {
            get { return dirtyCheck; }
            set
            {
                // The equality check keeps repeated true assignments from subscribing the handler
                // more than once.
                if (dirtyCheck != value)
                {
                    dirtyCheck = value;

                    if (value)
                        PropertyChanged += ViewModelBase_PropertyChanged;
                    else
                        PropertyChanged -= ViewModelBase_PropertyChanged;
                }
            }
        }

        void ViewModelBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null name, the notification for all properties at once, is ignored; the lookup
            // uses the runtime type, so properties declared in derived classes are found.
            var property = e.PropertyName == null ? null : this.GetType().GetProperty(e.PropertyName);
            if (property != null)
            {
                // IsDirty itself has no such attribute here, so its own PropertyChanged
                // notification does not loop back through this handler.
                if (property.CustomAttributes.Any(a => a.AttributeType == typeof(DirtyCheckAttribute)))
                    IsDirty = true;
            }
        }

        public event Action<object, bool> IsDirtyChanged;

        public virtual bool IsDirty
        {
            get { return isDirty; }
            set
            {
                if (isDirty != value)
                {
                    isDirty = value;

                    // Only clearing cascades: each item gets IsDirty = false, and the false it
                    // reports back through IsDirtyChanged is ignored by
                    // TrackedItem_IsDirtyChanged, so the parent stays clean.
                    if (!value)
                    {
                        foreach (var collection in trackedCollections)
                        {
                            foreach (object item in collection)
                            {
                                (item as IDirtyChecking).IsDirty = false;
                            }
                        }
                    }

                    OnPropertyChanged("IsDirty");
                    OnIsDirtyChanged(value);
                }
            }
        }

        public void OnIsDirtyChanged(bool value)
        {
            if (IsDirtyChanged != null)
                IsDirtyChanged(this, value);
        }

        protected virtual void TrackIsObservableCollectionDirty<T>(ObservableCollection<T> collection) where T : IDirtyChecking
        {
            if (collection == null)
                return;

            trackedCollections.Add(collection);

            // Items already in the collection are hooked here; items added later are hooked by
            // TrackedCollection_CollectionChanged.
            collection.CollectionChanged += TrackedCollection_CollectionChanged;
            foreach (IDirtyChecking item in collection)
            {
                item.IsDirtyChanged += TrackedItem_IsDirtyChanged;
            }
        }

        protected virtual void UntrackIsObservableCollectionDirty<T>(ObservableCollection<T> collection) where T : IDirtyChecking
        {
            if (collection == null)
                return;

            if (trackedCollections.Contains(collection))
            {
                trackedCollections.Remove(collection);
            }

            collection.CollectionChanged -= TrackedCollection_CollectionChanged;
            foreach (IDirtyChecking item in collection)
            {
                item.IsDirtyChanged -= TrackedItem_IsDirtyChanged;
            }
        }

        /// <summary>
        /// Runs for every kind of collection change, so a move or replace also marks the parent
        /// dirty.
        /// </summary>
        void TrackedCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            //If a collection item is added or removed, set the parent view model to dirty
            IsDirty = true;

            //Check if any items are added or removed, and set appropriate events
            if (e.NewItems != null)
            {
                foreach (IDirtyChecking item in e.NewItems)
                {
                    item.IsDirtyChanged += TrackedItem_IsDirtyChanged;
                }
            }

            if (e.OldItems != null)
            {
                foreach (IDirtyChecking item in e.OldItems)
                {
                    item.IsDirtyChanged -= TrackedItem_IsDirtyChanged;
                }
            }
        }

        void TrackedItem_IsDirtyChanged(object sender, bool value)
        {
            // A child turning clean does not clean the parent, because other children may still be
            // dirty.
            if (value)
                IsDirty = true;
        }

        protected override void UnregisterEventHandlers()
        {
            base.UnregisterEventHandlers();
            DirtyCheck = false; //Turn off dirty checking and remove event handlers
            // The list holds collections as IEnumerable, so handlers are removed through the
            // non-generic interfaces.
            foreach (var collection in trackedCollections)
            {
                var notifyCollectionChanged = collection as INotifyCollectionChanged;
                if (notifyCollectionChanged != null)
                {
                    notifyCollectionChanged.CollectionChanged -= TrackedCollection_CollectionChanged;
                }

                foreach (var item in collection)
                {
                    IDirtyChecking callback = item as IDirtyChecking;
                    if (callback != null)
                    {
                        callback.IsDirtyChanged -= TrackedItem_IsDirtyChanged;
                    }
                }
            }

            // Once the list is emptied, a later IsDirty = false no longer reaches the former
            // items.
            trackedCollections.Clear();
        }
    }
}
