/*
 * Validation exception raised when checking a parameter's rules itself throws. It keeps the
 * parameter name and the thrown exception, builds its message from a resource plus that
 * exception's message, and round-trips both through serialization.
 */
using System;

namespace Lorvomex.Common.Defs
{
    [Serializable]
    public class EVRIVIKValidationRulesCheckFailedException : EVRIVIKValidationException
    {
        private Exception rulesException; private string paramName;

        /// <summary>
        /// ex must not be null, since its Message is read for the base message before the fields
        /// are set.
        /// </summary>
        internal EVRIVIKValidationRulesCheckFailedException(string paramName, Exception ex) :
            base(FConfigResources.EX_VALIDATION_RULES_ERROR, ex.Message)
        { rulesException = ex; this.paramName = paramName; }

        protected EVRIVIKValidationRulesCheckFailedException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // The keys "RulesException" and "ParameterName" must match those written in
            // GetObjectData.
            rulesException = (Exception)info.GetValue("RulesException", typeof(Exception));
            paramName = (string)info.GetValue("ParameterName", typeof(string));
        }

        public override void GetObjectData(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("RulesException", RulesException);
            info.AddValue("ParameterName", paramName);
        }

        /// <summary>
        /// The name of the parameter whose rules check threw.
        /// </summary>
        public string ParameterName
        {
            get
            {
                return paramName;
            }
        }

        /// <summary>
        /// The exception thrown while the rules were checked.
        /// </summary>
        public Exception RulesException { get { return rulesException; } }
    }
}
