using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// klasa potrzebna do zapamiętwania wszytskich zmiany używane w UI. Bo w UI sie zmienia tylko wartości i przechowuje alante danych tylko wartości, a jak potrzebujesz resztę danych to zastosuj to.
    /// </summary>
    [Serializable]
    public class DALPluginParameterHolder
    {
        private string m_PluginClassName;

        private DALPluginParameterAttribute m_Attribute;
        private object m_Value;
        private bool m_Correct;
        /// <summary>
        /// Marks that the value was exposed in raw form through the list indexer;
        /// DALPluginParameterSecTextHolder uses it to decide how it wraps string values.
        /// </summary>
        private bool mooved2Raw;

        /// <summary>
        /// Tworzy instancję klasy <see cref="DALPluginParameterHolder"/>
        /// </summary>
        public DALPluginParameterHolder()
        {

        }

        /// <summary>
        /// Tworzy instancję klasy <see cref="DALPluginParameterHolder"/>
        /// </summary>
        /// <param name="attribute">Atrybut opisujący parametr pluginu.</param>
        /// <param name="pluginClassName">Nazwa klasy pluginu.</param>
        public DALPluginParameterHolder(DALPluginParameterAttribute attribute, string pluginClassName)
        {
            m_PluginClassName = pluginClassName;
            m_Attribute = attribute;
            // A new holder starts with no value and is flagged incorrect until validation or
            // SetAllCorrect changes that.
            m_Value = null;
            m_Correct = false;
        }

        /// <summary>
        /// Konstruktor kopiujący obiekt <see cref="DALPluginParameterAttribute"/>
        /// </summary>
        /// <param name="ph">Kopiowany obiekt <see cref="DALPluginParameterAttribute"/></param>
        public DALPluginParameterHolder(DALPluginParameterHolder ph)
        {
            CopyFrom(ph);
        }

        /// <summary>
        /// Kopiuje stan z innego parametru klasy <see cref="DALPluginParameterAttribute"/>
        /// </summary>
        /// <param name="ph"><see cref="DALPluginParameterAttribute"/> którego stan chcemy skopiować.</param>
        public virtual void CopyFrom(DALPluginParameterHolder ph)
        {
            m_PluginClassName = ph.PluginClassName;
            // The attribute is shared, not copied, so changing it on one holder changes it on
            // every copy.
            m_Attribute = ph.ParameterAttribute;
            // The value is copied by reference; a mutable value stays shared between the source
            // and the copy.
            m_Value = ph.Value;
            m_Correct = ph.Correct;
            // The raw flag is copied too, so a copy of an exposed holder keeps its exposed state.
            mooved2Raw = ph.WasMooved2Raw();
        }

        /// <summary>
        /// Przedstawia parametr klasy <see cref="DALPluginParameterHolder"/> jako łańcuch tekstowy.
        /// </summary>
        /// <returns><see cref="System.String"/> reprezentujący obiekt <see cref="DALPluginParameterHolder"/>
        /// </returns>
        public override string ToString()
        {
            if (m_Attribute != null)
            {
                return EVRIVIKUtility.FormatString("Param: {0} = {1}, Correct = {2}, Obligatory = {3}, SearchScope = {4}, ShareScope = {5}, DefaultValue = {6}",
                    m_Attribute.Name, m_Value != null ? m_Value : "<null>", m_Correct,
                    m_Attribute.Obligatory, m_Attribute.SearchScope, m_Attribute.ShareScope, m_Attribute.PropertyDefaultValue);
            }
            return "<attribute not specified>";
        }

        /// <summary>
        /// Klonuje obiekt <see cref="DALPluginParameterHolder"/>
        /// </summary>
        /// <returns>Kopia obiektu.</returns>
        public virtual DALPluginParameterHolder Clone()
        {
            return new DALPluginParameterHolder(this);
        }

        /// <summary>
        /// Nazwa klasy, dla której zdefiniowane są parametry
        /// </summary>
        public string PluginClassName
        {
            get { return m_PluginClassName; }
            set { m_PluginClassName = value; }
        }

        /// <summary>
        /// Atrybut wygenerowany dla danej właściwości
        /// </summary>
        public DALPluginParameterAttribute ParameterAttribute
        {
            get { return m_Attribute; }
        }

        /// <summary>
        /// Clears the raw flag; the secure holder calls this when a SecureBox is assigned again.
        /// </summary>
        internal virtual void ComeBackFromRaw()
        {
            mooved2Raw = false;
        }

        internal virtual void Move2Raw()
        {
            mooved2Raw = true;
        }

        internal bool WasMooved2Raw()
        {
            return mooved2Raw;
        }

        /// <summary>
        /// Wartość właściwości
        /// </summary>
        public virtual object Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        /// <summary>
        /// Metoda zwracajaca wartość parametru.
        /// </summary>
        /// <returns>Wartość obiektu traktowana jako łańcuch tekstowy</returns>
        public virtual string RawValue()
        {
            // A null value becomes an empty string, never null; the secure subclass returns null
            // instead.
            return Value?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Czy wartość parametru jest poprawna
        /// </summary>
        public bool Correct
        {
            set { m_Correct = value; }
            get { return m_Correct; }
        }
    }
}
