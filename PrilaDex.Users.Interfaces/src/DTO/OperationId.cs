/*
 * Wraps an operation identifier that may be an int, a Guid or free text, kept boxed in one object
 * field; Parse chooses the form from the text.
 */
using System;

namespace PrilaDex.Users.Interfaces.DTO
{
    public class OperationId
    {
        object id;

        public OperationId(string id)
        {
            this.id = id;
        }

        public OperationId(int id)
        {
            this.id = id;
        }

        public OperationId(Guid id)
        {
            this.id = id;
        }

        public object Id
        {
            get { return id; }
        }

        /// <summary>
        /// Tries int first, then Guid, then keeps the raw text: "42" becomes int 42, "007" becomes
        /// int 7, a Guid string becomes a Guid, and anything else, null included, stays a string.
        /// </summary>
        public static OperationId Parse(string str)
        {
            int iId;

            if (int.TryParse(str, out iId))
                return new OperationId(iId);

            Guid guidId;

            if (Guid.TryParse(str, out guidId))
                return new OperationId(guidId);

            return new OperationId(str);
        }
    }
}
