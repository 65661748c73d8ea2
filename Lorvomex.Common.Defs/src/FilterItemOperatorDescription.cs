/*
 * Pairs an SSOperationType with the text shown for it, taken either from a supplied string or from
 * a FilterItemOperator's description; ToString returns that text, so the object shows as its
 * description wherever it is converted to a string.
 */
using System;

namespace Lorvomex.Common.Defs
{

    public class FilterItemOperatorDescription
    {
        #region Pola prywatne
        private SSOperationType m_OperatorType;
        private string m_Description;
        #endregion

        #region Konstruktor
        public FilterItemOperatorDescription(SSOperationType operationType, FilterItemOperator oper)
        {
            m_OperatorType = operationType;
            // The description is read once here and stored.
            m_Description = oper.GetDescription();
        }
        
        public FilterItemOperatorDescription(SSOperationType operationType, string operationDescription)
        {
            m_OperatorType = operationType;
            m_Description = operationDescription;
        }
        #endregion

        #region Metody publiczne
        public SSOperationType OperatorType
        {
            get { return m_OperatorType; }
        }

        public String Description
        {
            get { return m_Description; }
        }

        public override string ToString()
        {
            return m_Description;
        }
        #endregion
    }
}
