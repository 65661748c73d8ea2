using System;
using System.Data;
using System.Data.Common;
using System.Runtime.InteropServices;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// Klasa modelu danych CRelationType.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("LorvomexCOM.CRelationType.20.0")]
    public sealed class CRelationType : IRelationType, IDRInterpreter, ICopyFrom
    {
        #region IRelationType

        CIdentifier m_id;

        /// <summary>
        /// Właściwość jest wartością <see cref="Defs.CIdentifier"/> służącą do identyfikacji
        /// typu relacji.
        /// </summary>
        public IIdentifier Id
        {
            get
            {
                return m_id;
            }

            set
            {
                m_id = new CIdentifier(value);
            }
        }

        string m_strName;
        /// <summary>
        /// Właściwość jest wartością <see cref="System.String"/> mającą służyć powszechnemu
        /// nazywaniu rodzaju.
        /// </summary>
        public string Name
        {
            get
            {
                return m_strName;
            }

            set
            {
                m_strName = value;
            }
        }

        string m_strDescription;
        /// <summary>
        /// Właściwość jest wartością <see cref="System.String"/> zawierającą opis typu relacji.
        /// </summary>
        public string Description
        {
            get
            {
                return m_strDescription;
            }

            set
            {
                m_strDescription = value;
            }
        }

        Guid m_classId;
        /// <summary>
        /// Właściwość jest wartością typu <see cref="Guid"/> określającą typ klasy
        /// </summary>
        public Guid ClassId
        {
            get
            {
                return m_classId;
            }
            set
            {
                m_classId = value;
            }
        }

        #endregion IRelationType

        #region Constructors

        /// <summary>
        /// Inicjuje nową instancję <see cref="CRelationType"/> klasy do wartości domyślnych.
        /// </summary>
        public CRelationType()
        {
            m_id = CIdentifier.Empty;
            m_strName = "";
            m_strDescription = "";
            // Each default instance gets a new random ClassId, so two default instances never
            // share one.
            m_classId = Guid.NewGuid();
        }

        /// <remarks>Tworzy powszechny identyfikator dla instancji.</remarks>
        public CRelationType(string name, string description)
        {
            m_id = CIdentifier.Empty;
            m_strName = name;
            m_strDescription = description;
            m_classId = Guid.NewGuid();
        }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="CRelationType"/> do wartości przekazanych w argumentach.<br/>
        /// </summary>
        /// <param name="name">Wartość właściwości Name.</param>
        /// <param name="description">Wartość właściwości Description.</param>
        /// <param name="id">Wartość właściwości Id.</param>
        /// <remarks>
        /// Wszystkie niepodane jawnie wartości parametrów są przekazywane do konstruktora 
        /// nadrzędnego o najwyższej liczbie parametrów.
        /// </remarks>
        public CRelationType(string name, string description, IIdentifier id)
            : this(name, description)
        {
            Id = id;
            // This overwrites the ClassId just made by the chained constructor with another new
            // random one.
            m_classId = Guid.NewGuid();
        }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="CRelationType"/> do wartości przekazanych w argumentach.<br/>
        /// </summary>
        /// <param name="name">Wartość właściwości Name.</param>
        /// <param name="description">Wartość właściwości Description.</param>
        /// <param name="id">Wartość właściwości Id.</param>
        /// <param name="classId">Wartość właściwości ClassId.</param>
        /// <remarks>
        /// Wszystkie niepodane jawnie wartości parametrów są przekazywane do konstruktora 
        /// nadrzędnego o najwyższej liczbie parametrów.
        /// </remarks>
        internal CRelationType(string name, string description, IIdentifier id, Guid classId)
            : this(name, description, id)
        {
            // Id was already set by the chained constructor; the ClassId assignment replaces the
            // random one made there.
            Id = id;
            m_classId = classId;
        }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="CRelationType"/> do wartości interfejsu
        /// <paramref name="iRelationType"/>.
        /// </summary>
        /// <param name="iRelationType">Interfejsu (<see cref="IRelationType"/>) do skopiowania.</param>
        /// <remarks>
        /// Wszystkie niepodane jawnie wartości parametrów są przekazywane do konstruktora 
        /// nadrzędnego o najwyższej liczbie parametrów.
        /// </remarks>
        public CRelationType(IRelationType iRelationType)
            :this(iRelationType.Name, iRelationType.Description, iRelationType.Id, iRelationType.ClassId)
        {
        }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="CRelationType"/> do wartości przekazanych w argumentach.<br/>
        /// </summary>
        /// <param name="row">Wiersz danych typu relacji.</param>
        public CRelationType(DataSetStruct.RelationTypeRow row)
        {
            m_id = new CIdentifier(row.RelationTypeId, row.Guid);
            m_strName = row.Name;
            m_strDescription = row.Description;
            m_classId = row.ClassId;
        }

        #endregion Constructors

        #region IDRInterpreter

        [ComVisible(false)]
        public bool Read(DbDataReader reader, System.Collections.Generic.Dictionary<string, string> kols)
        {
            DataSetStruct.RelationTypeDataTable rt = Structs.RelationTypes;
            // The cast throws InvalidCastException for any reader that is not a DALDataReader.
            DALDataReader dr = (DALDataReader)reader;
            // Columns are looked up by the names in the typed data set schema, so a renamed schema
            // column must also be renamed in the query.
            int iid = dr.GetInt32(rt.RelationTypeIdColumn.ColumnName);
            Guid guid = dr.GetGuid(rt.GuidColumn.ColumnName);
            m_id = new CIdentifier(iid, guid);
            m_strDescription = dr.GetString(rt.DescriptionColumn.ColumnName);
            m_strName = dr.GetString(rt.NameColumn.ColumnName);
            m_classId = dr.GetGuid(rt.ClassIdColumn.ColumnName);
            // Always returns true; a missing column or a DBNull value throws instead of returning
            // false.
            return true;
        }

        #endregion IDRInterpreter

        #region ICopyFrom Members

        /// <summary>
        /// Kopiuje dane z obiektu <paramref name="source"/> do bieżącej instancji.
        /// </summary>
        /// <param name="source">Dane do skopiowania.</param>
        /// <exception cref="System.ArgumentException">Gdyż <paramref name="source"/> jest null lub nie jest
        /// obiektem klasy <see cref="CRelationType"/>.</exception>
        public void CopyFrom(object source)
        {
            // Only a CRelationType is accepted, not any IRelationType, unlike the copy
            // constructor.
            CRelationType src = source as CRelationType;
            if (src == null)
            {
                throw new ArgumentException();
            }
            // The identifier is rebuilt from its parts, so the copy never shares the source's Id
            // object.
            m_id = new CIdentifier(src.Id.IntId, src.Id.GuidId);
            m_strDescription = src.Description;
            m_strName = src.Name;
            m_classId = src.ClassId;
        }

        #endregion ICopyFrom Members

        #region object overrided methods

        /// <summary>
        /// Zwraca reprezentację ciągu znaków dla bieżącego obiektu
        /// </summary>
        /// <returns>Reprezentacja ciągu znaków dla bieżącego obiektu.</returns>
        public override string ToString()
        {
            return Name;
        }

        #endregion object overrided methods
    }
}
