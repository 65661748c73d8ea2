/*
 * Critical exception that wraps an exception raised inside the parameter validator. It builds its
 * message from a resource plus the inner message and carries the inner exception through
 * serialization under the key "Error".
 */
using System;

namespace Lorvomex.Common.Defs
{
    [Serializable]
    public class EVRIVIKParamsValidatorCriticalException : EVRIVIKCriticalException
    {
        private Exception ex;

        /// <summary>
        /// ex must not be null, because ex.Message is read while the base constructor arguments are
        /// built.
        /// </summary>
        internal EVRIVIKParamsValidatorCriticalException(Exception ex)
            :
            base(FConfigResources.EX_VALIDATOR_INTERNAL_ERROR, ex.Message)
        {
            this.ex = ex;
        }

        protected EVRIVIKParamsValidatorCriticalException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            ex = (Exception)info.GetValue("Error", typeof(Exception));
        }
        public override void GetObjectData(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            // Written through the Error property under the same key the deserializing constructor
            // reads.
            info.AddValue("Error", Error);
        }

        public Exception Error
        {
            get
            {
                return ex;
            }
        }
    }
}
