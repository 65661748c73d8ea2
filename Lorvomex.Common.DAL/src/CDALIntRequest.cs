using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    
    /// <summary>
    /// <para>Klasa CDALIntRequest jest klasą używaną przez warstwę DAL do przetwarzania dyspozycji. Konstruktory
    /// dostępne wewnątrz assembly pozwalają na używanie wszystkich elementów interfejsów składających się na dyspozycję do
    /// celów wewnętrznych.</para>
    /// </summary>
    public class CDALIntRequest : CDALRequest, IDALInternalRequest
    {
        /// <summary>
        /// Holds the source request's own list, not a copy, so changes through either request show
        /// in both. It stays null unless the request was built from an update request.
        /// </summary>
        private List<IUpdateItem> m_UpdateItems;
        /// <summary>
        /// Shares the source request's insert list by reference in the same way. It stays null
        /// unless the request was built from an insert request.
        /// </summary>
        private List<IInsertItem> m_InsertItems;

        #region Konstruktory

        private CDALIntRequest() 
        {
        }

        /// <summary>
        /// Jako parametr pobiera obiekt typu IDALUpdateRequest, z którego przenosi elementy update'owe do tworzonej właśnie
        /// dyspozycji (do listy UpdateItems)
        /// </summary>
        public CDALIntRequest(IDALUpdateRequest dalreq) : this(dalreq as IDALRequest)
        {
            // The chained constructor has already taken this list if dalreq is an update request.
            // This assignment sets the same reference again.
            m_UpdateItems=dalreq.UpdateItems;
        }

        /// <summary>
        /// Jako parametr pobiera obiekt typu IDALInsertRequest, z którego przenosi elementy insert'owe do tworzonej właśnie
        /// dyspozycji (do listy InsertItems)
        /// </summary>
        public CDALIntRequest(IDALInsertRequest dalreq)  : this(dalreq as IDALRequest)
        {
            m_InsertItems=dalreq.InsertItems;
        }

        /// <summary>
        /// Jako parametr pobiera obiekt typu IDALRequest, z którego przenosi dane do tworzonej właśnie dyspozycji. Jeżeli
        /// parametr jest także typu IDALUpdateRequest lub IDALInsertRequest, dokonywane jest tak samo przeniesienie jak przy
        /// używaniu konstruktora CDALIntRequest() z właściwym typem jako parametrem.
        /// </summary>
        public CDALIntRequest(IDALRequest dalreq) : base(dalreq)
        {
            // A request may implement both interfaces; each matching list is then taken
            // independently of the other.
            IDALUpdateRequest upreq=dalreq as IDALUpdateRequest;
            if(upreq!=null)
                m_UpdateItems=upreq.UpdateItems;

            IDALInsertRequest inreq=dalreq as IDALInsertRequest;
            if(inreq!=null)
                m_InsertItems=inreq.InsertItems;
        }

        /// <summary>
        /// Podstawowy konstruktor klasy CDALIntRequest.
        /// </summary>
        /// <param name="command">Nazwa polecenia do wykonania</param>
        /// <param name="dataTable">DataTable tworzony na podstawie zapytania</param>
        public CDALIntRequest(string command, DataTable dataTable)
        {
            this.Command = command;
            this.ActReference = dataTable;
        }

        /// <summary>
        /// Konstruktor tworzący dyspozycję jednocześnie przypisując do niej podaną kolekcję paramerów
        /// </summary>
        /// <param name="command">Nazwa polecenia do wykonania</param>
        /// <param name="dataTable">DataTable tworzony na podstawie zapytania</param>
        /// <param name="parameters">Kolejkja parametrów przeznaczonych do przesłania do funkcji</param>
        public CDALIntRequest(string command, DataTable dataTable, DALParameterCollection parameters)
        {
            this.Command = command;
            this.ActReference = dataTable;
            // A null collection is accepted and leaves Parameters empty.
            if (parameters != null)
                this.Parameters.AddRange(parameters);
        }
        #endregion

        /// <summary>
        /// Zwraca nazwę danej tabeli we właściwej dla dostawcy specyfikacji. Np.. (nazwa_tabeli) dla tabel SQLDatabase.
        /// Jeżeli nie może dokonać pomiaru zwraca string zawierający nazwę danej tabeli bez specyfikacji dostawcy. Nazwy 
        /// alternatywne tabel mogą zostać ustalone na etapie definiowania definiowania dyspozycji.
        /// </summary>
        public string GetTableAliasName(DataTable dataTbl) 
        {
            // A null table yields an empty string instead of throwing.
            if (dataTbl == null)
                return string.Empty;

            // Aliases are looked up by the table GetOriginalTable returns, not by the instance
            // passed in.
            dataTbl = this.GetOriginalTable(dataTbl);

            // With no alias map or no entry for the table, provider-specific naming from
            // DALFExec.TableNaming is used.
            if (this.TableAliasName == null || !this.TableAliasName.ContainsKey(dataTbl))
                return DALFExec.TableNaming(dataTbl);
            
            return this.TableAliasName[dataTbl];
        }


        /// <summary>
        /// Jeżeli polecenie jest SELECT'em, można wybrać w jaki sposób baza danych ma pobrać dane z tabeli dla parametru jaki
        /// mamy do wypełnienia wynikami.
        /// </summary>
        public ReadMode ReadMode { get; set; }

        private Guid _G = Guid.Empty;

        /// <summary>
        /// Created on first read and then fixed for this instance, so Guid.Empty is never returned.
        /// </summary>
        public Guid Guid
        {
            get
            {
                if (_G == Guid.Empty)
                    _G = Guid.NewGuid();
                return _G;
            }
        }
        #region Nested requests informations

        /// <summary>
        /// define namespace of nested request type - used in Linq readmode access. 
        /// </summary>
        public string NestedRequestNameSpace { get; set; }

        /// <summary>
        /// define type name or nested request - used in Linq readmode access.
        /// </summary>
        public string NestedRequestName { get; set; }


        /// <summary>
        /// For Linq enty readmode, instnace of nested requests.
        /// </summary>
        public IDALRequest NestedRequest { get; set; }
        #endregion

        /// <summary>
        /// Null unless the request was built from an update request; the list is returned, not a
        /// copy.
        /// </summary>
        public List<IUpdateItem> UpdateItems
        {
            get
            {
                return m_UpdateItems;
            }
        }

        public List<IInsertItem> InsertItems
        {
            get
            {
                return m_InsertItems;
            }
        }

        /// <summary>
        /// Read request plugins.
        /// </summary>
        /// <remarks>For internal BL Facade use only.</remarks>
        public System.Collections.Generic.ICollection<string> PluginsNames { get; internal set; }
    }
}
