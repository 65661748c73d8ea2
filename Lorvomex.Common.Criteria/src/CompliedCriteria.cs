using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Criteria
{
    /// <summary>
    /// Spełnione kryteria
    /// </summary>
    public class CompliedCriteria : List<CompliedCriterion>
    {
        #region Fields [private]
        /// <summary>
        /// Kept apart from Count. Count is how many criteria complied, while this is how many were
        /// defined for the object, and list operations never update it.
        /// </summary>
        private int m_DefinedCriteriaCount;
        #endregion //Fields [private]

        #region Properties
        /// <summary>
        /// Ilość kryteriów dla danego obiektu
        /// </summary>
        public int DefinedCriteriaCount
        {
            get { return m_DefinedCriteriaCount; }
            set { m_DefinedCriteriaCount = value; }
        }
        #endregion //Properties

        #region Constructors

        /// <summary>
        /// Tworzy obiekt
        /// </summary>
        public CompliedCriteria()
            : base()
        {

        }


        /// <summary>
        /// Tworzy obiekt
        /// </summary>
        /// <param name="compliedCriteria">Spełnione kryteria</param>
        public CompliedCriteria(IEnumerable<CompliedCriterion> compliedCriteria)
            : base(compliedCriteria)
        {

        }

        #endregion //Constructors

        #region public methods

        /// <summary>
        /// Zwraca kryterium o podanym id jeżeli występuje na liście
        /// </summary>
        /// <param name="id">Identyfikator</param>
        /// <returns>Kryterium podanym id</returns>
        public CompliedCriterion GetById(IIdentifier id)
        {
            foreach (CompliedCriterion crit in this)
            {
                // object.Equals defers to the Id's own Equals, so matching depends on how the
                // IIdentifier type defines equality. Two null ids match, and the first hit wins.
                if (object.Equals(crit.Id, id)) return crit;
            }
            return null;
        }
        #endregion //public methods
    }
}
