using System;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Base of the business objects kept through a data supplier (facade over the data source).
    /// The supplier comes from <see cref="GetDataSupplier"/>; once attached (AddDataTarget) it
    /// serves the object's data requests:
    /// Save, SaveAsNew and Remove raise ValidateDataEvent (not for Remove) and WriteDataEvent with
    /// the object as data and the parameter "Operation" ("Save", "SaveAsNew", "Remove"). Reading is
    /// the derived classes' own (their CompleteRead loads what they hold; the services set it on
    /// the objects they have just read, so the base flag starts no read of its own). An object
    /// without a supplier only keeps its state; saving it is an error.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _CDataTargetFasade : IDataTargetFasade, IDaltedorDataTarget
    {
        /// <summary>Key of the object identifier in the read parameters of a supplier.</summary>
        public const string IdParameterName = "Id";
        /// <summary>Key of the write operation in the validate and write parameters.</summary>
        public const string OperationParameterName = "Operation";

        private IIdentifier id = CIdentifier.Empty;
        private bool completeRead;
        private readonly string sessionId;

        [NonSerialized]
        private IDaltedorDataSupplier dataSupplier;
        [NonSerialized]
        private bool dataSupplierResolved;

        /// <summary>
        /// Object of the current session (if one is open).
        /// </summary>
        public _CDataTargetFasade()
            : this(FCommonServer.CurrentSessionOpened ? FCommonServer.CurrentSession.SessionId : null)
        {
        }

        /// <summary>
        /// Object of the given session.
        /// </summary>
        protected _CDataTargetFasade(string sessId)
        {
            this.sessionId = sessId;
        }

        /// <summary>
        /// Identifier of the session the object was created in.
        /// </summary>
        protected string SessionId
        {
            get { return this.sessionId; }
        }

        #region Supplier

        /// <summary>
        /// Default supplier of the object; null when the object has none.
        /// </summary>
        protected virtual IDaltedorDataSupplier GetDataSupplier()
        {
            return null;
        }

        /// <summary>
        /// Supplier serving the object's data requests. Assigning another one detaches the
        /// previous supplier.
        /// </summary>
        [ComVisible(true)]
        public IDaltedorDataSupplier DataSupplier
        {
            get
            {
                if (!this.dataSupplierResolved)
                {
                    this.dataSupplierResolved = true;
                    this._AttachSupplier(this.GetDataSupplier());
                }
                return this.dataSupplier;
            }
            set
            {
                this.dataSupplierResolved = true;
                if (this.dataSupplier != null)
                    this.dataSupplier.RemoveDataTarget(this);
                this.dataSupplier = null;
                this._AttachSupplier(value);
            }
        }

        private void _AttachSupplier(IDaltedorDataSupplier supplier)
        {
            this.dataSupplier = supplier;
            if (supplier != null)
                supplier.AddDataTarget(this);
        }

        #endregion

        #region IDataTarget

        [field: NonSerialized]
        public event NewDataEventHandler NewDataEvent;
        [field: NonSerialized]
        public event ReadDataEventHandler ReadDataEvent;
        [field: NonSerialized]
        public event WriteDataEventHandler WriteDataEvent;
        [field: NonSerialized]
        public event ValidateDataEventHandler ValidateDataEvent;
        [field: NonSerialized]
        public event CancelChangesEventHandler CancelChangesEvent;

        /// <summary>
        /// Change notification from the supplier; the base object keeps nothing to refresh.
        /// </summary>
        [ComVisible(true)]
        public virtual IResult OnDataChanged(DataChangedParameters dataChangedParams)
        {
            return new CResult("OnDataChanged");
        }

        #endregion

        #region Identity and read

        /// <summary>
        /// Identifikator obiektu
        /// </summary>
        public virtual IIdentifier Id
        {
            get { return this.id; }
            set { this.id = value != null ? new CIdentifier(value) : CIdentifier.Empty; }
        }

        /// <summary>
        /// Flaga głębokiego odczytu danych.
        /// </summary>
        [ComVisible(true)]
        public virtual bool CompleteRead
        {
            get { return this.completeRead; }
            set { this.completeRead = value; }
        }

        #endregion

        #region Save / remove

        public IResult Save()
        {
            return this.OnSaveData();
        }

        public IResult SaveAsNew()
        {
            return this.OnSaveAsNewData();
        }

        public IResult Remove()
        {
            return this.OnRemoveData();
        }

        Lorvomex.Common.Defs.VBAAware.IResult IDataTargetFasadeVBAAware.Save()
        {
            return this.Save();
        }

        Lorvomex.Common.Defs.VBAAware.IResult IDataTargetFasadeVBAAware.SaveAsNew()
        {
            return this.SaveAsNew();
        }

        Lorvomex.Common.Defs.VBAAware.IResult IDataTargetFasadeVBAAware.Remove()
        {
            return this.Remove();
        }

        protected virtual IResult OnSaveData()
        {
            return this._Write("Save", true);
        }

        protected virtual IResult OnSaveAsNewData()
        {
            return this._Write("SaveAsNew", true);
        }

        protected virtual IResult OnRemoveData()
        {
            return this._Write("Remove", false);
        }

        private IResult _Write(string operation, bool validate)
        {
            CResult result = CResult.New("{0}: {1}", operation, this.GetType().Name);
            try
            {
                IDaltedorDataSupplier supplier = this.DataSupplier;
                WriteDataEventHandler write = this.WriteDataEvent;
                if (supplier == null || write == null)
                    throw new InvalidOperationException(EVRIVIKUtility.FormatString("Obiekt '{0}' nie ma dostawcy danych.", this.GetType().FullName));

                ValidateDataEventHandler validator = this.ValidateDataEvent;
                if (validate && validator != null)
                {
                    ValidateDataParameters validateParams = new ValidateDataParameters();
                    validateParams[OperationParameterName] = operation;
                    result.CheckAndVerify(validator(this, validateParams));
                }

                WriteDataParameters writeParams = new WriteDataParameters();
                writeParams[OperationParameterName] = operation;
                result.Check(write(this, writeParams));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        #endregion

        #region Compare / copy

        /// <summary>
        /// Equality of two objects; by default they are equal when their identifiers are.
        /// </summary>
        protected virtual IResult OnCompare(IDataTargetFasade obj, out bool result)
        {
            result = obj != null && object.Equals(this.Id, obj.Id);
            return new CResult("OnCompare");
        }

        /// <summary>
        /// 0 for an equal object (<see cref="OnCompare"/>), otherwise 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            IDataTargetFasade other = obj as IDataTargetFasade;
            if (other == null)
                return 1;
            bool equal;
            CResult.Verify(this.OnCompare(other, out equal));
            return equal ? 0 : 1;
        }

        /// <summary>
        /// Copies the identifier of an identifiable source.
        /// </summary>
        public virtual void CopyFrom(object source)
        {
            IIdentifiable src = source as IIdentifiable;
            if (src != null && src.Id != null)
                this.id = new CIdentifier(src.Id);
        }

        #endregion
    }
}
