/*
 * Validation exception that names the failing parameter and its value in its message and carries
 * the CallerInfo of the call being validated. It writes that CallerInfo into serialization data
 * and reads it back.
 */
using System;
using Lorvomex.Common.Defs.Tracing;

namespace Lorvomex.Common.Defs
{
    [Serializable]
    public class EVRIVIKParametersValidationFailedException : EVRIVIKValidationException
    {
        /// <summary>
        /// Stays null when the message-only constructor is used.
        /// </summary>
        CallerInfo ci;

        internal EVRIVIKParametersValidationFailedException(string message)
            :
            base(message)
        {
        }

        /// <summary>
        /// The message comes from the resource format filled with the parameter name and the passed
        /// value, with "&lt;null&gt;" written when the value is null.
        /// </summary>
        internal EVRIVIKParametersValidationFailedException(IParamValidator pv, CallerInfo ci)
            :
            base(EVRIVIKUtility.FormatString(FConfigResources.EX_VALIDATION_FAILED,
                    pv.ParamName,
                    pv.PassedValue == null ? "<null>" : pv.PassedValue
                    )
                )
        {
            this.ci = ci;
        }

        protected EVRIVIKParametersValidationFailedException(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // The key must match the one written in GetObjectData, or reading the data back fails.
            ci = (CallerInfo)info.GetValue("CallerInfo", typeof(CallerInfo));
        }

        public override void GetObjectData(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("CallerInfo", ci);
        }

        /// <summary>
        /// Exposes the caller context given to the constructor, or null if none was given.
        /// </summary>
        internal CallerInfo ValidationContext
        {
            get
            {
                return ci;
            }
        }
    }
}
