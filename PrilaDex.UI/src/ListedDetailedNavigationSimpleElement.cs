using PrilaDex.Interfaces;
using PrilaDex.UI.Controls;
using Lorvomex.Common.Defs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace PrilaDex.UI
{
    /// <summary>
    /// Represents <see cref="ListedDetailed"/> control in <see cref="INavigationElement"/> and navigation bar element manner.
    /// Additionally it encapuslates <see cref="IListedDetailedElementType"/> within itself, letting an update to it to be called
    /// later than construction. This allows applying type to be executed in seperate threads.
    /// </summary>
    public class ListedDetailedNavigationSimpleElement : INavigationSimpleElement
    {
        private Guid _parent, id;
        private IListedDetailedElementType _type;
        private ListedDetailed _ctrl;
        private ApplicationFuncionality? _functionality;
        private bool allowUserFilters, allowUserFilterEdit;
        private Thread connectedTypeThread;
        private GetListedDetailedElementTypeFromSimple simpleTypeHandler;
        private GetDetailedControlHandler getDetailControlHandler;
        /// <summary>
        /// Creates new element that represents <see cref="ListedDetailed"/> for given simple version of
        /// <see cref="IListedDetailedElementType"/>.
        /// </summary>
        /// <param name="objectId">Identifier of object.</param>
        /// <param name="parentId">Identifier of parent object, used to bound/hide node on parent node show/hide.</param>
        /// <param name="Icon">Image displayed by navigator bar for this object.</param>
        /// <param name="nodeText">Text that should be displayed on navigation bar.</param>
        /// <param name="simpleTypeHandler">Function called to build type for this element.</param>
        /// <param name="functionality">Functionality represented by this element.</param>
        /// <param name="allowUserFilters">Controls presentation of default filter editing button on list control.</param>
        /// <param name="allowUserFilterEdit">Control presentation and functionality of settings button. Chose between filter editing and quick filter saving mode.</param>
        /// <param name="ctrlVisible">Controls visibility state of <see cref="ListedDetailed"/> containing control.</param>
        public ListedDetailedNavigationSimpleElement(Guid objectId, Guid parentId, Image Icon, string nodeText, GetListedDetailedElementTypeFromSimple simpleTypeHandler, ApplicationFuncionality? functionality, bool allowUserFilters, bool allowUserFilterEdit, bool ctrlVisible = true)
            : this(objectId, parentId, null, Icon, nodeText, simpleTypeHandler, functionality, allowUserFilters, allowUserFilterEdit, ctrlVisible) { }

        /// <summary>
        /// Creates new element that represents <see cref="ListedDetailed"/> for given simple version of
        /// <see cref="IListedDetailedElementType"/>.
        /// Uses given filter set as the default one for type connected with element. 
        /// </summary>
        /// <param name="objectId">Identifier of object.</param>
        /// <param name="parentId">Identifier of parent object, used to bound/hide node on parent node show/hide.</param>
        /// <param name="filter">Navigation point defining base filters used to show data specific for this element.</param>
        /// <param name="Icon">Image displayed by navigator bar for this object.</param>
        /// <param name="nodeText">Text that should be displayed on navigation bar.</param>
        /// <param name="simpleTypeHandler">Function called to build type for this element.</param>
        /// <param name="functionality">Functionality represented by this element.</param>
        /// <param name="allowUserFilters">Controls presentation of default filter editing button on list control.</param>
        /// <param name="allowUserFilterEdit">Control presentation and functionality of settings button. Chose between filter editing and quick filter saving mode.</param>
        /// <param name="ctrlVisible">Controls visibility state of <see cref="ListedDetailed"/> containing control.</param>
        public ListedDetailedNavigationSimpleElement(Guid objectId, Guid parentId, IListedDetailedElementFeatureFilterSet filter,
            Image Icon, string nodeText,
            GetListedDetailedElementTypeFromSimple simpleTypeHandler,
            ApplicationFuncionality? functionality, bool allowUserFilters, bool allowUserFilterEdit, bool ctrlVisible = true)
        {
            _parent = parentId;
            _ctrl = new ListedDetailed();
            _ctrl.Visible = ctrlVisible;
            _functionality = functionality;
            this.id = objectId;
            this.filter = filter;            
            this.Text = nodeText;
            this.Image = Icon;
            this.simpleTypeHandler = simpleTypeHandler;
            this.allowUserFilters = allowUserFilters;
            this.allowUserFilterEdit = allowUserFilterEdit;

            // The type is built on a background thread started with the current session, so
            // constructing many navigation elements does not block on each type's construction.
            connectedTypeThread = FCommonServer.StartThreadWithSession(new ThreadStart(GetDetailControl), "NavigationLoadThread-" + objectId.ToString());
        }

        /// <summary>
        /// Runs on the load thread and may run again on the calling thread from LoadConnectedType.
        /// Fields stay null when the handler or its result is null.
        /// </summary>
        private void GetDetailControl()
        {
            if (simpleTypeHandler != null)
            {
                var simple = simpleTypeHandler();
                if (simple != null)
                {
                    _type = simple.ElementType;
                    getDetailControlHandler = simple.GetDetailControl;
                }
            }
        }

        /// <summary>
        /// Loads type for this element if it hasn't been executed already.
        /// </summary>
        public void LoadConnectedType()
        {
            // Gives a still running load thread up to 500 ms to finish before falling back to
            // building the type on the calling thread.
            if (connectedTypeThread.ThreadState == ThreadState.Running)
                Extensions.TaskDelay(500).Wait();

            // A null type here means the thread has not finished or produced nothing; the thread
            // is aborted so it cannot overwrite the fields while GetDetailControl runs
            // synchronously.
            if (_type == null)
            {
                if (connectedTypeThread.ThreadState != ThreadState.AbortRequested && connectedTypeThread.ThreadState != ThreadState.Aborted)
                    connectedTypeThread.Abort();
                GetDetailControl();
                if (_type == null)
                    return;
            }

            // Initialization happens once per type; later calls return without rebuilding the
            // control.
            if (!_ctrl.IsInitialized(_type))
            {
                // With a filter set the label becomes type name plus filter name, for example
                // "Invoices: Unpaid", and the filter's values become the base filters with
                // standard filters shown.
                if (filter != null)
                {
                    _ctrl.InitializeByType(_type, _type.Name + ": " + filter.Name, filter.Filters, getDetailControlHandler,
                    displayStandardFilters: true, isFilterSet: false, allowUserFilters, allowUserFilterEdit,
                    isChangable: true, isFromSingleton: false, filter);
                }
                else
                    _ctrl.InitializeByType(_type, _type.Name, null, getDetailControlHandler,
                        displayStandardFilters: false, isFilterSet: false, allowUserFilters, allowUserFilterEdit, 
                        isChangable: true, isFromSingleton: false);
            }
        }

        /// <inheritdoc />
        public void Refresh()
        {
            _ctrl.RefreshData();
        }

        /// <inheritdoc />
        public void SetNavigationPoint(string navigationLabelExtension, List<IListedDetailedElementFeatureGroupValue> filters)
        {
            _ctrl.SetNavigationPoint(navigationLabelExtension, filters);
        }

        /// <inheritdoc />
        public Guid ParentIdentifier { get { return _parent; } }

        /// <inheritdoc />
        public Guid ChildIdentifier { get { return id; } }

        /// <inheritdoc />
        public IListedDetailedElementType ConnectedType
        {
            // Reading this property may block the caller while the type is loaded, because it
            // calls LoadConnectedType.
            get
            {
                LoadConnectedType();
                return _type;
            }
        }

        /// <inheritdoc />
        public Control ListControl { get { return _ctrl; } }

        /// <inheritdoc />
        public ApplicationFuncionality? Functionality { get { return _functionality; } }

        /// <inheritdoc />
        public string Text { get; set; }

        /// <inheritdoc />
        public Image Image { get; set; }

        private IListedDetailedElementFeatureFilterSet filter = null;
        /// <inheritdoc />
        public IListedDetailedElementFeatureFilterSet Filter { get { return filter; } }

    }
}
