/*
 * Pairs each ConditionOperator value with a Polish phrase used when conditions are described as
 * text. The static Data table is the only lookup source: GetName scans it, and
 * CriterionCondition.ToStringList calls GetName to put the operator phrase between the field
 * description and the compared value. ToString returns the phrase, so an instance shown as text
 * displays its label rather than the type name.
 */
using System;

namespace Lorvomex.Common.Criteria
{
    /// <summary>
    /// Operator warunku z nazwą
    /// </summary>
    public class ConditionOperatorWithName
    {
        private string m_Name;
        private ConditionOperator m_Operator;

        /// <summary>
        /// Tworzy instancję klasy z wartościami
        /// </summary>
        /// <param name="oper">Operator</param>
        /// <param name="name">Nazwa operatora</param>
        public ConditionOperatorWithName(ConditionOperator oper, string name)
        {
            m_Name = name;
            m_Operator = oper;
        }

        /// <summary>
        /// Nazwa
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            // Data holds shared static instances, so setting Name on one of them changes the text
            // every later GetName call returns for that operator.
            set { m_Name = value; }
        }

        /// <summary>
        /// Operator
        /// </summary>
        public ConditionOperator Operator
        {
            get { return m_Operator; }
            set { m_Operator = value; }
        }

        /// <summary>
        /// Zwraca Name
        /// </summary>
        /// <returns>Name</returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Zwraca nazwę operatora
        /// </summary>
        /// <param name="oper">Operator</param>
        /// <returns>Nazwa operatora</returns>
        public static string GetName(ConditionOperator oper)
        {
            // Linear scan of Data; the first entry whose Operator matches wins, so with duplicates
            // the earlier entry decides.
            foreach (ConditionOperatorWithName curr in ConditionOperatorWithName.Data)
            {
                if (curr.Operator == oper) return curr.Name;
            }
            // An operator missing from Data yields null, which StringBuilder.Append in
            // ToStringList adds as nothing.
            return null;
        }

        /// <summary>
        /// Dane
        /// </summary>
        public readonly static ConditionOperatorWithName[] Data = new ConditionOperatorWithName[] {
            new ConditionOperatorWithName(ConditionOperator.Equal, "jest równe"),
            new ConditionOperatorWithName(ConditionOperator.Different, "jest różne od"),
            new ConditionOperatorWithName(ConditionOperator.Less, "jest mniejsze od"),
            new ConditionOperatorWithName(ConditionOperator.LessEqual, "jest mniejsze lub równe"),
            new ConditionOperatorWithName(ConditionOperator.Greater, "jest większe od"),
            new ConditionOperatorWithName(ConditionOperator.GreaterEqual, "jest większe lub równe"),
            new ConditionOperatorWithName(ConditionOperator.Starts, "zaczyna się od"),
            new ConditionOperatorWithName(ConditionOperator.Ends, "kończy się na"),
            new ConditionOperatorWithName(ConditionOperator.Contains, "zawiera"),
        };
    }
}
