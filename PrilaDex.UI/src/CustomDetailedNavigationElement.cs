using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Lorvomex.Common.Defs;

namespace PrilaDex.UI
{
    /// <summary>
    /// <see cref="INavigationElement"/> representing <see cref="Control"/> that contains detail control of given
    /// <see cref="IListedDetailedElementType"/>.
    /// </summary>
    public class CustomDetailedNavigationElement : INavigationElement
    {
        private Guid _parent;
        private IListedDetailedElementType _type;
        private Control _ctrl;
        private ReturnEventHandler<IResult> _refresh;
        private ApplicationFuncionality? _functionality;
        private ReturnEventHandler<Control> handler;
        /// <summary>
        /// Creates new element that represents detail control created by given method.
        /// </summary>
        /// <param name="parentIdentifier">Parent identifier used to hide and show structures.</param>
        /// <param name="type">Type connected with given detailed control.</param>
        /// <param name="funcionality">Functionality represented by this element.</param>
        /// <param name="controlHandler">Previously connected control builder.</param>
        public CustomDetailedNavigationElement(Guid parentIdentifier, IListedDetailedElementType type,
            ApplicationFuncionality? funcionality, ReturnEventHandler<Control> controlHandler)
            : this(parentIdentifier, type, null,funcionality, null)
        {
            // Assigned after the chained constructor, which clears the handler, so this order must
            // be kept.
            handler = controlHandler;
        }

        /// <summary>
        /// Creates new element that represents given detail control.
        /// </summary>
        /// <param name="parentIdentifier">Parent identifier used to hide and show structures.</param>
        /// <param name="type">Type connected with given detailed control.</param>
        /// <param name="control">Previously connected element.</param>
        /// <param name="funcionality">Functionality represented by this element.</param>
        public CustomDetailedNavigationElement(Guid parentIdentifier, IListedDetailedElementType type, Control control,
            ApplicationFuncionality? funcionality)
            : this(parentIdentifier, type, control, funcionality, null) { }

        /// <summary>
        /// Creates new element that represents detail control created by given method.
        /// </summary>
        /// <param name="parentIdentifier">Parent identifier used to hide and show structures.</param>
        /// <param name="type">Type connected with given detailed control.</param>
        /// <param name="control">Previously connected element.</param>
        /// <param name="funcionality">Functionality represented by this element.</param>
        /// <param name="refreshDataHandler">Method that is called upon refreshing element <see cref="Control"/>.</param>
        public CustomDetailedNavigationElement(Guid parentIdentifier, IListedDetailedElementType type, Control control,
            ApplicationFuncionality? funcionality, ReturnEventHandler<IResult> refreshDataHandler)
        {
            this._parent = parentIdentifier;
            this._type = type;
            this._ctrl = control;
            this._functionality = funcionality;
            this._refresh = refreshDataHandler;
            this.handler = null;
        }

        /// <inheritdoc />
        public System.Guid ParentIdentifier { get { return _parent; } }

        /// <inheritdoc />
        public System.Guid ChildIdentifier { get { return _type.Identifier; } }

        /// <inheritdoc />
        public IListedDetailedElementType ConnectedType { get { return _type; } }

        /// <inheritdoc />
        public Control ListControl { get { return _ctrl; } }

        /// <inheritdoc />
        public ApplicationFuncionality? Functionality { get { return _functionality; } }

        /// <inheritdoc />
        public void Refresh() 
        {
            // When a control builder was given, every refresh replaces the held control with a
            // newly built one, so ListControl may return a different instance after Refresh.
            if (handler != null) _ctrl = handler();
            // A failing refresh result is passed to Verify rather than returned to the caller.
            if (_refresh != null)
                EVRIVIKUtility.Verify(_refresh());
        }

        /// <summary>
        /// Custom detail controls have no list filters, so navigation points are ignored.
        /// </summary>
        public void SetNavigationPoint(string navigationLabelExtension, List<IListedDetailedElementFeatureGroupValue> filters)
        {
        }
    }
}
