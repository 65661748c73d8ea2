/*
 * Declares the criteria exception types: CriteriaException derives from EssetsException, and two
 * subclasses each pass one fixed FCriteriaResources message to it. Each type keeps a protected
 * serialization constructor, so [Serializable] instances can be rebuilt from a stream.
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Essets
{
    /// <summary>
    /// Błąd kryteriów zbiorów (definicje kryteriów, kryteria efektywne).
    /// </summary>
    [Serializable()]
    public class CriteriaException : EssetsException
    {
        /// <summary>
        /// Protected, so only derived types can create an instance without a message.
        /// </summary>
        protected CriteriaException()
        {
        }

        public CriteriaException(string message) : base(message)
        {
        }

        /// <summary>
        /// Lets the base restore the message and other exception state during deserialization.
        /// </summary>
        protected CriteriaException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// Nie znaleziono definicji kryterium.
    /// </summary>
    [Serializable()]
    public class CriteriaCriteriaDefNotFoundException : CriteriaException
    {
        public CriteriaCriteriaDefNotFoundException(IIdentifier criteriaDefId)
            : base(FCriteriaResources.EXC_CRITERIA_DEF_NOT_FOUND)
        {
        }

        protected CriteriaCriteriaDefNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// Warunek kryterium, którego nie da się zapisać jako wyrażenie.
    /// </summary>
    [Serializable()]
    public class CriteriaInvalidConditionException : CriteriaException
    {
        public CriteriaInvalidConditionException(ICondition condition)
            : base(FCriteriaResources.EXC_INVALID_CONDITION)
        {
        }

        protected CriteriaInvalidConditionException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
