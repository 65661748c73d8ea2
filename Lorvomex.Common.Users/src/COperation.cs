/*
 * Represents an operation that users can be granted permission to perform. It holds an id, a
 * shortcut, a name, an element kind id and a description, and can be filled from a DataRow, from a
 * DbDataReader or from another IOperation. Creating, getting, saving and validating are handed to
 * FEKOperations through a nested supplier returned by GetDataSupplier, and comparison goes to
 * FEKOperations.CompareOperations once the argument has passed validation. CAvailableOperation
 * pairs a copy of an operation with an element kind and an availability flag. CDROperation is a
 * record interpreter that builds a COperation from the current reader row and keeps it.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using System.Collections.Generic;

using System.ComponentModel;
using System.Data;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{

    #region Records interpreters

    #endregion

    /// <summary>
    /// Klasa prezentuje operację, na które mogą być uprawnieni użytkownicy.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("LorvomexCOM.COperation.20.0")]
    public class COperation : _CDataTargetFasade, IOperation
    {
        #region private Fields

        /// <summary>
        /// Every setter and constructor wraps the incoming value in a new CIdentifier, so this
        /// field never refers to the caller's identifier instance.
        /// </summary>
        private CIdentifier id;

        private string name;
        private string shortcut;

        /// <summary>
        /// Only the integer part of the element kind id is meaningful when the object is loaded
        /// from a row or reader, because those paths build it with Guid.Empty.
        /// </summary>
        private CIdentifier ekId;

        /// <summary>
        /// Serialization skips this field, so a deserialized object has null here until
        /// GetDataSupplier recreates it.
        /// </summary>
        [NonSerialized]
        private COperationSupplier m_cos = new COperationSupplier();

        private string description;

        /// <summary>
        /// The constructors never set this flag, so it starts false. Only the CompleteRead setter
        /// and CopyFrom change it.
        /// </summary>
        private bool bCompleteRead;
        #endregion

        #region Constructors

        /// <summary>
        /// Tworzy nowy obiekt COperation
        /// </summary>
        public COperation()
        {
            // Strings start empty rather than null, and both ids start as CIdentifier.Empty.
            id = CIdentifier.Empty;
            name = "";
            shortcut = "";
            ekId = CIdentifier.Empty;
            description = "";
        }
        /// <summary>
        /// Tworzy nowy obiekt COperation
        /// </summary>
        internal COperation(IIdentifier id, string shortcut, string name, IIdentifier elemKindId, string description)
        {
            // The ids are wrapped in new CIdentifier instances, while the strings are stored
            // exactly as passed, including null.
            this.id = new CIdentifier(id);
            this.name = name;
            this.shortcut = shortcut;
            this.ekId = new CIdentifier(elemKindId);
            this.description = description;
        }
        /// <summary>
        /// Tworzy nowy obiekt COperation
        /// </summary>
        internal COperation(IIdentifier id, string shortcut, string name, IIdentifier elemKindId)
            : this(id, shortcut, name, elemKindId, String.Empty)
        {
        }

        /// <summary>
        /// Tworzy nowy obiekt COperation
        /// </summary>
        public COperation(string shortcut, string name)
            : this(CIdentifier.Empty, shortcut, name, CIdentifier.Empty)
        {
        }

        /// <summary>
        /// Tworzy nowy obiekt COperation
        /// </summary>
        public COperation(Guid operGuid, string shortcut, string name)
            : this(new CIdentifier(operGuid), shortcut, name, CIdentifier.Empty)
        {
        }

        /// <summary>
        /// Tworzy nowy obiekt COperation
        /// </summary>
        public COperation(string shortcut, string name, string description)
            : this(CIdentifier.Empty, shortcut, name, CIdentifier.Empty, description)
        {
        }

        /// <summary>
        /// Tworzy nowy obiekt COperation
        /// </summary>
        public COperation(string name)
            : this(Guid.NewGuid().ToString(), name)
        {
        }

        /// <summary>
        /// Tworzy nowy obiekt COperation
        /// </summary>
        public COperation(DataRow row)
            : this(new CIdentifier(Convert.ToInt32(row["OperationId"]), new Guid(Convert.ToString(row["Guid"]))),
            Convert.ToString(row["Shortcut"]),
            Convert.ToString(row["Name"]),
            new CIdentifier(Convert.ToInt32(row["ElementKindId"]), Guid.Empty),
            Convert.ToString(row["Description"]))
        { }

        /// <summary>
        /// CopyFrom ignores a source that is not an IOperation, null included. In that case id,
        /// ekId and the strings remain null, unlike with the parameterless constructor.
        /// </summary>
        public COperation(IOperation operation)
        {
            CopyFrom(operation);
        }


        #endregion Constructors

        #region Properties

        #region IDRInterpreter members

        #endregion

        /// <summary>
        /// Identyfikator operacji 
        /// </summary>
        public override IIdentifier Id
        {
            get
            {
                return id;
            }
            set
            {
                id = new CIdentifier(value);
            }
        }

        /// <summary>
        /// Nazwa operacji
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        /// <summary>
        /// Skrót operacji
        /// </summary>
        public string Shortcut
        {
            get
            {
                return shortcut;
            }
            set
            {
                shortcut = value;
            }
        }

        /// <summary>
        /// Opis
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }


        /// <summary>
        /// Identyfikator elementu struktury
        /// </summary>
        public IIdentifier ElementKindId
        {
            get
            {
                return ekId;
            }
            set
            {
                ekId = new CIdentifier(value);
            }
        }

        #endregion

        /// <exclude/>
        [Browsable(false)]
        public override bool CompleteRead
        {
            get
            {
                return bCompleteRead;
            }
            set
            {
                // Setting false clears only the local flag. The base class is not told.
                if (value == false)
                {
                    bCompleteRead = false;
                }
                else
                {
                    // The base setter runs only on a false-to-true change. Setting true twice in a
                    // row calls base.CompleteRead once.
                    if (!bCompleteRead)
                    {
                        base.CompleteRead = true;
                        bCompleteRead = true;
                    }
                }


            }
        }

        #region Methods

        protected override IDaltedorDataSupplier GetDataSupplier()
        {
            // The supplier is created lazily here, which covers the null left by deserialization.
            return m_cos ?? (m_cos = new COperationSupplier());
        }

        /// <summary>
        /// Opis operacji w formie łańcucha znaków
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return EVRIVIKUtility.FormatString("ID: {0}; Nazwa: {1}; Skrót: {2}, EKId: {3}", id, name, shortcut, ekId);
        }

        #region IDR
        /// <summary>
        /// Interpretuje obiekt reprezentujący pojedyńczy rekord danych w bazie SQL
        /// </summary>
        /// <param name="dbReader">Obiekt zorientowany wokół pojedyńczego rekordu obiektu zwracanego przez obiekt Command</param>
        /// <param name="columns">Nie używane</param>
        /// <returns>true jeśli nie wystąpił błąd</returns>
        [ComVisible(false)]
        public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
        {
            // Columns are looked up by name, and nothing checks for DBNull. A null column makes
            // the typed getter throw instead of producing a false return, and every path that
            // completes returns true. The columns argument is not used.
            int myId = dbReader.GetInt32(dbReader.GetOrdinal("OperationId"));
            Guid myGuid = dbReader.GetGuid(dbReader.GetOrdinal("Guid"));

            int myEkId = dbReader.GetInt32(dbReader.GetOrdinal("ElementKindId"));

            IIdentifier _id = new CIdentifier(myId, myGuid);
            IIdentifier _ekId = new CIdentifier(myEkId, Guid.Empty);

            // ekId is built with Guid.Empty. For example, ElementKindId 7 becomes an identifier
            // with IntId 7 and an empty Guid.
            ekId = new CIdentifier(_ekId);
            id = new CIdentifier(_id);

            shortcut = dbReader.GetString(dbReader.GetOrdinal("Shortcut"));
            name = dbReader.GetString(dbReader.GetOrdinal("Name"));
            description = dbReader.GetString(dbReader.GetOrdinal("Description"));

            return true;
        }
        #endregion

        #region ICopyFrom members
        public override void CopyFrom(object source)
        {
            IOperation operation = source as IOperation;
            // Sources that are not IOperation are skipped without any error, and nothing is
            // copied.
            if (operation != null)
            {
                Description = operation.Description;
                ElementKindId = operation.ElementKindId;
                Id = operation.Id;
                Name = operation.Name;
                Shortcut = operation.Shortcut;
                // The flag is assigned directly, bypassing the CompleteRead setter, so
                // base.CompleteRead is not set from here. base.CopyFrom runs only after all fields
                // have been copied.
                bCompleteRead = operation.CompleteRead;
                base.CopyFrom(source);
            }
        }
        #endregion

        /// <summary>
        /// result stays false unless the comparison is actually delegated. Both a validation
        /// failure and a wrong type are reported through the returned result rather than thrown.
        /// </summary>
        protected override IResult OnCompare(IDataTargetFasade obj, out bool result)
        {
            result = false;
            CResult res = EVRIVIKParamsValidator.Validate("OnCompare",
                new CParamValidator("obj", obj));
            IOperation operation = obj as IOperation;
            if (operation == null)
            {
                res.Add(new System.ArgumentException(Resource.ObjectToCompareInvalidType));
            }
            // A failure from the parameter validator or from the type check prevents
            // CompareOperations from being called with a null operation.
            if (res.Success)
            {
                res.Add(FEKOperations.CompareOperations(this, operation, out result));
            }
            return res;
        }

        /// <summary>
        /// The supplier is wired with four FEKOperations delegates: new, get, save and validate.
        /// </summary>
        [Serializable]
        private class COperationSupplier : CDataSupplierOO<IOperation>
        {
            public COperationSupplier()
                : base(FEKOperations.NewOperation,
                    FEKOperations.GetOperation,
                    FEKOperations.SaveOperation,
                    FEKOperations.ValidateOperation)
            { }
        }
        #endregion
    }

    /// <summary>
    /// The base copy constructor fills the operation fields through CopyFrom. The element kind and
    /// availability are then stored alongside them.
    /// </summary>
    [Serializable]
    internal class CAvailableOperation : COperation
    {
        internal bool Available { get; set; }
        internal Lorvomex.Common.StructTree.Struct.IElementKind ElementKind { get; set; }

        internal CAvailableOperation(COperation op, Lorvomex.Common.StructTree.Struct.IElementKind ek, bool available)
            : base(op)
        {
            Available = available;
            ElementKind = ek;
        }

    }


    /// <summary>
    /// Klasa reprezentująca obiekt GUI w ramach uprawnień do operacji.
    /// </summary>
    /// <devnote>LPAC-9848</devnote>
    public class CDROperation : IDRInterpreter, ICopyFrom
    {
        private IOperation operation;
        public IOperation Operation
        {
            get { return operation; }
        }

        /// <summary>
        /// COperation("") receives a fresh GUID string as its shortcut and an empty name.
        /// Operation.Read then overwrites both from the row. True is returned regardless of what
        /// Operation.Read reports.
        /// </summary>
        public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
        {
            operation = new COperation("");
            operation.Read(dbReader, columns);
            return true;
        }
        #region ICopyFrom Members

        /// <summary>
        /// Only another CDROperation is accepted. Any other source leaves the current operation
        /// unchanged.
        /// </summary>
        public void CopyFrom(object source)
        {
            if (source is CDROperation)
            {
                // The new operation starts from the parameterless defaults. If the source's
                // Operation is null, CopyFrom ignores it and those empty defaults remain.
                operation = new COperation();
                (operation as COperation).CopyFrom((source as CDROperation).Operation);
            }
        }

        #endregion

    }
}
