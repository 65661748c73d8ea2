using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;
using System.Transactions;
using System.ComponentModel;

using Lorvomex.Common.Defs;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Users;
using Lorvomex.Common.Application;
using Lorvomex.Common.Dictionaries;

namespace Lorvomex.Common.StructTree
{
    namespace Struct
    {
        /////////////////////////////////////////////////////////////////
        //
        //  Tutaj znajdują się klasy będące implementacjami
        //  poszczególnych elementów struktury drzewiastej
        //  (struktur)
        //
        ////////////////////////////////////////////////////////////////

        #region DimOrderComparer

		/// <summary>
		/// Sortuje wymiary po DimOrder
		/// </summary>
        public class DimOrderComparer : IComparer<IClasificationDimension>
        {
            /// <summary>
            /// Null entries sort before all others, and the rest sort ascending by DimOrder.
            /// Example: orders 2 and 5 give -3, so the one with order 2 comes first.
            /// </summary>
            public int Compare(IClasificationDimension x, IClasificationDimension y)
            {
                if (x == null && y == null)
                    return 0;
                if (x == null)
                    return -1;
                
                if (y == null)
                    return 1;

                return x.DimOrder - y.DimOrder;
            }
        }

        #endregion DimOrderComparer
        #region ClasificationDef 
		/// <summary>
		/// Struktura definicji klasyfikacji.
		/// <para>
		/// Definicja klasyfikacji jest przechowywana w kontaktowej bazie danych, w tabelach
		/// struktur. Natomiast wszelkie tabele z danymi przechowywane są zgodnie z obowiązyjącym
		/// schematem dla klasyfikacji.
		/// </para>
		/// </summary>
		public class CClasificationDef : IClasificationDef, IIdentifiable,ICopyFrom,IDRInterpreter
		{
            #region Konstruktory
            /// <summary>
			/// tworzy nowy obiekt.
			/// </summary>
			public CClasificationDef()
            {
                // These are the default values: an empty identifier, empty strings, no user, a
                // maximum of 0 and an empty, non-null dimension list.
                m_id = CIdentifier.Empty;
                m_name = String.Empty;
                m_description = String.Empty;
                m_application = String.Empty;
                m_owner = String.Empty;
                m_userGuid = System.Guid.Empty;
                m_biDimsMaxCount = 0;
                m_dimensions = new List<IClasificationDimension>();

            }

			/// <summary>
			/// Tworzy nowy obiekt na podstawie istniejącego obiektu definicji klasyfikacji
			/// </summary>
			/// <param name="source">Obiekt <see cref="IClasificationDef"/> (może to być <see cref="CExtStructDef"/>). </param>
			public CClasificationDef(IClasificationDef source)
            {
                // With a null source nothing is assigned, so every field, including the dimension
                // list, keeps its default null. The parameterless constructor sets defaults, but
                // it is not chained here.
                if (source != null)
                {
                    this.CopyFrom(source);
                }
            }

            /// <summary>
            /// Tworzy nowy obiekt na podstawie przekazanych wartości.
            /// </summary>
            /// <param name="id">Identyfikator klasyfikacji</param>
            /// <param name="name">Nazwa klasyfikacji</param>
            /// <param name="description">Opis klasyfikacji</param>
            /// <param name="application">Aplikacja do której należy definicja struktury</param>
            /// <param name="owner">Właściciel struktury</param>
            /// <param name="userGuid">Użytkownik, który tworzył tę strukturę</param>
            /// <param name="dimensions">Kolekcja wymiarów struktury</param>
            public CClasificationDef(IIdentifier id, string name, string description, string application, string owner, Guid userGuid, IList<IClasificationDimension> dimensions)
                : this(id, name, description, application, owner, userGuid, 0, dimensions)
            {
            }

            /// <summary>
            /// Tworzy nowy obiekt na podstawie przekazanych wartości.
            /// </summary>
            /// <param name="id">Identyfikator klasyfikacji</param>
            /// <param name="name">Nazwa klasyfikacji</param>
            /// <param name="description">Opis klasyfikacji</param>
            /// <param name="application">Aplikacja do której należy definicja struktury</param>
            /// <param name="owner">Właściciel struktury</param>
            /// <param name="userGuid">Użytkownik, który tworzył tę strukturę</param>
            /// <param name="biDimMaxCount">Maksymalna liczba wymiarow w klasyfikacji</param>
            /// <param name="dimensions">Kolekcja wymiarów struktury</param>
            public CClasificationDef(IIdentifier id, string name, string description, string application, string owner, Guid userGuid, byte biDimMaxCount, IList<IClasificationDimension> dimensions)
            {
                // The identifier is wrapped in a new CIdentifier, so later changes to the caller's
                // object do not reach this definition.
                m_id = new CIdentifier(id);
                m_name = name;
                m_description = description;
                m_application = application;
                m_owner = owner;
                m_userGuid = userGuid;
                m_biDimsMaxCount = biDimMaxCount;

                m_dimensions = new List<IClasificationDimension>();
                // The list holds the same dimension objects that were passed in, not copies, so
                // later DimOrder changes on the caller's objects show here as well.
                foreach (IClasificationDimension iExtDim in dimensions)
                {
                    m_dimensions.Add(iExtDim);
                    m_dimensions.Sort(new DimOrderComparer());
                }

                // The passed dimensions are renumbered 0..n-1 in the sequence of the given list.
                // They are the same objects as in m_dimensions, so this overwrites the DimOrder
                // values the sort above used.
                int i = -1;
                foreach (IClasificationDimension item in dimensions)
                {
                    i++;
                    item.DimOrder = i;
                }
            }

            /// <summary>
            /// Tworzy nowy obiekt na podstawie obiektu <paramref name="row"/>. <paramref name="dimensions"/>
            /// jest wektorem wymiarów struktury.
            /// </summary>
            /// <param name="row">obiekt z którego tworzony jest nowy obiekt</param>
            /// <param name="dimensions">wektor wymiarów struktury</param>
            public CClasificationDef(DataSetClasifications.ClasificationsDefRow row, IList<IClasificationDimension> dimensions)
                        
            {
                m_id = new CIdentifier(row.Id, row.Guid);
                m_name = row.Name;
                m_description = row.Description;
                m_application = row.Application;
                m_owner = row.Owner;
                // A database NULL user is stored as Guid.Empty, because the typed UserGuid
                // accessor cannot return a null.
                if (row.IsUserGuidNull())
                    m_userGuid = System.Guid.Empty;
                else
                    m_userGuid = row.UserGuid;

                // Reading the typed BIDimsMaxCount property needs the column to exist in the row's
                // table, so its presence is checked first. A table without it yields 0.
                if (row.Table.Columns.Contains(((DataSetClasifications.ClasificationsDefDataTable)row.Table).BIDimsMaxCountColumn.ColumnName))
                {
                    m_biDimsMaxCount = row.BIDimsMaxCount;
                }
                else
                {
                    m_biDimsMaxCount = 0;
                }

                m_dimensions = new List<IClasificationDimension>();
                // As in the value constructor, the dimension objects are shared with the caller,
                // and the loop below overwrites their DimOrder with their position in the passed
                // list.
                foreach (IClasificationDimension iExtDim in dimensions)
                {
                    m_dimensions.Add(iExtDim);
                    m_dimensions.Sort(new DimOrderComparer());
                }


                int i = -1;
                foreach (IClasificationDimension item in dimensions)
                {
                    i++;
                    item.DimOrder = i;
                }

            }

            /// <summary>
            /// Tworzy nowy obiekt na podstawie przekazanych wartości.
            /// </summary>
            /// <param name="id">Identyfikator klasyfikacji</param>
            /// <param name="name">Nazwa klasyfikacji</param>
            /// <param name="description">Opis klasyfikacji</param>
            /// <param name="application">Aplikacja do której należy definicja struktury</param>
            /// <param name="owner">Właściciel struktury</param>
            /// <param name="userGuid">Użytkownik, który tworzył tę strukturę</param>
            /// <param name="dimensions">Kolekcja wymiarów struktury</param>
            [Obsolete("Proszę używać konstruktora z parametrem IList<IClasificationDimension>")]
            [ObsoleteFrom("14.0.0.0")]
            public CClasificationDef(IIdentifier id, string name, string description, string application, string owner, Guid userGuid, IList<IExtDimension> dimensions)
                : this(id, name, description, application, owner, userGuid, 0, new List<IClasificationDimension>(dimensions))
            {
            }

            /// <summary>
            /// Tworzy nowy obiekt na podstawie obiektu <paramref name="row"/>. <paramref name="dimensions"/>
            /// jest wektorem wymiarów struktury.
            /// </summary>
            /// <param name="row">obiekt z którego tworzony jest nowy obiekt</param>
            /// <param name="dimensions">wektor wymiarów struktury</param>
            [Obsolete("Proszę używać konstruktora z parametrem IList<IClasificationDimension>")]
            [ObsoleteFrom("14.0.0.0")]
            public CClasificationDef(DataSetClasifications.ClasificationsDefRow row, IList<IExtDimension> dimensions)
                : this(row, new List<IClasificationDimension>(dimensions))
            {
            }
            #endregion Konstruktory

            #region IClasificationDef Members

            /// <summary>
            /// Identyfikator klasyfikacji
            /// </summary>
            public IIdentifier Id
            {
                get
                {
                    return m_id;
                }
                set
                {
                    // The setter stores a new CIdentifier built from the value, not the caller's
                    // instance.
                    m_id = new CIdentifier(value);
                }
            }

            /// <summary>
            /// Nazwa klasyfikacji
            /// </summary>
            [DisplayName("Nazwa")]
            public string Name
            {
                get
                {
                    return m_name;
                }
                set
                {
                    m_name = value;
                }
            }
            /// <summary>
            /// Opis klasyfikacji. wypełniane automatycznie na podstawie
            /// wybranej struktury.
            /// </summary>
            [DisplayName("Opis")]
            public string Description
            {
                get
                {
                    return m_description;
                }
                set
                {
                    m_description = value;
                }
            }
            /// <summary>
            /// Nazwa komputera, którego instalacja systemu była używana jako pierwsza do połączenia się  z bazą danych. Nie należy ustawiać ręcznie!
            /// </summary>
            [DisplayName("Aplikacja")]
            public string Application
            {
                get
                {
                    return m_application;
                }
                set
                {
                    m_application = value;
                }
            }

            /// <summary>
            /// Właściciel klasyfikacjii
            /// </summary>
            [DisplayName("Właściciel")]
            public string Owner
            {
                get
                {
                    return m_owner;
                }
                set
                {
                    m_owner = value;
                }
            }

            /// <summary>
            /// Guid użytkownika
            /// </summary>
            [DisplayName("Guid użytkownika")]
            public Guid UserGuid
            {
                get
                {
                    return m_userGuid;
                }
                set { m_userGuid = value; }
            }

            /// <summary>
            /// Maksymalna liczba wymiarów, które można użyć oraz odpowiadająca im liczba parametrów używanych w implementacji metody BIDefinition.GetBIDimensions
            /// </summary>
            public byte BIDimsMaxCount
            {
                get { return m_biDimsMaxCount; }
                set { m_biDimsMaxCount = value; }
            }

            /// <summary>
            /// Kolekcja wymiarów.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            [Obsolete("Proszę używać property ClasificationDimensions")]
            [ObsoleteFrom("14.0.0.0")]
            public List<IExtDimension> ExtDimensions
            {
                get
                {
                    // Each dimension is wrapped in a new CExtDimension, so edits to the returned
                    // items or to the returned list do not reach this definition.
                    List<IExtDimension> retList = new List<IExtDimension>();

                    foreach (IClasificationDimension item in m_dimensions)
                    {
                        retList.Add(new CExtDimension(item));
                    }
                    return retList;
                }
                set
                {
                    // The incoming list is copied and then sorted by DimOrder, and the caller's
                    // list is left untouched.
                    m_dimensions = new List<IClasificationDimension>(value);
                    m_dimensions.Sort(new DimOrderComparer());
                }
            }

            public List<IClasificationDimension> ClasificationDimensions
            {
                get
                {
                    // The live internal list is returned. Adding, removing or reordering through
                    // it changes this definition directly, and nothing re-sorts it afterwards.
                    return m_dimensions;
                }
                set
                {
                    // The caller's own list becomes the internal list and is sorted in place, so
                    // the caller sees it reordered. A null value throws on Sort after the field
                    // has already been replaced.
                    m_dimensions = value;
                    m_dimensions.Sort(new DimOrderComparer());
                }
            }

            /// <summary>
            /// Wektor identyfikatorów wymiarów używanych w klasyfikacji.
            /// </summary>
            public IList<IIdentifier> DimensionsIds
            {
                get
                {
                    List<IIdentifier> retlist = new List<IIdentifier>();
                    foreach (IClasificationDimension item in m_dimensions)
                    {
                        // Every dimension must also implement IIdentifiable, or the cast throws
                        // InvalidCastException.
                        retlist.Add(item.Id);
                    }
                    return retlist;
                }
                set
                {
                    // The old dimensions are dropped before any lookup. If a lookup fails, the
                    // exception leaves only the dimensions resolved so far in the list.
                    m_dimensions = new List<IClasificationDimension>();

                    for (int i = 0; i < value.Count; i++)
                    {
                        CIdentifier id = new CIdentifier(value[i]);
                        IDimension dimension = null;
                        // A lookup counts as failed both on an error result and on a null
                        // dimension. Either case throws DimensionException with the identifier
                        // that was requested.
                        if (FDimensions.GetDimension(id, out dimension).Error || dimension == null)
                        {
                            throw new DimensionException(id, "Nie odnaleziono wymiaru");
                        }
                        CClasificationDimension dim = new CClasificationDimension(dimension);
                        // Each new dimension's DimOrder is its index in the given list, so the
                        // list order is the classification order. Example: ids [a, b] give a = 0
                        // and b = 1.
                        dim.DimOrder = i;
                        m_dimensions.Add(dim);
                    }
                }
            }

            /// <summary>
            /// Wektor identyfikatorów wymiarów używanych w klasyfikacji.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            [Obsolete("Proszę używać property DimensionsIds")]
            [ObsoleteFrom("14.0.0.0")]
            public List<IIdentifier> Dimensions
            {
                get
                {
                    // This returns a fresh copy built from DimensionsIds on every call, so changes
                    // to the returned list have no effect.
                    return new List<IIdentifier>(this.DimensionsIds);
                }
                set
                {
                    // Assignment goes through DimensionsIds, so the same lookup and exception
                    // rules apply.
                    this.DimensionsIds = value;
                }
            }


            #endregion

            #region Metody

            /// <summary>
            /// Zamienia miejscami wymiary wskazane przez indeksy. 
            /// </summary>
            /// <param name="pos1">Indeks pierwszego wymiaru</param>
            /// <param name="pos2">Indeks drugiego wymiaru</param>
            public void Dim_Replace(int pos1, int pos2)
            {
                // The list is sorted first so that the indices refer to positions in DimOrder
                // order, not to insertion order. The same holds for the other Dim_ methods.
                m_dimensions.Sort(new DimOrderComparer());
                if (m_dimensions.Count <= 0)
                {
                    throw new ClasificationException("W tym obiekcie definicji klasyfikacji liczba wymiarów wynosi 0");
                }
                
                if (pos1 >= m_dimensions.Count)
                {
                    throw new ClasificationException("Wskazana pozycja ({0}) przekracza indeks listy wymiarów. Liczba wymiarów w tym obiekcie definicji klasyfikacji wynosi {1}. Maksymalny indeks to {2}.", pos1, m_dimensions.Count, m_dimensions.Count-1);
                }
                
                if (pos2 >= m_dimensions.Count)
                {
                    throw new ClasificationException("Wskazana pozycja ({0}) przekracza indeks listy wymiarów. Liczba wymiarów w tym obiekcie definicji klasyfikacji wynosi {1}. Maksymalny indeks to {2}.", pos2, m_dimensions.Count, m_dimensions.Count - 1);
                }

                // Only CClasificationDimension instances get their orders swapped. If either entry
                // is another IClasificationDimension implementation, nothing is swapped and no
                // exception is raised, so the order stays as it was.
                CClasificationDimension dim1, dim2;
                int tmp = 0;
                dim1 = m_dimensions[pos1] as CClasificationDimension;
                dim2 = m_dimensions[pos2] as CClasificationDimension;
                if (dim1 != null && dim2 != null)
                {
                    // Only the two DimOrder values trade places. Example: orders 0, 4, 7 with pos1
                    // = 0 and pos2 = 2 become 7, 4, 0, and the sort below then puts them in list
                    // order 0, 4, 7 again, with the two dimensions exchanged.
                    tmp = dim1.DimOrder;
                    dim1.DimOrder = dim2.DimOrder;
                    dim2.DimOrder = tmp;
                }

                m_dimensions.Sort(new DimOrderComparer());
                
            }

            /// <summary>
            /// Przesuwa wymiarów (wskazany przez indeks) na początek
            /// </summary>
            /// <param name="pos">Indeks wymiaru</param>
            public void Dim_MoveFirst(int pos)
            {
                m_dimensions.Sort(new DimOrderComparer());
                if (m_dimensions.Count <= 0)
                {
                    throw new ClasificationException("W tym obiekcie definicji klasyfikacji liczba wymiarów wynosi 0");
                }

                if (pos >= m_dimensions.Count)
                {
                    throw new ClasificationException("Wskazana pozycja ({0}) przekracza indeks listy wymiarów. Liczba wymiarów w tym obiekcie definicji klasyfikacji wynosi {1}. Maksymalny indeks to {2}.", pos, m_dimensions.Count, m_dimensions.Count - 1);
                }


                // The count and range checks run before this early return, so an out-of-range pos
                // still throws even when there is a single dimension.
                if (m_dimensions.Count == 1)
                {
                    //jeżeli mamy tylko jeden wymiar to go nie przesuwamy
                    return;
                }

                //uaktualnij DimOrder
                int val = Int32.MaxValue;
                // Only a CClasificationDimension can be moved. For any other implementation the
                // method ends with just the re-sort, leaving the order unchanged.
                CClasificationDimension dim = m_dimensions[pos] as CClasificationDimension;
                if (dim != null)
                {
                    foreach (IClasificationDimension d in m_dimensions)
                    {
                        // The match is by reference, so an Equals override on dimensions does not
                        // change which entry is skipped.
                        if (d != m_dimensions[pos])
                        {
                            if (val > d.DimOrder)
                            {
                                val = d.DimOrder;
                            }
                        }
                    }
                    // The new order is one below the smallest order among the other dimensions,
                    // which puts the moved one strictly first. Gaps between the remaining orders
                    // are kept, not closed.
                    val--;

                    //jeżeli wartość val jest mniejsza niż 0 to
                    //trzeba przesunąć wszystkie wymiary o wielkość bezwzględną tej wartosći
                    int offset = 0;
                    // A negative value is avoided by shifting every dimension up by the deficit,
                    // including the moved one, whose order is then overwritten. Example: orders 0,
                    // 1, 2 and moving pos 2 gives val = -1, so offset = 1, the others become 1 and
                    // 2, and the moved dimension gets 0.
                    if (val < 0)
                    {
                        offset = -val;
                        foreach (IClasificationDimension d in m_dimensions)
                        {
                                d.DimOrder += offset;
                        }
                        val = 0;
                    }
                    dim.DimOrder = val;
                }

                m_dimensions.Sort(new DimOrderComparer());
            }

            /// <summary>
            /// Przesuwa wymiar (wskazany przez indeks) na koniec
            /// </summary>
            /// <param name="pos">Indeks wymiaru</param>
            public void Dim_MoveLast(int pos)
            {
                m_dimensions.Sort(new DimOrderComparer());
                if (m_dimensions.Count <= 0)
                {
                    throw new ClasificationException("W tym obiekcie definicji klasyfikacji liczba wymiarów wynosi 0");
                }

                if (pos >= m_dimensions.Count)
                {
                    throw new ClasificationException("Wskazana pozycja ({0}) przekracza indeks listy wymiarów. Liczba wymiarów w tym obiekcie definicji klasyfikacji wynosi {1}. Maksymalny indeks to {2}.", pos, m_dimensions.Count, m_dimensions.Count - 1);
                }

                if (m_dimensions.Count == 1)
                {
                    //jeżeli mamy tylko jeden wymiar to go nie przesuwamy
                    return;
                }

                //uaktualnij DimOrder
                int val = Int32.MinValue;
                // As in Dim_MoveFirst, only a CClasificationDimension is moved. Any other
                // implementation leaves the order unchanged.
                CClasificationDimension dim = m_dimensions[pos] as CClasificationDimension;
                if (dim != null)
                {
                    foreach (IClasificationDimension d in m_dimensions)
                    {
                        if (d != m_dimensions[pos])
                        {
                            if (val < d.DimOrder)
                            {
                                val = d.DimOrder;
                            }
                        }
                    }
                    // The new order is one above the largest order among the other dimensions.
                    // Example: orders 0, 1, 2 and moving pos 0 gives 3, leaving orders 1, 2, 3
                    // with no renumbering back to 0.
                    val++;

                    dim.DimOrder = val;
                }

                m_dimensions.Sort(new DimOrderComparer());
            }

            public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
            {
                CResult result = new CResult("CClasificationDef_Read");
                // The reader must be a DALDataReader, or the cast throws InvalidCastException.
                DALDataReader reader = (DALDataReader)dbReader;
                IClasificationDef def = this;
                // Filling in the fields is delegated to FClasifications.ReadClasificationDef,
                // which receives this object through its interface. The return value reflects only
                // that call's result.
                result.Check(FClasifications.ReadClasificationDef(reader, columns, def));
                return result.Success;
            }

            #endregion Metody

            #region ICopyFrom Members

            public void CopyFrom(object source)
            {
                // Any object that is not an IClasificationDef, including null, is rejected with
                // ArgumentException before any field changes.
                IClasificationDef iSource = source as IClasificationDef;
                if (iSource == null)
                {
                    throw new ArgumentException();
                }

                // A new identifier is built from the source's integer and Guid parts, so the two
                // objects never share an identifier instance.
                m_id = new CIdentifier(iSource.Id.IntId, iSource.Id.GuidId);
                m_name = iSource.Name;
                m_owner = iSource.Owner;
                m_userGuid = iSource.UserGuid;
                m_description = iSource.Description;
                m_application = iSource.Application;
                m_biDimsMaxCount = iSource.BIDimsMaxCount;

                // Dimensions are deep-copied into new CClasificationDimension objects, keeping
                // each DimOrder. The copy keeps the source's sequence and is not re-sorted here.
                m_dimensions = new List<IClasificationDimension>();
                foreach (IClasificationDimension item in iSource.ClasificationDimensions)
                {
                    m_dimensions.Add(new CClasificationDimension(item));
                }
            }

            #endregion

            #region object Members

            /// <summary>
            /// The name serves as the display text, for example in lists and combo boxes.
            /// </summary>
            public override string ToString()
            {
                return this.Name;
            }

            #endregion

            #region PRIVATE MEMBERS
            private IIdentifier m_id;
            private string m_name;
            private string m_description;
            private string m_application;
            private string m_owner;
            private Guid m_userGuid;
            private byte m_biDimsMaxCount;
            private List<IClasificationDimension> m_dimensions;

            #endregion PRIVATE MEMBERS
        }
        #endregion ClasificationDef



        #region CClasification
		/// <summary>
		/// Klasa wszystkich klasyfikacji, zawierająca obiekt Definicji klasyfikacji.
		/// Wraz z opisem jej przypisania do danego rodzaju obiektu.
		/// </summary>
		public class CClasification : IClasification,IIdentifiable,IDRInterpreter,ICopyFrom
		{
            #region Konstruktory

			/// <summary>
			/// Tworzy nowy obiekt.
			/// </summary>
			public CClasification()
            {
                m_id = CIdentifier.Empty;
                m_clasificationDef = new CClasificationDef();
                m_clasDefId = CIdentifier.Empty;
                m_name = String.Empty;
                m_description = String.Empty;
                m_typeName = String.Empty;
                m_typeTable = String.Empty;
                m_owner = String.Empty;
                m_useIntFK = false;
                m_FKColumnName = String.Empty;
                m_TableName = String.Empty;
                m_TableNamePrefix = String.Empty;
                m_SaveDictValues = false;
            }

			/// <summary>
			/// Tworzy nowy obiekt na podstawie istniejącego obiektu danych klasyfikacji
			/// </summary>
			/// <param name="iClas">Obiekt <see cref="IClasification"/>.</param>
			public CClasification(IClasification iClas)
                : this()
            {
                if (iClas != null)
                {
                    this.CopyFrom(iClas);
                }
            }

			/// <summary>
			/// Tworzy nowy obiekt na podstawie przekazanych wartości.
			/// </summary>
			/// <param name="id">Identyfikator klasyfikacji</param>
			/// <param name="clasificationDef">Definicja klasyfikacji</param>
			/// <param name="name">Nazwa klasyfikacji</param>
			/// <param name="description">Opis klasyfikacji</param>
			/// <param name="typeName">Nazwa obiektu do którego został przypisany schemat</param>
			/// <param name="typeTable">Nazwa tabeli w której przechowywany jest obiekt do którego został przypisany schemat</param>
            /// <param name="tableStructure">Struktura tabeli TypeName</param>
			/// <param name="owner">Właściciel klasyfikacji</param>
            [Obsolete("Używaj kontruktórów bez parametru tableStructure", true)]
            public CClasification(IIdentifier id, IClasificationDef clasificationDef, string name, string description, string typeName, string typeTable, string tableStructure, string owner)
                : this(id, clasificationDef, name, description, typeName, typeTable, tableStructure, owner, false, String.Empty, String.Empty)
            {
            }

            /// <summary>
            /// Tworzy nowy obiekt na podstawie przekazanych wartości.
            /// </summary>
            /// <param name="id">Identyfikator klasyfikacji</param>
            /// <param name="clasificationDef">Definicja klasyfikacji</param>
            /// <param name="name">Nazwa klasyfikacji</param>
            /// <param name="description">Opis klasyfikacji</param>
            /// <param name="typeName">Nazwa obiektu do którego został przypisany schemat</param>
            /// <param name="typeTable">Nazwa tabeli w której przechowywany jest obiekt do którego został przypisany schemat</param>
            /// <param name="owner">Właściciel klasyfikacji</param>
            public CClasification(IIdentifier id, IClasificationDef clasificationDef, string name, string description, string typeName, string typeTable, string owner)
                : this(id, clasificationDef, name, description, typeName, typeTable, owner, false, String.Empty, String.Empty, String.Empty)
            {
                // The chained constructor passes an empty prefix, and it is then replaced with the
                // TabPrefix of a default DALExtendedPropAttribute.
                DALExtendedPropAttribute eTableA = new DALExtendedPropAttribute();
                this.TableNamePrefix = eTableA.TabPrefix;
            }

            /// <summary>
            /// Tworzy nowy obiekt na podstawie przekazanych wartości.
            /// </summary>
            /// <param name="id">Identyfikator klasyfikacji</param>
            /// <param name="clasificationDef">Definicja klasyfikacji</param>
            /// <param name="name">Nazwa klasyfikacji</param>
            /// <param name="description">Opis klasyfikacji</param>
            /// <param name="typeName">Nazwa obiektu do którego został przypisany schemat</param>
            /// <param name="typeTable">Nazwa tabeli w której przechowywany jest obiekt do którego został przypisany schemat</param>
            /// <param name="tableStructure">Struktura tabeli TypeName</param>
            /// <param name="owner">Właściciel klasyfikacji</param>
            /// <param name="useIntFK">Używanie liczby całkowiej jako FK</param>
            /// <param name="fKColumnName">Nazwa columy której będzie używana jako FK</param>
            /// <param name="tableName">Tabela w której przechowywany jest FK do klasyfickacji</param>
            [Obsolete("Używaj konstruktora bez parametru tableStructure", true)]
            public CClasification(IIdentifier id, IClasificationDef clasificationDef, string name, string description, string typeName, string typeTable, string tableStructure, string owner, bool useIntFK, string fKColumnName, string tableName)
                : this(id, clasificationDef, name, description, typeName, typeTable, owner, useIntFK, fKColumnName, tableName, String.Empty)
            {
            }

            /// <summary>
            /// Tworzy nowy obiekt na podstawie przekazanych wartości.
            /// </summary>
            /// <param name="id">Identyfikator klasyfikacji</param>
            /// <param name="clasificationDef">Definicja klasyfikacji</param>
            /// <param name="name">Nazwa klasyfikacji</param>
            /// <param name="description">Opis klasyfikacji</param>
            /// <param name="typeName">Nazwa obiektu do którego został przypisany schemat</param>
            /// <param name="typeTable">Nazwa tabeli w której przechowywany jest obiekt do którego został przypisany schemat</param>
            /// <param name="owner">Właściciel klasyfikacji</param>
            /// <param name="useIntFK">Używanie liczby całkowiej jako FK</param>
            /// <param name="fKColumnName">Nazwa columy której będzie używana jako FK</param>
            /// <param name="tableName">Tabela w której przechowywany jest FK do klasyfickacji</param>
            public CClasification(IIdentifier id, IClasificationDef clasificationDef, string name, string description, string typeName, string typeTable,string owner, bool useIntFK, string fKColumnName, string tableName)
                : this(id, clasificationDef, name, description, typeName, typeTable, owner, useIntFK, fKColumnName, tableName, String.Empty)
            {
                // As in the shorter overload, the empty prefix from the chained call is replaced
                // with the default attribute's TabPrefix.
                DALExtendedPropAttribute eTableA = new DALExtendedPropAttribute();
                this.TableNamePrefix = eTableA.TabPrefix;
            }

            /// <summary>
            /// Tworzy nowy obiekt na podstawie przekazanych wartości.
            /// </summary>
            /// <param name="id">Identyfikator klasyfikacji</param>
            /// <param name="clasificationDef">Definicja klasyfikacji</param>
            /// <param name="name">Nazwa klasyfikacji</param>
            /// <param name="description">Opis klasyfikacji</param>
            /// <param name="typeName">Nazwa obiektu do którego został przypisany schemat</param>
            /// <param name="typeTable">Nazwa tabeli w której przechowywany jest obiekt do którego został przypisany schemat</param>
            /// <param name="owner">Właściciel klasyfikacji</param>
            /// <param name="useIntFK">Używanie liczby całkowiej jako FK</param>
            /// <param name="fKColumnName">Nazwa columy której będzie używana jako FK</param>
            /// <param name="tableName">Tabela w której przechowywany jest FK do klasyfickacji</param>
            /// <param name="tableNamePrefix">Prefix nazwy tabel używanych w klasyfikacji</param>
            public CClasification(IIdentifier id, IClasificationDef clasificationDef, string name, string description, string typeName, string typeTable, string owner, bool useIntFK, string fKColumnName, string tableName, string tableNamePrefix)
            {
                m_id = new CIdentifier(id);
                m_name = name;
                m_description = description;
                m_typeName = typeName;
                m_typeTable = typeTable;
                // A null or empty owner falls back to FApplication.InstanceId, so this constructor
                // never stores an empty owner.
                if (String.IsNullOrEmpty(owner))
                    m_owner = FApplication.InstanceId;
                else
                    m_owner = owner;

                m_clasificationDef = clasificationDef;
                // The definition object is given directly, so the identifier used for lazy loading
                // stays empty and the ClasificationDef getter never triggers a lookup for this
                // instance.
                m_clasDefId = CIdentifier.Empty;
                m_useIntFK = useIntFK;
                m_FKColumnName = fKColumnName;
                m_TableName = tableName;
                m_TableNamePrefix = tableNamePrefix;
                m_SaveDictValues = false;
            }

			/// <summary>
			/// Tworzy nowy obiekt na podstawie obiektu <paramref name="row"/>.
			/// </summary>
			/// <param name="row">Wiersz z którego będzie tworzony obiekt</param>
			public CClasification(DataSetClasifications.ClasificationsRow row)
            {
                m_id = new CIdentifier(row.Id, row.Guid);
                // The definition is looked up by its integer identifier only, with an empty Guid
                // part.
                IIdentifier clasificationDefId = new CIdentifier(row.ClasificationsDefId, Guid.Empty);
                // The definition is loaded eagerly. A failed lookup or a null result throws
                // ClasificationDefNotFoundException, so an object built from a row always has a
                // definition.
                if (FClasifications.GetClasificationDef(clasificationDefId, out m_clasificationDef).Error || m_clasificationDef == null)
                {
                    throw new ClasificationDefNotFoundException(clasificationDefId);
                }

                m_name = row.Name;
                m_description = row.Description;
                m_typeName = row.TypeName;
                m_typeTable = row.TypeTable;
                m_owner = row.Owner;


				// The FK-related columns are read only when the row's table has the UseIntFK
				// column. When TableName or TableNamePrefix is empty in the row, the field is not
				// assigned here and keeps its default null.
				if (row.Table.Columns.Contains(((DataSetClasifications.ClasificationsDataTable)row.Table).UseIntFKColumn.ColumnName))
				{
					m_useIntFK = row.UseIntFK;
					if (!string.IsNullOrEmpty(row.TableName))
						m_TableName = row.TableName;
					if (string.IsNullOrEmpty(row.FKColumnName))
						m_FKColumnName = string.Empty;
					else
						m_FKColumnName = row.FKColumnName;
					if (!string.IsNullOrEmpty(row.TableNamePrefix))
						m_TableNamePrefix = row.TableNamePrefix;
				}
				else
				{
					m_useIntFK = false;
					m_FKColumnName = string.Empty;
				}

                // SaveDictValues is read only when the column exists in the row's table, and
                // defaults to false otherwise.
                if (row.Table.Columns.Contains(((DataSetClasifications.ClasificationsDataTable)row.Table).SaveDictValuesColumn.ColumnName))
                {
                    m_SaveDictValues = row.SaveDictValues;
                }
                else
                {
                    m_SaveDictValues = false;
                }
            }

            #endregion Konstruktory

            #region IClasification Members

            /// <summary>
            /// Identyfikator klasyfikacji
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

            /// <summary>
            /// Obiekt przechowujący wszelkie informacje o definicji klasyfikacji wraz z jej wymiarami
            /// </summary>
            public IClasificationDef ClasificationDef
            {
                get
                {
                    // The definition is loaded lazily on first access when only its identifier is
                    // known, which is the state Read leaves behind. EVRIVIKUtility.Verify handles a
                    // failed lookup.
                    if (m_clasificationDef == null && !CIdentifier.IsNullOrEmpty(m_clasDefId))
                    {
                        EVRIVIKUtility.Verify(FClasifications.GetClasificationDef(m_clasDefId, out m_clasificationDef));
                    }

                    return m_clasificationDef;
                }
                set
                {
                    // Setting a definition directly does not clear the stored definition
                    // identifier. A later null assignment can therefore trigger a reload from that
                    // identifier on the next get.
                    m_clasificationDef = value;
                }
            }

            /// <summary>
            /// Nazwa klasyfikacji
            /// </summary>
            public string Name
            {
                get
                {
                    return m_name;
                }
                set
                {
                    m_name = value;
                }
            }

            /// <summary>
            /// Opis klasyfikcji
            /// </summary>
            public string Description
            {
                get
                {
                    return m_description;
                }
                set
                {
                    m_description = value;
                }
            }

            /// <summary>
            /// Nazwa obieku do którego był przypisany dany schemat
            /// </summary>
            public string TypeName
            {
                get
                {
                    return m_typeName;
                }
                set
                {
                    m_typeName = value;
                }
            }

            /// <summary>
            /// Nazwa tabeli w której przechowywany jest obiekt do którego był przypisany dany schemat
            /// </summary>
            public string TypeTable
            {
                get
                {
                    return m_typeTable;
                }
                set
                {
                    m_typeTable = value;
                }
            }

            /// <summary>
            /// Nazwa właściciela
            /// </summary>
            public string Owner
            {
                get
                {
                    return m_owner;
                }
                set
                {
                    m_owner = value;
                }
            }

            /// <summary>
            /// Używanie Int jako FK
            /// </summary>
            public bool UseIntFK
            {
                get
                {
                    return m_useIntFK;
                }
                set
                {
                    m_useIntFK = value;
                }
            }

            /// <summary>
            /// Nazwa FKColumnName
            /// </summary>
            public string FKColumnName
            {
                get
                {
                    return m_FKColumnName;
                }
                set
                {
                    m_FKColumnName = value;
                }
            }

            /// <summary>
            /// Nazwa tabeli w której przechowywany jest FK
            /// </summary>
            public string TableName
            {
                get
                {
                    return m_TableName;
                }
                set
                {
                    m_TableName = value;
                }
            }

            /// <summary>
            /// Bazowa nazwa tabelw w której przechowywane są dane klasyfikacji
            /// </summary>
            public string TableNamePrefix
            {
                get
                {
                    return m_TableNamePrefix;
                }
                set
                {
                    m_TableNamePrefix = value;
                }
            }

            public bool SaveDictValues
            {
                get
                {
                    return m_SaveDictValues;
                }

                set
                {
                    m_SaveDictValues = value;
                }
            }

            #endregion

            #region IDRInterpreter Members
            public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
            {
                CResult result = new CResult("CClasification.Read");
                DALDataReader reader = (DALDataReader)dbReader;
                DataSetClasifications.ClasificationsDataTable dt = new DataSetClasifications.ClasificationsDataTable();
                // A reader without an Id column leaves the object unchanged, and the method still
                // returns success.
                if(reader.Contains(dt.IdColumn.ColumnName))
                {
                    //pobieranie danych
			        int cId=reader.GetInt32(dt.IdColumn.ColumnName);
			        Guid cGuid=reader.GetGuid(dt.GuidColumn.ColumnName);
			        // Assigning through the Id property wraps the value in another new
			        // CIdentifier.
			        this.Id=new CIdentifier(cId,cGuid);
			        this.Name=reader.GetString(dt.NameColumn.ColumnName);
			        this.Description=reader.GetString(dt.DescriptionColumn.ColumnName);
			        this.TypeName=reader.GetString(dt.TypeNameColumn.ColumnName);
			        this.TypeTable=reader.GetString(dt.TypeTableColumn.ColumnName);
			        this.Owner=reader.GetString(dt.OwnerColumn.ColumnName);
				    // UseIntFK and SaveDictValues are read without a DBNull check, so these
				    // columns must be present and non-null in the result.
				    this.m_useIntFK=reader.GetBoolean(dt.UseIntFKColumn.ColumnName);




			        int cDefId=reader.GetInt32(dt.ClasificationsDefIdColumn.ColumnName);
			        // Only the definition's integer identifier is stored. The definition itself is
			        // loaded later by the ClasificationDef getter.
			        this.m_clasDefId=new CIdentifier(cDefId,Guid.Empty);

					// Database NULLs in these three text columns become empty strings, not null.
					if (reader.IsDBNull(dt.TableNameColumn.ColumnName))
						this.m_TableName = string.Empty;
					else
						this.m_TableName=reader.GetString(dt.TableNameColumn.ColumnName);

					if (reader.IsDBNull(dt.FKColumnNameColumn.ColumnName))
						this.m_FKColumnName = string.Empty;
					else
						this.m_FKColumnName = reader.GetString(dt.FKColumnNameColumn.ColumnName);
				
					if (reader.IsDBNull(dt.TableNamePrefixColumn.ColumnName))
						this.m_TableNamePrefix = string.Empty;
					else
						this.TableNamePrefix = reader.GetString(dt.TableNamePrefixColumn.ColumnName);

		            this.m_SaveDictValues = reader.GetBoolean(dt.SaveDictValuesColumn.ColumnName);
                }

                return result.Success;
            }
            #endregion

            #region ICopyFrom Members

            public void CopyFrom(object source)
            {
                // Any object that is not an IClasification, including null, is rejected with
                // ArgumentException before any field changes.
                IClasification iSource = source as IClasification;
                if (iSource == null)
                {
                    throw new ArgumentException();
                }

                // The identifier is rebuilt from its parts, so it is not shared with the source.
                m_id = new CIdentifier(iSource.Id.IntId, iSource.Id.GuidId);
                m_name = iSource.Name;
                m_owner = iSource.Owner;
                m_description = iSource.Description;
                m_typeName = iSource.TypeName;
                m_typeTable = iSource.TypeTable;
                // The definition reference is shared with the source and not copied, so changes to
                // it show in both objects. Reading it through the source's getter may trigger that
                // source's lazy load.
                m_clasificationDef = iSource.ClasificationDef;
                m_useIntFK = iSource.UseIntFK;
                m_FKColumnName = iSource.FKColumnName;
                m_TableName = iSource.TableName;
                m_TableNamePrefix = iSource.TableNamePrefix;
                m_SaveDictValues = iSource.SaveDictValues;
            }

            #endregion

            #region Prywatne elementy

            private IIdentifier m_id;
            private IIdentifier m_clasDefId;
            private IClasificationDef m_clasificationDef;
            private string m_name;
            private string m_description;
            private string m_typeName;
            private string m_typeTable;
            private string m_owner;
            private bool m_useIntFK;
            private string m_FKColumnName;
            private string m_TableName;
            private string m_TableNamePrefix;

            /// <summary>
            /// Czy zapisywać do tabel słownikowych wartości pobrane z pól powiązanych słownikowo na formie klasyfikacji
            /// </summary>
            private bool m_SaveDictValues;

            #endregion Prywatne elementy
        }
        #endregion CClasification
        #region CExtDimension 

        /// <summary>
        /// KLasa implementująca interfejs IExtDimension
        /// </summary>
        [Obsolete("Proszę używać klasy CClasificationDimension")]
        [ObsoleteFrom("14.0.0.0")]
        public class CExtDimension : CClasificationDimension, IExtDimension
        {
            #region KONSTRUKTORY
            /// <summary>
            /// Tworzy nowy obiektu
            /// </summary>
            public CExtDimension()
                : base()
            {
            }
            /// <summary>
            /// Tworzy nowy obiekt na podstawie istniejącego obiektu IDimension
            /// </summary>
            /// <param name="src">IDimension</param>
            public CExtDimension(IDimension src)
                : base(src)
            { }

            /// <summary>
            /// Tworzy nowy obiekt na podstawie istniejącego obiektu CClasificationDimension
            /// </summary>
            /// <param name="src">CClasificationDimension</param>
            public CExtDimension(IClasificationDimension src)
                : base(src)
            {
            }
            #endregion KONSTRUKTORY
        }


        /// <summary>
        /// KLasa implementująca interfejs IClasificationDimension
        /// </summary>
        public class CClasificationDimension : CDimension, IClasificationDimension
        {
            #region KONSTRUKTORY
            /// <summary>
            /// Tworzy nowy obiekt na podstawie istniejącego obiektu IDimension
            /// </summary>
            /// <param name="src">IDimension</param>
            public CClasificationDimension(IDimension src)
                : base(src)
            {
                // A dimension built from a plain IDimension starts active and visible, with no
                // default value and no BI order. Its DimOrder keeps the int default of 0.
                this.dimActive = true;
                this.defaultValue = null;
                this.dimOrderBI = null;
                this.dimVisible = true;
            }

            /// <summary>
            /// Tworzy nowy obiekt na podstawie istniejącego obiektu IClasificationDimension
            /// </summary>
            /// <param name="src">IClasificationDimension</param>
            public CClasificationDimension(IClasificationDimension src)
                : base(src)
            {
                // Every classification-specific setting is carried over, including the DimOrder
                // used for sorting.
                this.dimOrder = src.DimOrder;
                this.dimActive = src.DimActive;
                this.defaultValue = src.DefaultValue;
                this.dimOrderBI = src.DimOrderBI;
                this.dimVisible = src.DimVisible;
            }

            /// <summary>
            /// Tworzy nowy obiektu
            /// </summary>
            public CClasificationDimension()
                : base()
            {
                // These defaults match the IDimension constructor.
                this.dimActive = true;
                this.defaultValue = null;
                this.dimOrderBI = null;
                this.dimVisible = true;
            }
            #endregion KONSTRUKTORY

            #region Implementacja IClasificationDimension
            /// <summary>
            /// Element używane w klasyfikacji, identyfikuje pozycję wymiaru w definicji klasyfikacji
            /// </summary>
            public int DimOrder { get { return this.dimOrder; } set { this.dimOrder = value; } }
            /// <summary>
            /// Element używany w klasyfikacji, żeby sprawdzić czy można go aktywować
            /// </summary>
            public bool DimActive { get { return this.dimActive; } set { this.dimActive = value; } }

            /// <summary>
            /// Element używany w klasyfikacji jako domyślna wartość dla kontrolek
            /// </summary>
            public object DefaultValue { get { return this.defaultValue; } set { this.defaultValue = value; } }

            /// <summary>
            /// Element używane w klasyfikacji, identyfikuje pozycję wymiaru w definicji klasyfikacji dla wymiaru BI
            /// </summary>
            public byte? DimOrderBI { get { return this.dimOrderBI; } set { this.dimOrderBI = value; } }

            /// <summary>
            /// Element używane w klasyfikacji, mówiący czy wymiar wraz z wartością powinien być widoczny w formie
            /// </summary>
            public bool DimVisible { get { return this.dimVisible; } set { this.dimVisible = value; } }
            #endregion Implementacja IClasificationDimension

            #region OBJECT
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(this.Symbol.ToString());
                sb.Append(" order=");
                sb.Append(this.dimOrder.ToString());
                sb.Append(" active=");
                sb.Append(this.dimActive.ToString());
                sb.Append(" dimOrderBI=");
                // A missing BI order is written as " NULL", with a leading space.
                if (this.dimOrderBI.HasValue)
                    sb.Append(this.dimOrderBI.ToString());
                else
                    sb.Append(" NULL");
                sb.Append(" dimVisible=");
                sb.Append(this.dimVisible.ToString());
                return sb.ToString();
            }
            #endregion OBJECT

            #region PRYWATNE ELEMENTY
            private int dimOrder;
            private bool dimActive;
            private object defaultValue;
            private byte? dimOrderBI;
            private bool dimVisible;
            #endregion PRYWATNE ELEMENTY
        }
        #endregion CExtDimension
    }
}
