using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Criteria
{
    /// <summary>
    /// Spełnione kryterium
    /// </summary>
    public class CompliedCriterion : CCriterion
    {
        #region Fields [private]
        //Identyfikatory obiektu
        private List<IIdentifier> ids;

        //Instancje obiektu
        private List<IIdentifiable> objects;
        #endregion //Fields [private]

        #region CompliedCriterion(), CompliedCriterion(CCriterion crit)
        #region CompliedSet
        /// <summary>
        /// Ustawia właściwości ids i objects
        /// </summary>
        /// <param name="ids">Identyfikatory obiektów</param>
        /// <param name="objects">Obiekty</param>
        private void SetLists(IEnumerable<IIdentifier> ids, IEnumerable<IIdentifiable> objects)
        {
            // A CCriterion together with the identifiers and objects that satisfied it. The given
            // sequences are copied into fresh lists, so later changes to the caller's collections
            // do not show here. Null gives an empty list, so Ids and Objects are never null after
            // construction; only the setters can make them null.
            this.ids = new List<IIdentifier>();
            if (ids != null)
                this.ids.AddRange(ids);
            this.objects = new List<IIdentifiable>();
            if (objects != null)
                this.objects.AddRange(objects);
        }
        #endregion //CompliedSet

        /// <summary>
        /// Tworzy kryterium ze wszystkimi wartościami domyślnymi
        /// </summary>
        public CompliedCriterion()
            : base()
        {
            SetLists(null, null);
        }

        /// <summary>
        /// Tworzy kryterium ze wszystkimi wartościami domyślnymi
        /// </summary>
        /// <param name="crit">Kryterium do uzupełnienia informacjami o spełnieniu</param>
        public CompliedCriterion(CCriterion crit)
            : base(crit)
        {
            // CCriterion's copy constructor copies the rule's fields and clones its top-level
            // conditions. No matching ids or objects are recorded yet.
            SetLists(null, null);
        }

        /// <summary>
        /// Tworzy instancje z akcją zapisu
        /// </summary>
        /// <param name="action">Akcja przy spełnieniu kryterium</param>
        /// <param name="ids">Identyfikatory spełniające kryterium</param>
        /// <param name="objects">Obiekty spelniające kryterium</param>
        public CompliedCriterion(WriteAction action, IEnumerable<IIdentifier> ids, IEnumerable<IIdentifiable> objects)
            : base(action)
        {
            // Goes through CCriterion(WriteAction), so Id and Name stay unset and the other fields
            // keep their defaults.
            SetLists(ids, objects);
        }

        /// <summary>
        /// Tworzy instancje z instancją kryterium
        /// </summary>
        /// <param name="c">Instancja kryterium</param>
        /// <param name="ids">Identyfikatory spełniające kryterium</param>
        /// <param name="objects">Obiekty spelniające kryterium</param>
        public CompliedCriterion(CCriterion c, IEnumerable<IIdentifier> ids, IEnumerable<IIdentifiable> objects)
            : base(c)
        {
            SetLists(ids, objects);
        }


        /// <summary>
        /// Tworzy instancje z akcją zapisu i priorytetem
        /// </summary>
        /// <param name="action">Akcja przy spełnieniu kryterium</param>
        /// <param name="priority">Priorytet kryterium</param>
        /// <param name="ids">Identyfikatory spełniające kryterium</param>
        /// <param name="objects">Obiekty spelniające kryterium</param>
        public CompliedCriterion(WriteAction action, decimal priority, IEnumerable<IIdentifier> ids, IEnumerable<IIdentifiable> objects)
            : base(action, priority)
        {
            // Name comes from the action's label, and Id is CIdentifier.Empty.
            SetLists(ids, objects);
        }
        #endregion // CompliedCriterion(), CompliedCriterion(CCriterion crit)

        #region Properties
        /// <summary>
        /// Identyfikatory spełniające kryterium
        /// </summary>
        public List<IIdentifier> Ids
        {
            get { return ids; }
            set { ids = value; }
        }


        /// <summary>
        /// Obiekty spelniające kryterium
        /// </summary>
        public List<IIdentifiable> Objects
        {
            get { return objects; }
            set { objects = value; }
        }
        #endregion //Properties
    }
}
