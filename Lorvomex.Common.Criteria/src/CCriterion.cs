using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using System.Diagnostics.CodeAnalysis;

namespace Lorvomex.Common.Criteria
{
    /// <summary>
    /// Reprezentuje kryterium
    /// </summary>
    [Serializable]
    public class CCriterion : IIdentifiable, ICopyFrom, IControlData, IDataState
    {
        #region Fields [private]

        /// <summary>
        /// A rule for objects of ObjectType: when its Conditions hold, Action is the save action to
        /// apply. Priority and StopNext are carried for the code that evaluates rules.
        /// </summary>
        private IIdentifier m_Id;
        private string m_Name;
        private WriteAction m_Action;
        private Type m_ObjectType;
        private decimal m_Priority;
        /// <summary>
        /// New rules ask for further checking to stop by default.
        /// </summary>
        private bool m_StopNext = true;
        private List<CriterionCondition> m_Conditions = new List<CriterionCondition>();
        /// <summary>
        /// Instances start as DataState.Detached. CopyFrom does not copy DataState, so copies start
        /// there too.
        /// </summary>
        private DataState m_DataState = DataState.Detached;
        private string m_InstanceId;

        #endregion //Fields [private]

        /// <summary>
        /// Nazwa obiektu w systemie rejestracji
        /// </summary>
        public const string _Criteria = "Criteria";

        #region Constructors

        /// <summary>
        /// Tworzy instancję obiektu
        /// </summary>
        public CCriterion()
        {
            // Id starts as CIdentifier.Empty, and Name stays null.
            this.Id = CIdentifier.Empty;
        }

        /// <summary>
        /// Tworzy instancję obiektu poprzez skopiowanie innego
        /// </summary>
        /// <param name="crit">Obiekt do skopiowania</param>
        public CCriterion(CCriterion crit)
        {
            CopyFrom(crit);
        }

        /// <summary>
        /// Tworzy instancję obiektu
        /// </summary>
        /// <param name="action">Akcja zapisu przy spełnieniu warunków</param>
        public CCriterion(WriteAction action)
        {
            // Only the action is set, and Name is not derived from it, unlike the two-argument
            // constructors.
            Action = action;
        }

        /// <summary>
        /// Tworzy instancję z podaniem akcji i danego typu obiektu
        /// </summary>
        /// <param name="action">Akcja zapisu</param>
        /// <param name="objectType">Dany typ obiektu</param>
        public CCriterion(WriteAction action, Type objectType)
        {
            // Name becomes the action's label from WriteActionWithName.Data, or null when the
            // action has no entry.
            this.Id = CIdentifier.Empty;
            Action = action;
            ObjectType = objectType;
            SetNameFromAction();
        }

        /// <summary>
        /// Tworzy instancję obiektu z akcją i priorytetem
        /// </summary>
        /// <param name="action">Akcja zapisu</param>
        /// <param name="priority">Priorytet</param>
        public CCriterion(WriteAction action, decimal priority)
        {
            this.Id = CIdentifier.Empty;
            Action = action;
            Priority = priority;
            SetNameFromAction();
        }

        /// <summary>
        /// Tworzy instancję obiektu
        /// </summary>
        /// <param name="id">Unikalny identyfikator</param>
        /// <param name="action">Akcja zapisu przy spełnieniu warunków</param>
        /// <param name="name">Nazwa</param>
        /// <param name="objectType">Typ obiektu dla którego zdefiniowane kryterium</param>
        /// <param name="priority">Priorytet</param>
        /// <param name="stopNext">Czy ma przerwać sprawdzanie nastepnych kryteriów przy spełnieniu warunków</param>
        /// <param name="conds">Warunki</param>
        public CCriterion(IIdentifier id, WriteAction action, string name, Type objectType, decimal priority, bool stopNext, IList<CriterionCondition> conds)
        {
            // Conditions go through the setter, so the rule keeps its own list holding the same
            // condition objects. A null conds leaves it empty.
            this.Id = id;
            Action = action;
            Name = name;
            ObjectType = objectType;
            Priority = priority;
            StopNext = stopNext;
            Conditions = conds;
        }

        #endregion //Constructors

        /// <summary>
        /// Ustawia nazwę według akcji
        /// </summary>
        public void SetNameFromAction()
        {
            Name = GetNameFromAction();
        }

        /// <summary>
        /// Zwraca nazwę wyprowadzoną na podstawie domyślnej akcji
        /// </summary>
        /// <returns>Nazwa wyrpowadzona na podstawie akcji</returns>
        public virtual string GetNameFromAction()
        {
            // Derived types can override this, and SetNameFromAction then uses the override. The
            // first Data entry with the same action wins, and an unlisted action gives null.
            foreach (WriteActionWithName action in WriteActionWithName.Data)
            {
                if (action.Action == Action) return action.Name;
            }
            return null;
        }

        #region Properties

        /// <summary>
        /// Stan
        /// </summary>
        public DataState DataState
        {
            get { return m_DataState; }
            set { m_DataState = value; }
        }

        /// <summary>
        /// Nazwa obiektu w systemie rejestracji 
        /// </summary>
        public string DataName
        {
            get { return _Criteria; }
        }

        /// <summary>
        /// Sprawdza czy instancja klasy ma podany stan
        /// </summary>
        /// <param name="state">Stan do sprawdzenia</param>
        /// <returns>True jeżeli występuje podany stan</returns>
        public bool HasData(DataState state)
        {
            // DataState is tested as bit flags. The result is true when state shares any bit, so a
            // combined state matches if either part does, and a state of 0 never matches.
            return (m_DataState & state) != 0;
        }

        /// <summary>
        /// Unikalny identyfikator
        /// </summary>
        public IIdentifier Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// Nazwa
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Instancji używana w DiffReader
        /// </summary>
        public string InstanceId
        {
            get { return m_InstanceId; }
            set { m_InstanceId = value; }
        }

        /// <summary>
        /// Akcja zapisu przy spełnieniu warunków
        /// </summary>
        public WriteAction Action
        {
            get { return m_Action; }
            set { m_Action = value; }
        }

        /// <summary>
        /// Typ obiektu dla którego zdefiniowane kryterium
        /// </summary>
        public Type ObjectType
        {
            get { return m_ObjectType; }
            set { m_ObjectType = value; }
        }

        /// <summary>
        /// Priorytet
        /// </summary>
        public decimal Priority
        {
            get { return m_Priority; }
            set { m_Priority = value; }
        }

        /// <summary>
        /// Czy ma przerwać sprawdzanie nastepnych kryteriów przy spełnieniu warunków
        /// </summary>
        public bool StopNext
        {
            get { return m_StopNext; }
            set { m_StopNext = value; }
        }

        /// <summary>
        /// Warunki kryterium
        /// </summary>
        public IList<CriterionCondition> Conditions
        {
            get { return m_Conditions; }
            set
            {
                // The list instance never changes, because the setter clears it and copies value
                // in. References taken from the getter therefore stay live, and setting null just
                // empties the list.
                m_Conditions.Clear();
                if (value != null)
                    m_Conditions.AddRange(value);
            }
        }
        #endregion //Properties

        /// <summary>
        /// Zwraca wszystkie warunki z tego warunku i warunków zagnieżdżonych
        /// </summary>
        /// <returns>Lista warunków</returns>
        public List<CriterionCondition> GetConditionsWithNested()
        {
            List<CriterionCondition> result = new List<CriterionCondition>();
            // Pre-order list of all conditions, top-level ones included, each followed by its
            // nested conditions.
            if (m_Conditions != null)
                foreach (CriterionCondition cond in m_Conditions)
                {
                    result.Add(cond);
                    result.AddRange(cond.GetConditionsWithNested());
                }

            return result;
        }

        /// <summary>
        /// Zwraca listę pól używanych w warunkach
        /// </summary>
        /// <returns>Pola używane w warunkach</returns>
        public List<string> GetFieldsUsedInConditions()
        {
            List<string> result = new List<string>();
            foreach (CriterionCondition cond in GetConditionsWithNested())
            {
                // Group nodes without a field are skipped. A field used several times appears
                // several times, in tree order.
                if (!String.IsNullOrEmpty(cond.FieldName))
                    result.Add(cond.FieldName);
            }
            return result;
        }

        #region ICopyFrom Members

        /// <summary>
        /// Zastępuje wartości obiektu wartościami innego
        /// </summary>
        /// <param name="source">Obiekt źródłowy</param>
        public void CopyFrom(object source)
        {
            CCriterion crit = source as CCriterion;
            if (crit != null)
            {
                Id = crit.Id;
                Name = crit.Name;
                Action = crit.Action;
                ObjectType = crit.ObjectType;
                Priority = crit.Priority;
                StopNext = crit.StopNext;
                // Assigning a new list only clears this rule's own list, since the setter copies
                // from it. The clones are then added through the getter into that list. Top-level
                // conditions are cloned, while nested ones stay shared with the source.
                Conditions = new List<CriterionCondition>(crit.Conditions.Count);
                foreach (CriterionCondition cond in crit.Conditions)
                    Conditions.Add(new CriterionCondition(cond));
                InstanceId = crit.InstanceId;
            }
        }

        #endregion
    }
}
