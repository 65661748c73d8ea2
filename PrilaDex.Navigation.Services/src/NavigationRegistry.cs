/*
 * Builds the top-level navigation list that the UI reads through NavigationItems. The list holds
 * plain items and group items, and a group's children live in its ChildItems. A group can be
 * declared ahead of time with an order, but it enters the list only when the first item is added
 * under its title. An undeclared group is created at that point with order 999999. A placeholder
 * item fills the list until the first AddNavigationItem call removes it. Lookups, removal and
 * refresh search the top level first and then one level into groups.
 */
using PrilaDex.Navigation.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace PrilaDex.Navigation.Services
{
    public class NavigationRegistry : INavigationRegistry, INavigationSource
    {
        /// <summary>
        /// Element, który będzie ustawiany na żądanie, tak żeby komponent nawigacji nigdy nie pokazywał się pusty
        /// </summary>
        NavigationItem drut = new NavigationItem("Action1", 1, execute: null);
        /// <summary>
        /// Holds declared groups that are not yet shown. GetNavigationGroup moves a group into
        /// navigationItems but leaves it in this dictionary as well.
        /// </summary>
        Dictionary<string, GrouppedNavigationItem> navigationGroups = new Dictionary<string, GrouppedNavigationItem>();
        ObservableCollection<INavigationItem> navigationItems = new ObservableCollection<INavigationItem>();

        public NavigationRegistry()
        {
            navigationItems.Add(drut);
        }

        public IEnumerable<INavigationItem> NavigationItems
        {
            get { return navigationItems; }
        }

        public void DeclareNavigationGroup(string navigationGroupTitle, double groupOrder)
        {
            // Empty titles and titles already declared are ignored, so the first order declared
            // for a title is the one kept.
            if (!string.IsNullOrEmpty(navigationGroupTitle) && !navigationGroups.ContainsKey(navigationGroupTitle))
            {
                var gni = new GrouppedNavigationItem(navigationGroupTitle, order: groupOrder);
                navigationGroups.Add(navigationGroupTitle, gni);
            };
        }

        /// <summary>
        /// Returns null for an empty title, which makes the caller add the item at the top level.
        /// Otherwise it returns the top-level group with that title. Failing that, it takes the
        /// declared group, or creates one, and adds it to the list.
        /// </summary>
        private IGrouppedNavigationItem GetNavigationGroup(string navigationGroupTitle)
        {
            IGrouppedNavigationItem result = null;

            if (!string.IsNullOrEmpty(navigationGroupTitle))
            {
                //Sprawdzanie czy nie ma jużw navigationItems grupy
                result = NavigationItems.FirstOrDefault(ni => string.Equals(ni.Title, navigationGroupTitle) && ni is IGrouppedNavigationItem) as IGrouppedNavigationItem;

                if (result == null)
                {
                    //Sprawdzanie czy grupa nie była wcześniej odnotowana
                    GrouppedNavigationItem navGroup;
                    if (!navigationGroups.TryGetValue(navigationGroupTitle, out navGroup))
                    {
                        //tworz instancję grouppedNavigationItem, tak żeby trafiła na końcu
                        navGroup = new GrouppedNavigationItem(navigationGroupTitle, order: 999999);
                    }
                    // The group has no children yet, so this notice announces it as hidden until a
                    // visible child is added.
                    navGroup.OnExternalPropertyChanged(this, new PropertyChangedEventArgs("IsVisible"));
                    navigationItems.Add(navGroup);
                    result = navGroup;
                }
            }

            return result;
        }

        /// <summary>
        /// With no group title the item goes to the top level. Otherwise it becomes a child of the
        /// group, and the group shows once the item is visible.
        /// </summary>
        public void AddNavigationItem(INavigationItem navItem, string navigationGroupTitle = null)
        {
            if (drut != null)
            {
                //Po dodaniu czegoś dodatkowego usuń drut, bo i tak nie będzie potrzebny
                navigationItems.Remove(drut);
                drut = null;
            }
            var navGroup = GetNavigationGroup(navigationGroupTitle);

            if (navGroup != null)
                navGroup.ChildItems.Add(navItem);
            else
                navigationItems.Add(navItem);
        }

        public bool RemoveNavigationItem(INavigationItem navItem)
        {
            // Removal tries the top level first, then each group's children, and stops at the
            // first match. It returns false if the item is found nowhere.
            var result = navigationItems.Remove(navItem);
            if (!result)
            {
                foreach (var item in NavigationItems.Where(ni => ni is IGrouppedNavigationItem))
                {
                    result = (item as IGrouppedNavigationItem).ChildItems.Remove(navItem);
                    if (result)
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// A RelayCommand re-evaluates CanExecute, and a BaseNavigationItem raises IsVisible and
        /// Title. Other types get no update. Any exception is swallowed, so RefreshNavigation moves
        /// on to the next item.
        /// </summary>
        public void RefreshNavigationItem(INavigationItem navItem)
        {
            try
            {
                if (navItem.NavigateCommand is RelayCommand)
                {
                    (navItem.NavigateCommand as RelayCommand).OnCanExecuteChanged();
                }
                if (navItem is BaseNavigationItem)
                {
                    (navItem as BaseNavigationItem).OnExternalPropertyChanged(this, new PropertyChangedEventArgs("IsVisible"));
                    (navItem as BaseNavigationItem).OnExternalPropertyChanged(this, new PropertyChangedEventArgs("Title"));
                }

                
            }
            catch
            {
            }
        }

        //Szukaj w liście elementów i w elementach grup
        public INavigationItem GetNavigationItem(Func<INavigationItem, bool> predicate, Func<INavigationItem, bool> groupPredicate)
        {
            // The predicate is also tested against group items themselves. Only groups accepted by
            // groupPredicate have their children searched.
            var item = NavigationItems.FirstOrDefault(predicate);
            if (item != null)
                return item;

            var groupped = NavigationItems.Where(ni => ni is IGrouppedNavigationItem).Where(groupPredicate);
            foreach (var group in groupped)
            {
                item = (group as IGrouppedNavigationItem).ChildItems.FirstOrDefault(predicate);
                if (item != null)
                    return item;
            }
            return null;
        }

        public INavigationItem GetNavigationItemByParam(object param)
        {
            // Every group is searched, so the first item anywhere whose CommandParameter equals
            // param is returned.
            return GetNavigationItem(ni => Object.Equals(ni.CommandParameter, param), ni => true);
        }

        public INavigationItem GetNavigationItemByTitle(string navItemTitle, string navigationGroupTitle = null)
        {
            // With no group title, groupPredicate compares group titles with null. As a result,
            // only top-level items are found unless a group's title is null.
            return GetNavigationItem(ni => string.Equals(ni.Title, navItemTitle), ni => string.Equals(ni.Title, navigationGroupTitle));
        }

        /// <summary>
        /// Wymusza odświeżenie elementów w UI
        /// </summary>
        public void RefreshNavigation()
        {
            // Refreshes the children of groups but not the group items themselves, and skips null
            // entries.
            foreach (INavigationItem item in NavigationItems)
            {
                if (item is IGrouppedNavigationItem)
                    foreach (INavigationItem childItem in (item as IGrouppedNavigationItem).ChildItems)
                        RefreshNavigationItem(childItem);
                else if (item != null)
                    RefreshNavigationItem(item);
            }
        }
    }
}
