/*
 * Reports that the application was accessed in the wrong state, with a message naming the accepted
 * states and the current one. The constructors build that text once into msg, and the Message
 * override returns it instead of the empty base message. GetObjectData stores Message under the
 * key ApplicationState, and the serialization constructor reads it back into msg.
 */
using System;
using System.Text;

#region Lorvomex.Usings

using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using System.Runtime.Serialization;
using System.Security.Permissions;

#endregion

namespace Lorvomex.Common.Application
{
    [Serializable()]
    public class FApplicationWrongAccessOrderException : FApplicationGeneralException
    {
        string msg;
        private FApplicationWrongAccessOrderException() : base() { }
        public FApplicationWrongAccessOrderException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            msg = information.GetString("ApplicationState");
        }
        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);
            information.AddValue("ApplicationState", Message);
        }
        /// <summary>
        /// A single accepted state is wrapped in a one-element array, which takes the Length == 1
        /// branch below.
        /// </summary>
        internal FApplicationWrongAccessOrderException(ApplicationState currentState, ApplicationState validState) :
            this(currentState, new ApplicationState[] { validState })
        { }

        internal FApplicationWrongAccessOrderException(ApplicationState currentState, ApplicationState[] validStates) :
            base(string.Empty)
        {
            string tmpValidState = "";

            // With several states, Resource._OR_ goes only between names. For example, {A, B}
            // gives "A", then "A" + separator + "B". One state is used as is, and an empty array
            // leaves the text empty.
            if (validStates.Length > 1)
            {
                foreach (ApplicationState v in validStates)
                {
                    tmpValidState += (tmpValidState != "" ? Resource._OR_ : "") + v.ToString();
                }
            }
            else if (validStates.Length == 1)
            {
                tmpValidState = validStates[0].ToString();
            }

            // The joined accepted states fill the first format argument and currentState the
            // second.
            msg = EVRIVIKUtility.FormatString(Resource.WrongServiceAccessOrderException,
                tmpValidState,
                currentState);
        }

        public override string Message
        {
            get
            {
                return msg;
            }
        }
    }
}
