/*
 * Defines the event argument types raised around dimension changes. DimensionChangedEventArgs and
 * CancelDimensionChangingEventArgs carry a DataChangeType, so one pair covers every kind of
 * change. The older types below each cover a single operation (added, removed or modified) and
 * come in pairs: a notification type derived from EventArgs and a counterpart derived from
 * EVRIVIKCancelEventArgs. Every type here just keeps the dimension, or its identifier, given to
 * its constructor and exposes it through a read-only property.
 */
using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.StructTree.Struct
{
    #region DimensionEvents

    #region Dimension Changed Event Args

    [Serializable]
    public class DimensionChangedEventArgs : DataChangedEventArgs
    {
        /// <summary>
        /// The dimension must not be null, because its Id is read for the base constructor before
        /// the body runs. The whole object is kept so handlers can reach it through Dimension.
        /// </summary>
        public DimensionChangedEventArgs(IDimension dimension, DataChangeType changeType)
            : base(dimension.Id, changeType)
        {
            this.dimension = dimension;
        }

        /// <summary>
        /// Only the identifier is passed on here. Dimension stays null for arguments built this
        /// way, so handlers must not assume it is set.
        /// </summary>
        public DimensionChangedEventArgs(IIdentifier dimensionId, DataChangeType changeType)
            : base(dimensionId, changeType)
        {
        }
        /// <summary>
        /// Wraps existing DataChangedEventArgs by handing them to the base. No dimension object is
        /// available on this path, so Dimension is null here too.
        /// </summary>
        public DimensionChangedEventArgs(DataChangedEventArgs dataChangedEventsArgs)
            : base(dataChangedEventsArgs)
        {
        }

        #region IDimension Members

        public IDimension Dimension
        {
            get { return this.dimension; }
        }

        #endregion

        /// <summary>
        /// Set only by the IDimension constructor and null after the other two.
        /// </summary>
        private IDimension dimension;
    }

    public class CancelDimensionChangingEventArgs : EVRIVIKCancelDataChangingEventArgs
    {
        /// <summary>
        /// Only the change type goes to the base, and the identifier is kept in this class.
        /// DimensionId is therefore the only way handlers learn which dimension the change is
        /// about.
        /// </summary>
        public CancelDimensionChangingEventArgs(IIdentifier dimensionId, DataChangeType changeType)
            : base(changeType)
        {
            this.dimensionId = dimensionId;
        }

        #region IIdentifier Members

        public IIdentifier DimensionId
        {
            get { return this.dimensionId; }
        }

        #endregion

        private IIdentifier dimensionId;
    }
    #endregion

    #region Dimension Removed Event Args
    /// <summary>
    /// Removal arguments keep only the identifier, unlike the added arguments below, which keep the
    /// whole IDimension.
    /// </summary>
    [ObsoleteFrom("15.0.506.0")]
    public class RemovedDimensionEventArgs : EventArgs
    {
        public RemovedDimensionEventArgs(IIdentifier dimensionId)
        {
            this.dimensionId = dimensionId;
        }

        #region IIdentifier Members

        public IIdentifier DimensionId
        {
            get { return this.dimensionId; }
        }

        #endregion

        private IIdentifier dimensionId;
    }

    [ObsoleteFrom("15.0.506.0")]
    public class CancelRemovingDimensionEventArgs : EVRIVIKCancelEventArgs
    {
        public CancelRemovingDimensionEventArgs(IIdentifier dimensionId)
        {
            this.dimensionId = dimensionId;
        }

        #region IIdentifier Members

        public IIdentifier DimensionId
        {
            get { return dimensionId; }
        }

        #endregion

        private IIdentifier dimensionId;
    }
    #endregion

    #region Dimension Added Event Args
    [ObsoleteFrom("15.0.506.0")]
    public class AddedDimensionEventArgs : EventArgs
    {
        public AddedDimensionEventArgs(IDimension dimension)
        {
            this.dimension = dimension;
        }

        #region IDimension Members

        public IDimension Dimension
        {
            get { return this.dimension; }
        }

        #endregion

        private IDimension dimension;
    }

    [ObsoleteFrom("15.0.506.0")]
    public class CancelAddingDimensionEventArgs : EVRIVIKCancelEventArgs
    {
        public CancelAddingDimensionEventArgs(IDimension dimension)
        {
            this.dimension = dimension;
        }

        #region IDimension Members

        public IDimension Dimension
        {
            get { return this.dimension; }
        }

        #endregion

        private IDimension dimension;
    }
    #endregion

    #region Dimension Modified Event Args
    [ObsoleteFrom("15.0.506.0")]
    public class ModifiedDimensionEventArgs : EventArgs
    {
        public ModifiedDimensionEventArgs(IDimension dimension)
        {
            this.dimension = dimension;
        }

        public IDimension Dimension
        {
            get { return this.dimension; }
        }

        private IDimension dimension;
    }

    /// <summary>
    /// The cancelable modifying arguments carry only the identifier, while
    /// ModifiedDimensionEventArgs above carries the full dimension.
    /// </summary>
    [ObsoleteFrom("15.0.506.0")]
    public class CancelModifyingDimensionEventArgs : EVRIVIKCancelEventArgs
    {
        public CancelModifyingDimensionEventArgs(IIdentifier dimensionId)
        {
            this.dimensionId = dimensionId;
        }

        #region IIdentifier Members

        public IIdentifier DimensionId
        {
            get { return this.dimensionId; }
        }

        #endregion

        private IIdentifier dimensionId;
    }
    #endregion

    #endregion
}
