using System;

namespace Lorvomex.Common.Criteria
{
    /// <summary>
    /// Odpowiada za dostarczenie informacji o spełnieniu kryteriów
    /// </summary>
    public class CriteriaCheckedEventArgs : EventArgs
    {
        /// <summary>
        /// Both values are fixed at construction and exposed read-only, though whoever holds the
        /// CompliedCriteria list can still change its contents.
        /// </summary>
        private object objectInstance;

        private CompliedCriteria compliedCriteria;

        /// <summary>
        /// Tworzy instancję <see cref="CriteriaCheckedEventArgs"/>
        /// </summary>
        /// <param name="newObjectInstance">Instancja obiektu</param>
        /// <param name="compliedCriteria">Spełnione kryteria</param>
        public CriteriaCheckedEventArgs(object newObjectInstance, CompliedCriteria compliedCriteria)
            : base()
        {
            this.objectInstance = newObjectInstance;
            this.compliedCriteria = compliedCriteria;
        }

        /// <summary>
        /// Instancja obiektu
        /// </summary>
        public object ObjectInstance
        {
            get { return objectInstance; }
        }

        /// <summary>
        /// Spełnione kryteria
        /// </summary>
        public CompliedCriteria CompliedCriteria
        {
            get { return compliedCriteria; }
        }
    }
}
