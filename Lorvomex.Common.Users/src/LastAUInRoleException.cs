/*
 * Signals an attempt to remove the last administration user from a role, and carries the event id
 * "Permissions.RemoveLastAdministrationRole" unless a caller sets another.
 */
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using System;
using System.Runtime.Serialization;
using System.Transactions;

namespace Lorvomex.Common.Users
{
    [Serializable]
    public class LastAUInRoleException : FPermGeneralException
    {
        private string eventId = "Permissions.RemoveLastAdministrationRole";

        /// <summary>
        /// Internal, so only code in this assembly can raise it; the message comes from the
        /// LAST_AU_IN_ROLE resource.
        /// </summary>
        internal LastAUInRoleException()
            : base(Resource.LAST_AU_IN_ROLE)
        {
        }

        protected LastAUInRoleException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Adds nothing of its own, so eventId is not written into the serialized data.
            base.GetObjectData(info, ctxt);
        }

        public override string EventId
        {
            get { return eventId; }
            set { eventId = value; }
        }
    }
}
