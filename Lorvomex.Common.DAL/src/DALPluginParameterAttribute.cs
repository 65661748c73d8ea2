using System;
using System.Linq;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// atrybut potrzebny do przekazywania UIBazy danych przez DAL
    /// </summary>
    [Serializable, AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    public sealed class DALPluginParameterAttribute : Attribute, IComparable<DALPluginParameterAttribute>
    {
        /// <summary>
        /// Możliwę dopuszczałne wartości widoczności właściwości w UI
        /// </summary>
        public enum DALPluginSearchScope
        {
            /// <summary>
            /// Offers instance properties and static properties in parent types of the selected object type.
            /// (tłumaczenie: oferuje właściwości instancji oraz właściwości instancji w kalsie nadrzędnej)
            /// </summary>
            Global = 0,
            /// <summary>
            /// Offers the properties that belong to the object type itself.
            /// (tłumaczenie: oferuje właściwości typu wybranego obiektu oraz właściwości instancji w kalsie nadrzędnej)
            /// </summary>
            ClassOnly = 1,
            /// <summary>
            /// Takie właściwości nie będą pokazane w UI można tylko je konfigurować rękę w kodzie źródłowym
            /// (ustawimy w ShareScope := Private, SearchScope := Internal)
            /// </summary>
            Internal = 2
        }

        /// <summary>
        /// Możliwę dopuszczałne wartości widoczności właściwości w diagnostyce.
        /// </summary>
        public enum DALPluginShareScope
        {
            /// <summary> Publiczne!</summary>
            Public = 0,
            /// <summary> Prywatne!</summary>
            Private = 1
        }

        private string m_name;
        private string m_description;

        private Type m_type;

        private object m_default;
        private bool m_obli;
        private DALPluginShareScope m_shareScope;
        private DALPluginSearchScope m_searchScope;

        private bool m_hideen;
        /// <summary>
        /// -1 is the default order, so parameters without an explicit Order sort before any with a
        /// value of 0 or more.
        /// </summary>
        private int m_order = -1;
        /// <summary>
        /// Default Construcyor
        /// </summary>
        public DALPluginParameterAttribute()
        {

        }
        /// <summary>
        /// Attribute construcotr
        /// </summary>
        /// <param name="pname">Technical name of property</param>
        /// <param name="uiDescription">Name of parameter</param>
        /// <param name="type">it's a type</param>
        /// <param name="def">default value for UI</param>
        /// <param name="obl">Obligatory value?</param>
        /// <param name="share">Enum flags in XML file</param>
        /// <param name="search">Property shows at UI?</param>
        public DALPluginParameterAttribute(string pname, string uiDescription,
            Type type, object def, bool obl, DALPluginShareScope share, DALPluginSearchScope search)
        {
            // This constructor leaves Hidden false and Order -1; set them through the named
            // properties of the attribute.
            m_name = pname;
            m_description = uiDescription;
            m_type = type;
            // The default is kept as the given object, with no check against the type given in the
            // same constructor.
            m_default = def;
            m_obli = obl;
            m_shareScope = share;
            m_searchScope = search;

        }
        /// <summary>
        /// Gets or Sets Property is showed in UI
        /// </summary>
        public DALPluginSearchScope SearchScope
        {
            get
            {
                return m_searchScope;
            }
            set
            {
                m_searchScope = value;
            }
        }
        /// <summary>
        /// is a part of data for DataBase 
        /// </summary>
        public DALPluginShareScope ShareScope
        {
            get
            {
                return m_shareScope;
            }
            set
            {
                m_shareScope = value;
            }
        }
        /// <summary>
        /// Gets or Sets property name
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
        /// Gets or Sets property descrption - full name of
        /// property (property name = like selct_cmd_get_preview_batch, descrption: Pobierz partie)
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
        /// Gets or Sets type of propert.
        /// </summary>
        public Type PropertyType
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
            }
        }
        /// <summary>
        /// Gets or Sets deafult value in UI
        /// </summary>
        public object PropertyDefaultValue
        {
            get
            {
                return m_default;
            }
            set
            {
                m_default = value;
            }
        }
        /// <summary>
        /// Is the parameter optional?
        /// </summary>
        public bool Obligatory
        {
            get
            {
                return m_obli;
            }
            set
            {
                m_obli = value;
            }
        }
        /// <summary>
        /// It is not implemented
        /// </summary>
        public bool Hidden
        {
            get
            {
                return m_hideen;
            }
            set
            {
                m_hideen = value;
            }
        }

        /// <summary>
        /// Kolejność występowania w UI => property jest pokazywane w kontrolkach w UI w takiej kolejności jak ustalit order. Jak order = -1 to pokażę jako pierwsze.
        /// </summary>
        public int Order
        {
            get { return m_order; }
            set { m_order = value; }
        }

        #region IComparable<DALPluginParameterAttribute> Members
        
        /// <summary>
        /// (pl-PL)Porównuje obiekty i zwraca informację o tym jak obiekty mają być posortowane względem siebie. 
        /// </summary>
        /// <param name="other">Obiekt do porównania z tym obiektem</param>
        /// <returns>Wartość uzyskaną w polu Order</returns>
        /// <seealso cref="DALPluginParameterAttribute.Order"/>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public int CompareTo(DALPluginParameterAttribute other) 
        {
            // Orders by Order alone, so attributes with equal Order compare as equal whatever
            // their names; throws NullReferenceException when other is null.
            return m_order.CompareTo(other.Order);
        }
        #endregion
    }
}
