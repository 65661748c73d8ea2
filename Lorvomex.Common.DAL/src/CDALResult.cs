using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Schema;
using Lorvomex.Common.Defs;
using System.Runtime.Serialization;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// <para>Klasa zwracana przez DAL dla zamawiającego komendę aplikacji. Zawiera informacje o statusie, który pozwala na
    /// określenie  czy zlecone zadanie zakończyło się poprawnie, oraz te elementy, które są niezbędne dla klienta usług. Po
    /// inicjacji jest klasą niemodyfikowalną. Aby zmienić jej właściwości, należy użyć konstruktora kopiującego
    /// dostępnego dla wszystkich.</para>
    /// </summary>
    [Serializable()]
    public class CDALResult : CResult, IDALResult
    {

        #region Fields

        /// <summary>
        /// None of these fields is serialized. After deserialization the request, data set, reader
        /// and async list are null; only the state kept by CResult survives.
        /// </summary>
        [NonSerialized]
        private IDALRequest m_RequestData;

        [NonSerialized]
        private DataSet m_ResultDataSet;

        [NonSerialized]
        private DALDataReader m_DataReader;

        [NonSerialized]
        private List<IAsyncResult> m_AsyncResult;

        #endregion

        #region Constructors

        #region Standard and copying construction

        /// <summary>
        /// Podstawowy konstruktor obiektu
        /// </summary>
        public CDALResult(string description) : base(description)
        {
        }

        /// <summary>
        /// Podstawowy konstruktor obiektu wraz z referencją DALRequest
        /// </summary>
        /// <param name="description"></param>
        /// <param name="req"></param>
        public CDALResult(string description, IDALRequest req) : base(description)
        {
            m_RequestData = req;
        }

        /// <summary>
        /// Tworzenie instancji obiektu na podstawie innego DALResult'a
        /// </summary>
        /// <param name="res"></param>
        public CDALResult(IDALResult res) : base(res)
        {
            m_ResultDataSet = res.ResultDataSet;
            m_RequestData = res.RequestData;
            // The async list is copied so later changes to one result's list leave the other
            // unaffected. The data set, request and reader are shared references.
            m_AsyncResult = (res.AsyncResult != null) ? new List<IAsyncResult>(res.AsyncResult) : null;
            m_DataReader = res.DataReader;
        }

        /// <summary>
        /// Copy-constructing an object with DALRequest
        /// </summary>
        /// <remarks>copying CResult only + DalRequest object, additional values are not copied. (since there are not)</remarks>
        public CDALResult(IResult res, IDALRequest req) : base(res)
        {
            m_RequestData = req;
        }

        /// <summary>
        /// Copy-construction CDALResult object from CResult instance.
        /// </summary>
        public CDALResult(IResult res) : base(res)
        {
        }

        #endregion
        #region New & Merging functions

        /// <summary>
        /// Factory method
        /// </summary>
        public static CDALResult New(string description, params object[] args)
        {
            return new CDALResult(EVRIVIKUtility.FormatString(description, args));
        }

        /// <summary>
        /// The first non-null request and reader win and later ones are ignored. A null res throws
        /// NullReferenceException.
        /// </summary>
        public void MergeData(IDALResult res)
        {
            if (m_RequestData == null)
                m_RequestData = res.RequestData;

            // The first incoming data set is adopted by reference, so later merges modify an
            // object the source result also holds. Merging uses preserveChanges true and
            // MissingSchemaAction.Add: tables and columns only in res are added, and pending
            // changes here are kept.
            if (m_ResultDataSet == null)
                m_ResultDataSet = res.ResultDataSet;
            else if (res.ResultDataSet != null)
                m_ResultDataSet.Merge(res.ResultDataSet, true, MissingSchemaAction.Add);

            if (m_DataReader == null)
                m_DataReader = res.DataReader;
        }

        /// <summary>
        /// These hide the base methods with new. A call through a CResult reference runs only the
        /// base status logic and merges no data.
        /// </summary>
        public new void Add(IDALResult res)
        {
            base.Add(res);
            MergeData(res);
        }

        public new void Accept(IDALResult res)
        {
            base.Accept(res);
            MergeData(res);
        }

        public new void Check(IDALResult res)
        {
            base.Check(res);
            MergeData(res);
        }

        /// <summary>
        /// Status is checked first, then data is merged, and the verified CResult is returned.
        /// </summary>
        public CResult CheckAndVerify(IDALResult result)
        {
            base.Check(result);
            this.MergeData(result);
            return this.Verify();
        }

        public new void Append(IDALResult res)
        {
            base.Append(res);
            MergeData(res);
        }

        #endregion
        #endregion

        #region Properties

        /// <summary>
        /// Property zawierające wynikowy DataSet.
        /// </summary>
        public DataSet ResultDataSet
        {
            get
            {
                return this.m_ResultDataSet;
            }
            set
            {
                this.m_ResultDataSet = value;
            }
        }

        /// <summary>
        /// Property zawierające wynikowy DataTable.
        /// </summary>
        public DataTable ResultDataTable
        {
            get
            {
                // With no request, or for a multi-entity read, the "LastJoinRead" table wins when
                // present. Otherwise the request's ActReference is used. With no request and no
                // such table the result is null.
                if (this.m_RequestData == null || this.m_RequestData.Command == "EVRIVIKReservedMultiEntityRead")
                {
                    if (this.m_ResultDataSet != null && this.m_ResultDataSet.Tables.Contains("LastJoinRead"))
                        return this.m_ResultDataSet.Tables["LastJoinRead"];
                }

                return (this.m_RequestData != null) ? this.m_RequestData.ActReference : null;
            }
        }

        /// <summary>
        /// Property zawierające DataReader, jeżeli był używany.
        /// </summary>
        public DALDataReader DataReader
        {
            get
            {
                return this.m_DataReader;
            }
            set
            {
                this.m_DataReader = value;
            }
        }

        /// <summary>
        /// Property zawiera dyspozycję, której to wykonanie oczekuje na swoje wykonanie.
        /// </summary>
        public IDALRequest RequestData
        {
            get
            {
                return this.m_RequestData;
            }
            set
            {
                this.m_RequestData = value;
            }
        }

        /// <summary>
        /// Property zawiera listę operacji asynchronicznych do przeprowadzenia z poziomu BL
        /// </summary>
        public IList<IAsyncResult> AsyncResult
        {
            get
            {
                return this.m_AsyncResult;
            }
            set
            {
                // The setter stores a copy of the list, but the getter returns the internal list,
                // so edits made through the getter change this result.
                this.m_AsyncResult = (value != null) ? new List<IAsyncResult>(value) : null;
            }
        }

        #endregion

        #region ISerializable
        /// <summary>
        /// <para>Konstruktor używany w trakcie deserializacji obiektu CDALResult.</para>
        /// </summary>
        public CDALResult(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
        #endregion
    }
}
