/*
 * Holds child navigation items in an observable collection and derives the group's own visibility
 * from them. Each child added is subscribed to its PropertyChanged event, and each child removed
 * is unsubscribed. Every collection change, and every IsVisible notice from a child, recomputes
 * visibility as "at least one child is visible" and then raises IsVisible for the group.
 */
using PrilaDex.Navigation.Interfaces;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace PrilaDex.Navigation.Services
{
    /// <summary>
    /// Element nawigacji grupujący inne elementy.
    /// </summary>
    public class GrouppedNavigationItem : BaseNavigationItem, IGrouppedNavigationItem
    {
        /// <summary>
        /// Stays false until a recompute finds a visible child, so a group with no children is
        /// hidden.
        /// </summary>
        private bool _isVisible;

        ObservableCollection<INavigationItem> childItems = new ObservableCollection<INavigationItem>();

        /// <summary>
        /// Tworzy instancję elementu nawigacji
        /// </summary>
        /// <param name="title">Tytuł do wyświetlenia</param>
        /// <param name="childItems">Elementy znajdujące się pod tym elementem (nawet jeśli element nie jest grupą) </param>
        /// <param name="order">Określenie kolejności wyświetlania</param>
        public GrouppedNavigationItem(string title, IList<INavigationItem> childItems = null, double order = 1000) :
            base(title, order)
        {
            // The handler is attached before the initial items are copied in, so those items are
            // subscribed and counted as well.
            ChildItems.CollectionChanged += ChildItems_CollectionChanged;
            if (childItems != null)
                foreach (var item in childItems)
                {
                    this.childItems.Add(item);
                }
        }

        /// <summary>
        /// The group starts hidden and becomes visible once it has at least one visible
        /// child.
        /// </summary>
        public override bool IsVisible
        {
            get
            {
                return _isVisible;
            }
        }

        void ChildItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (BaseNavigationItem item in e.NewItems)
                {
                    item.PropertyChanged += BaseNavigationItem_PropertyChanged;
                }

            if (e.OldItems != null)
                foreach (BaseNavigationItem item in e.OldItems)
                {
                    item.PropertyChanged -= BaseNavigationItem_PropertyChanged;
                }

            // Visibility is recomputed on every add and remove. For example, removing the only
            // visible child turns the group hidden.
            BaseNavigationItem_PropertyChanged(this, new PropertyChangedEventArgs("IsVisible"));
        }


        /// <summary>
        /// The sender is ignored. On any IsVisible notice all children are scanned, and the scan
        /// stops at the first visible child.
        /// </summary>
        void BaseNavigationItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsVisible")
            {
                _isVisible = false;
                foreach (var item in childItems)
                {
                    if (item.IsVisible)
                    {
                        _isVisible = true;
                        break;
                    }
                }
                // The notice is raised even when the value has not changed.
                OnExternalPropertyChanged(this, new PropertyChangedEventArgs("IsVisible"));
            }
        }

        public ObservableCollection<INavigationItem> ChildItems
        {
            get { return childItems; }
        }
    }
}
