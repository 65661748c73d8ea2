using System;
using System.Collections.Generic;
using System.Windows.Forms;

using PrilaDex.UI.Controls;

namespace PrilaDex.UI
{
    /// <summary>
    /// Represents <see cref="ListedDetailed"/> control in <see cref="INavigationElement"/> manner.
    /// </summary>
    public class ListedDetailedNavigationElement : INavigationElement
    {
        private Guid _parent;
        private IListedDetailedElementType _type;
        private ListedDetailed _ctrl;
        private ApplicationFuncionality? _functionality;
        /// <summary>
        /// Creates Element containing <see cref="ListedDetailed"/> control, which is created for given element type.
        /// </summary>
        /// <param name="type">Element type.</param>
        /// <param name="getDetailControl">Method handler that creates new <paramref name="type"/>'s detail control.</param>
        /// <param name="functionality">Functionality type that relates to this element.</param>
        /// <param name="allowUserFilters">Controls display of user settings button on list control.</param>
        /// <param name="allowUserFilterEdit">Controls settings button behaviour. If true edition and saving of current
        /// filter state is available in setting window form. False reditects button into different mode of operation.</param>
        public ListedDetailedNavigationElement(IListedDetailedElementType type, GetDetailedControlHandler getDetailControl,
            ApplicationFuncionality? functionality, bool allowUserFilters, bool allowUserFilterEdit)
            : this(Guid.Empty, type, getDetailControl, functionality, allowUserFilters, allowUserFilterEdit) { }

        /// <summary>
        /// Creates Element containing <see cref="ListedDetailed"/> control, which is created for given element type.
        /// </summary>
        /// <param name="parentIdentifier">Identifier of element bound to charged type icon.</param>
        /// <param name="type">Element type.</param>
        /// <param name="getDetailControl">Method handler that creates new <paramref name="type"/>'s detail control.</param>
        /// <param name="functionality">Functionality type that relates to this element.</param>
        /// <param name="allowUserFilters">Controls display of user settings button on list control.</param>
        /// <param name="allowUserFilterEdit">Controls settings button behaviour. If true edition and saving of current
        /// filter state is available in setting window form. False reditects button into different mode of operation.</param>
        public ListedDetailedNavigationElement(Guid parentIdentifier, IListedDetailedElementType type,
            GetDetailedControlHandler getDetailControl, ApplicationFuncionality? functionality, 
            bool allowUserFilters, bool allowUserFilterEdit)
        {
            // An empty parent identifier, as passed by the shorter constructor, means the element
            // is not bound to a parent node.
            _parent = parentIdentifier;
            _type = type;
            _ctrl = new ListedDetailed();
            _functionality = functionality;

            // The list control is built eagerly in the constructor, so the type must be fully
            // available here; the simple element variant defers this step instead.
            _ctrl.InitializeByType(_type, _type.Name, null, getDetailControl, 
                displayStandardFilters: false, isFilterSet: false, allowUserFilters, allowUserFilterEdit, 
                isChangable: true, isFromSingleton: false);
        }

        /// <inheritdoc />
        public void Refresh()
        {
            // Refresh and navigation point both delegate to the single ListedDetailed control
            // created in the constructor.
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
        public Guid ChildIdentifier { get { return _type.Identifier; } }

        /// <inheritdoc />
        public IListedDetailedElementType ConnectedType { get { return _type; } }

        /// <inheritdoc />
        public Control ListControl { get { return _ctrl; } }

        /// <inheritdoc />
        public ApplicationFuncionality? Functionality { get { return _functionality; } }
    }
}
