/*
 * Models one criterion condition: a leaf that compares a field with Value or, when Conditions is
 * non-null, a group of child conditions joined by each child's Logic. NewComplies and
 * CheckNewComplies fold the results for the new object's data, DALOperator and DALValue turn
 * leaves into data access layer operators and patterns, ToStringList renders the tree as indented
 * text, and CheckValue with Compare tests one leaf against a given value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lorvomex.Common.Defs;
using System.Diagnostics.CodeAnalysis;

namespace Lorvomex.Common.Criteria
{
    /// <summary>
    /// Warunek kryterium
    /// </summary>
    [Serializable]
    public class CriterionCondition : ICopyFrom
    {
        /// <summary>
        /// Joins this condition to the one before it in the parent list; the first condition's
        /// Logic is never read by CheckNewComplies and is not printed by ToStringList.
        /// </summary>
        private SSLogic m_Logic;
        /// <summary>
        /// True for a leaf tested against the new object's data, false for existing data; it steers
        /// NewComplies, AnyExisting and DALOperator.
        /// </summary>
        private bool m_NewObject = false;
        private string m_FieldName;
        private ConditionOperator m_Operator;
        /// <summary>
        /// Compared operand; for a new-object leaf, NewComplies expects it to already hold the bool
        /// result of that check.
        /// </summary>
        private object m_Value;
        /// <summary>
        /// Null marks a leaf; any non-null list, even an empty one, marks a group, and NewComplies,
        /// AnyExisting and ToStringList then ignore FieldName, Operator and Value.
        /// </summary>
        private List<CriterionCondition> m_Conditions;

        #region properties

        /// <summary>
        /// Operator logiczny
        /// </summary>
        public SSLogic Logic
        {
            get { return m_Logic; }
            set { m_Logic = value; }
        }

        /// <summary>
        /// Czy wartość pola nowego obiektu jest sprawdzana
        /// </summary>
        public bool NewObject
        {
            get { return m_NewObject; }
            set { m_NewObject = value; }
        }

        /// <summary>
        /// Czy wartość pola nowego obiektu spełnia warunek
        /// </summary>
        public bool NewComplies
        {
            get
            {
                // Leaf: only new-object leaves can be true here, and only if Value already holds
                // their bool result; an existing-data leaf counts as false.
                if (Conditions == null)
                {
                    if (m_NewObject)
                    {
                        if ((m_Value is bool))
                            return (bool)m_Value;
                        else
                            throw new CriteriaException("Nie zostały sprawdzone wartości obiektu");
                    }
                    else
                        return false;
                }
                // An empty group reaches conds[0] in CheckNewComplies, which throws
                // ArgumentOutOfRangeException.
                return CheckNewComplies(Conditions);
            }
        }

        /// <summary>
        /// Sprawdza warunki
        /// </summary>
        /// <param name="conds">Warunki do sprawdzenia</param>
        /// <returns>Czy wszystkie wartości nowego obiektu spełniają warunki</returns>
        public static bool CheckNewComplies(List<CriterionCondition> conds)
        {
            // Left to right with And binding tighter than Or: an And term is read only while the
            // result is true, and at the first Or a true result returns at once, otherwise
            // evaluation restarts on the rest of the list from that Or term. Example, A and B or C
            // with A true, B false, C true: B makes the result false, the Or term recurses on [C]
            // and the answer is true.
            bool result = false;
            result = conds[0].NewComplies;
            for (int i = 1; i < conds.Count; i++)
            {
                CriterionCondition currCond = conds[i];
                if (currCond.Logic == SSLogic.And)
                {
                    if (result) result &= currCond.NewComplies;
                }
                else
                {
                    if (result)
                        return true;
                    else
                        return CheckNewComplies(conds.GetRange(i, conds.Count - i));
                }
            }
            return result;
        }

        /// <summary>
        /// Czy warunki spełnia istniejący obiekt
        /// </summary>
        public bool AnyExisting
        {
            get
            {
                // Leaf: true when it checks existing data. Group: true when any descendant leaf
                // does; an empty group gives false. Logic plays no part.
                if (Conditions == null)
                    return !m_NewObject;
                else
                {
                    foreach (CriterionCondition currCond in Conditions)
                    {
                        if (currCond.AnyExisting) return true;
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Nazwa pola warunku
        /// </summary>
        public string FieldName
        {
            get { return m_FieldName; }
            set { m_FieldName = value; }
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
        /// Operator używany w DataAccessLayer
        /// </summary>
        public SSOperationType DALOperator
        {
            get
            {
                // New-object leaves map to None; Starts, Ends and Contains all become Like, with
                // the wildcards placed by DALValue.
                if (NewObject) return SSOperationType.None;
                switch (Operator)
                {
                    case ConditionOperator.Contains:
                        return SSOperationType.Like;
                    case ConditionOperator.Different:
                        return SSOperationType.NotEqual;
                    case ConditionOperator.Ends:
                        return SSOperationType.Like;
                    case ConditionOperator.Equal:
                        return SSOperationType.Equal;
                    case ConditionOperator.Greater:
                        return SSOperationType.Greater;
                    case ConditionOperator.GreaterEqual:
                        return SSOperationType.GreaterOrEqual;
                    case ConditionOperator.Less:
                        return SSOperationType.Less;
                    case ConditionOperator.LessEqual:
                        return SSOperationType.LessOrEqual;
                    case ConditionOperator.Starts:
                        return SSOperationType.Like;
                    default:
                        return SSOperationType.None;
                }
            }
        }

        /// <summary>
        /// Spradza czy wartości są spełnione, przyjmując <see cref="Value"/> za pierwszą wartość.
        /// </summary>
        /// <param name="val2">Druga wartość do sprawdzenia</param>
        /// <returns>Czy podana wartość spełnia warunek</returns>
        public bool CheckValue([SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object")]object val2)
        {
            // Value is the left operand, so Greater holds when Value exceeds val2. For Starts,
            // Ends and Contains both sides are compared as text with null read as empty, and val2
            // must start with, end with or contain Value, so an empty Value matches anything.
            // Example: Value "AB" and val2 "ABC" give Starts true and Ends false.
            object val1 = m_Value;
            string v1 = val1 != null ? val1.ToString() : string.Empty;
            string v2 = val2 != null ? val2.ToString() : string.Empty;
            switch (Operator)
            {
                case ConditionOperator.Equal:
                    return CriterionCondition.Compare(val1, val2) == 0;
                case ConditionOperator.Different:
                    return CriterionCondition.Compare(val1, val2) != 0;
                case ConditionOperator.Greater:
                    return CriterionCondition.Compare(val1, val2) > 0;
                case ConditionOperator.GreaterEqual:
                    return CriterionCondition.Compare(val1, val2) >= 0;
                case ConditionOperator.Less:
                    return CriterionCondition.Compare(val1, val2) < 0;
                case ConditionOperator.LessEqual:
                    return CriterionCondition.Compare(val1, val2) <= 0;
                case ConditionOperator.Starts:
                    return v2.StartsWith(v1);
                case ConditionOperator.Ends:
                    return v2.EndsWith(v1);
                case ConditionOperator.Contains:
                    return v2.Contains(v1);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Porównuje wartości
        /// </summary>
        /// <param name="obj1">Pierwszy obiekt</param>
        /// <param name="obj2">Drugi obiekt</param>
        /// <returns>Wynik porównania</returns>
        public static int Compare(object obj1, object obj2)
        {
            // Both null, or equal in either direction, gives 0 before any ordering is tried.
            if ((obj1 == null && obj2 == null) ||
            (obj1 != null && obj1.Equals(obj2)) ||
            (obj2 != null && obj2.Equals(obj1)))
                return 0;
            // Built-in CompareTo such as Int32's throws ArgumentException for another type, so an
            // int 5 against a long 5 throws here instead of comparing.
            if ((obj1 is IComparable))
                return ((IComparable)obj1).CompareTo(obj2);
            else if ((obj2 is IComparable))
                return -((IComparable)obj2).CompareTo(obj1);
            // With neither side comparable a null sorts first, and two unrelated non-null objects
            // give 0, which Equal treats as a match.
            if (obj1 == null)
                return -1;
            if (obj2 == null)
                return 1;
            return 0;
        }

        /// <summary>
        /// Wartość używana w DataAccessLayer
        /// </summary>
        public object DALValue
        {
            get
            {
                // Non-string values pass through unchanged. In strings, lower-case keywords
                // followed by a space get an underscore for the space, then Starts, Ends and
                // Contains add % wildcards. Example: Contains with "select name" yields
                // "%select_name%". Other operators return the original Value.
                string typedDataStr = m_Value as string;
                if (typedDataStr == null)
                    return m_Value;

                typedDataStr = typedDataStr.Replace("select ", "select_");
                typedDataStr = typedDataStr.Replace("delete ", "delete_");
                typedDataStr = typedDataStr.Replace("update ", "update_");
                typedDataStr = typedDataStr.Replace("drop ", "drop_");
                typedDataStr = typedDataStr.Replace("create ", "create_");
                typedDataStr = typedDataStr.Replace("exec ", "exec_");
                switch (Operator)
                {
                    case ConditionOperator.Contains:
                        return "%" + typedDataStr + "%";
                    case ConditionOperator.Ends:
                        return "%" + typedDataStr;
                    case ConditionOperator.Starts:
                        return typedDataStr + "%";
                    default:
                        return m_Value;
                }
            }
        }

        /// <summary>
        /// Wartość z którą należy sprawdzić pole
        /// </summary>
        public object Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        /// <summary>
        /// Warunki
        /// </summary>
        public List<CriterionCondition> Conditions
        {
            get { return m_Conditions; }
            set
            {
                // The list is copied but its child conditions are the same instances; null turns
                // the condition back into a leaf.
                if (value != null)
                {
                    m_Conditions = new List<CriterionCondition>(value);
                }
                else
                    m_Conditions = null;
            }
        }

        #endregion //properties

        /// <summary>
        /// Tworzy instancję obiektu
        /// </summary>
        public CriterionCondition()
            : base()
        {
        }

        /// <summary>
        /// Tworzy kopię obiektu
        /// </summary>
        /// <param name="source">Źródło kopiowania</param>
        public CriterionCondition(CriterionCondition source) { CopyFrom(source); }

        #region ICopyFrom Members

        /// <summary>
        /// Zastępuje wartości obiektu wartościami innego
        /// </summary>
        /// <param name="source">Obiekt źródłowy</param>
        public void CopyFrom(object source)
        {
            CriterionCondition cond = source as CriterionCondition;
            if (cond != null)
            {
                Logic = cond.Logic;
                FieldName = cond.FieldName;
                Operator = cond.Operator;
                Value = cond.Value;
                NewObject = cond.NewObject;
                // The setter gives the copy its own list that still refers to the source's child
                // objects.
                Conditions = cond.Conditions;
            }
        }

        #endregion

        /// <summary>
        /// Zwraca wszystkie warunki z tego warunku i warunków zagnieżdżonych
        /// </summary>
        /// <returns>Lista warunków</returns>
        public List<CriterionCondition> GetConditionsWithNested()
        {
            // Depth-first pre-order, without this condition itself; a leaf returns an empty list.
            List<CriterionCondition> result = new List<CriterionCondition>();
            if (m_Conditions != null)
                foreach (CriterionCondition cond in m_Conditions)
                {
                    result.Add(cond);
                    result.AddRange(cond.GetConditionsWithNested());
                }
            return result;
        }

        /// <summary>
        /// Zwraca <see cref="ToString(bool, string)"/> z wartością false
        /// </summary>
        /// <returns>Wartość <see cref="ToString(bool, string)"/></returns>
        public override string ToString()
        {
            return ToString(false, "");
        }

        /// <summary>
        /// Zwraca czytelny opis kryterium
        /// </summary>
        /// <param name="appendLogic">Czy dołączyć operator logiczny</param>
        /// <param name="objectName">Nazwa obiektu którego dotyczy kryterium</param>
        /// <returns>Opis kryterium</returns>
        public string ToString(bool appendLogic, string objectName)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            foreach (string str in ToStringList(appendLogic, objectName)) builder.AppendLine(str);
            return builder.ToString();
        }

        /// <summary>
        /// Zwraca czytelny opis kryterium
        /// </summary>
        /// <param name="appendLogic">Czy dołączyć operator logiczny</param>
        /// <param name="objectName">Nazwa obiektu którego dotyczy kryterium</param>
        /// <returns>Opis kryterium</returns>
        public List<string> ToStringList(bool appendLogic, string objectName)
        {
            List<string> result = new List<string>();
            try
            {
                StringBuilder builder = new StringBuilder();
                // The group branch asks for this prefix for every child after the first.
                if (appendLogic)
                    builder.Append(Logic == SSLogic.And ? "i " : "lub ");

                if (Conditions == null)
                {
                    // A leaf without FieldName yields only the logic prefix. Otherwise the line
                    // gives the field description, new or existing data, the operator phrase, then
                    // the quoted Value or, when Value is null, a reference to the field in the new
                    // data, its word form chosen by operator.
                    if (FieldName != null)
                    {
                        // GetDescription falls back to the raw field name when no field is
                        // registered under that name for objectName.
                        builder.AppendFormat("Pole '{0}' {1} danych ", CriterionConditionField.GetDescription(FieldName, objectName), NewObject ? "nowych" : "istniejących");
                        builder.Append(ConditionOperatorWithName.GetName(Operator));
                        if (Value != null)
                            builder.AppendFormat(" '{0}'", Value);
                        else
                        {
                            string fieldNamePrefix;
                            switch (Operator)
                            {
                                case ConditionOperator.Equal:
                                case ConditionOperator.Ends:
                                    fieldNamePrefix = "polu";
                                    break;
                                case ConditionOperator.Contains:
                                    fieldNamePrefix = "pole";
                                    break;
                                default:
                                    fieldNamePrefix = "pola";
                                    break;
                            }
                            builder.AppendFormat(" {0} nowych danych", fieldNamePrefix);
                        }
                    }
                    result.Add(builder.ToString());
                }
                else
                {
                    if (m_Conditions.Count == 0)
                    {
                        builder.Append("( dodaj warunki )");
                        result.Add(builder.ToString());
                    }
                    else
                    {
                        // Each nesting level indents its children four more spaces, and ")" is
                        // appended to the last line. Example: two leaves give "(", "    Pole ...",
                        // "    i Pole ...)".
                        builder.Append("(");
                        result.Add(builder.ToString());
                        for (int i = 0; i < m_Conditions.Count; i++)
                        {
                            foreach (string cond in m_Conditions[i].ToStringList(i > 0, objectName))
                                result.Add("    " + cond);
                        }
                        result[result.Count - 1] += ")";
                    }
                }
            }
            catch (Exception ex)
            {
                // Lines built before the exception are kept, and its message becomes the last
                // line.
                result.Add(ex.Message);
            }
            return result;
        }
    }
}
