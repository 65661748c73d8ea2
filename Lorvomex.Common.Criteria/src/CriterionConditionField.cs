using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Criteria
{
    /// <summary>
    /// Opisuje pole że względu na któe ustawia się warunki
    /// </summary>
    public class CriterionConditionField
    {
        /// <summary>
        /// One field of a registered object that conditions may test. Name is matched against
        /// CriterionCondition.FieldName, and Desc is the text shown in rendered rules.
        /// </summary>
        private string m_Name;
        private Type m_Type;
        private string m_Desc;

        /// <summary>
        /// Tworzy instancję z wartościami
        /// </summary>
        /// <param name="name">Nazwa</param>
        /// <param name="type">Typ danej</param>
        /// <param name="description">Opis</param>
        public CriterionConditionField(string name, Type type, string description)
        {
            m_Name = name;
            m_Type = type;
            m_Desc = description;
        }

        /// <summary>
        /// Nazwa pola
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Typ pola
        /// </summary>
        public Type Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        /// <summary>
        /// Opis pola
        /// </summary>
        public string Desc
        {
            get { return m_Desc; }
            set { m_Desc = value; }
        }

        /// <summary>
        /// Zwraca pole z daną nazwą
        /// </summary>
        /// <param name="name">Nazwa pola</param>
        /// <param name="objectName">Nazwa obiektu</param>
        /// <returns>Podane pole</returns>
        public static CriterionConditionField GetByName(string name, string objectName)
        {
            ICollection<CriterionConditionField> collection;
            // Fields come from the FCriteria registry for objectName. A null collection gives
            // null; otherwise the first field whose Name matches exactly, case included, is
            // returned.
            EVRIVIKUtility.Verify(FCriteria.GetRegisteredObjectFields(objectName, out collection));
            if (collection == null) return null;
            foreach (CriterionConditionField curr in collection)
            {
                if (curr.Name == name) return curr;
            }
            return null;
        }

        /// <summary>
        /// Zwraca opis pola
        /// </summary>
        /// <param name="name">Nazwa pola</param>
        /// <param name="objectName">Nazwa obiektu</param>
        /// <returns>Opis pola</returns>
        public static string GetDescription(string name, string objectName)
        {
            // Falls back to the raw field name when the field is not registered, so rendered rules
            // still name it.
            CriterionConditionField field = GetByName(name, objectName);
            if (field != null) return field.Desc;
            return name;
        }

        /// <summary>
        /// Zwraca <see cref="Desc"/>
        /// </summary>
        /// <returns>Wartość <see cref="Desc"/></returns>
        public override string ToString()
        {
            return Desc;
        }
    }
}
