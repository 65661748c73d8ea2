/*
 * Pairs each WriteAction value with a Polish label. CCriterion.GetNameFromAction scans the static
 * Data table for the criterion's Action and uses the first matching label as the default criterion
 * name, or null when none matches; ToString returns the label so an instance displays as text.
 */
using System;

namespace Lorvomex.Common.Criteria
{
    /// <summary>
    /// Akcja zapisu z nazwą
    /// </summary>
    public class WriteActionWithName
    {
        private string m_Name;
        private WriteAction m_Action;

        /// <summary>
        /// Tworzy instancję obiektu
        /// </summary>
        /// <param name="name">Nazwa</param>
        /// <param name="action">Akcja</param>
        public WriteActionWithName(string name, WriteAction action)
        {
            // The argument order is name then action, the reverse of ConditionOperatorWithName's
            // constructor.
            m_Name = name;
            m_Action = action;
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
        /// Akcja
        /// </summary>
        public WriteAction Action
        {
            get { return m_Action; }
            // Data holds shared static instances, so assigning Name or Action on an entry changes
            // the name GetNameFromAction derives for every criterion afterwards.
            set { m_Action = value; }
        }

        /// <summary>
        /// Zwraca Name
        /// </summary>
        /// <returns>Wartość <see cref="Name"/></returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Dane
        /// </summary>
        public readonly static WriteActionWithName[] Data = new WriteActionWithName[] {
            new WriteActionWithName("Zapisz jako nowe dane", WriteAction.New),
            new WriteActionWithName("Nadpisz istniejące dane", WriteAction.Update),
            new WriteActionWithName("Uzupełnij nr konta", WriteAction.Supplement),
            new WriteActionWithName("Zignoruj zapis", WriteAction.NoChange),
            new WriteActionWithName("Odrzuć zapis", WriteAction.Reject),
            new WriteActionWithName("Zapisz do weryfikacji", WriteAction.PendingDuplicate),
            new WriteActionWithName("Oznacz jako duplikat", WriteAction.ApprovedDuplicate),
            new WriteActionWithName("Oznacz jako używany", WriteAction.AddReference),
        };
    }
}
