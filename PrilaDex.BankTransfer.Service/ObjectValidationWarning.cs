using System;

namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// A warning on a field of a bank document (the document may still be saved): the field's name and the message.
    /// </summary>
    [Serializable]
    public class ObjectValidationWarning : Lorvomex.Common.Defs.ObjectValidationWarning
    {
        public ObjectValidationWarning(string message, string propertyName)
            : base(message, propertyName)
        {
        }
    }
}
