/*
 * An abstract base for card-index sidebar plugins that talks to other sidebars through
 * SignalManager events. It publishes its own selection and filter changes, and after
 * SubscribeSignals it listens for selection events so that a different sidebar being selected
 * calls OnSideBarDeactivated. Each instance gets a fresh Guid, which is what tells its own events
 * apart from others. Dispose releases the one object passed to RegisterDisposable and drops
 * SelectionViewModel.
 */
using System;

using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Events;
using PrilaDex.App.Interfaces.Lists;
using PrilaDex.App.Interfaces.Services;
using PrilaDex.Common.Wpf.ViewModel;


namespace PrilaDex.Common.Application.ViewModels.SideBars
{
    /// <summary>
    /// Klasa bazowa dla wszelkich widoków sidebara
    /// </summary>
    public abstract class SideBarPluginViewModel : ViewModelBase, ICardIndexPlugin, ICardIndexPluginVisibility, IDisposableRegistry
    {
        protected SideBarPluginViewModel() { }

        public abstract decimal SortIndex { get; }

        public abstract bool SetDefaultValue();


        private IDisposable obj_;
        private bool disposed;

        protected abstract void OnSideBarDeactivated();

        protected void PublishSideBarSelected()
        {
            // Nothing is published while SignalManager is unset.
            SignalManager?.Publish(new SideBarSelectedEvent(this));
        }
        
        protected void PublishSideBarFilterChanged()
        {
            // The event carries ActiveFilter as it is at the moment of publishing.
            SignalManager?.Publish(new SideBarFilterChangedEvent(this, ActiveFilter));
        }

        protected override void SubscribeSignals()
        {
            base.SubscribeSignals();
            // Needs SignalManager to be set before SubscribeSignals runs, because it is
            // dereferenced here without a null check.
            SignalManager.Subscribe<SideBarSelectedEvent>(OnSideBarSelected);
        }

        private void OnSideBarSelected(SideBarSelectedEvent obj)
        {
            var sideBar = obj?.Source as ICardIndexPlugin;
            // Events from this instance, with the same Guid, and sources that are not plugins
            // leave the sidebar active.
            if (sideBar != null && sideBar.Guid != Guid) 
                OnSideBarDeactivated();
        }

        #region ICardIndexPluginVisibility Members
        public bool IsVisible { get; set; } = true;
        #endregion


        #region ICardIndexPlugin Members Public

        public virtual string ActiveFilter { get; set; }

        public System.Guid Guid { get; } = Guid.NewGuid();

        public string DragDropTag { get; set; }

        public PluginPlacement Placement => PluginPlacement.Sidebar;

        public ICardIndexGrid SelectionViewModel { get; set; }


        public void SideBarSelected(ICardIndexPlugin other)
        {
        }

        public void CardIndexFilterChanged()
        {
        }

        public void RegisterDisposable(IDisposable obj)
        {
            // Only the latest object is held; an object registered earlier is no longer referenced
            // here and Dispose will not release it.
            obj_ = obj;
        }

        protected override void Dispose(bool disposing)
        {
            // The base runs on every call, while the disposed flag lets this class release its
            // references only once.
            base.Dispose(disposing);

            if (!disposed)
            {
                if (disposing)
                {
                    obj_?.Dispose();
                    obj_ = null;
                    SelectionViewModel = null;
                }
                disposed = true;
            }
        }

        #endregion

        /// <summary>
        /// Gives code that holds an ICardIndexPlugin read and write access to the inherited
        /// SignalManager.
        /// </summary>
        EventPubSubManager ICardIndexPlugin.SignalManager
        {
            get => SignalManager;
            set => SignalManager = value;
        }
    }
}
