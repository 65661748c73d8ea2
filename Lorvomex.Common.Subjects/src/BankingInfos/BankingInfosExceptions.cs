/*
 * Exceptions of the banking-info code, all serializable. The two validation types carry the name
 * of the field whose value failed, for example "AccountNo" from ValidateAccountIsNRB or
 * "SWIFT_BIC" from ValidateSwiftBicCode. BankingInfosNotFoundException carries the identifier that
 * was not found. Each extra value is written by GetObjectData and read back by the serialization
 * constructor under the same key, so the two keys must stay equal.
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.BankingInfos
{
    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu informacji bankowych (BankingInfosException).
    /// </summary>
    [Serializable]
    public class BankingInfosException : EVRIVIKException
    {
        protected BankingInfosException() { }

        /// <summary>
        /// The message and the extra arguments p are passed to the base exception unchanged.
        /// </summary>
        public BankingInfosException(string message, params object[] p)
            : base(message, p)
        {
        }

        protected BankingInfosException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu informacji bankowych (BankAccountValidationException).
    /// </summary>
    [Serializable]
    public class BankAccountValidationException : BankingInfosException
    {
        /// <summary>
        /// Name of the field whose value failed validation, exposed as FieldName.
        /// </summary>
        private string fieldName;

        protected BankAccountValidationException() { }

        /// <summary>
        /// Calls the base with the message only, so no extra arguments are passed on.
        /// </summary>
        public BankAccountValidationException(string message, string fieldName)
            : base(message)
        {
            this.fieldName = fieldName;
        }

        protected BankAccountValidationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key must match the one written in GetObjectData; a different key makes
            // deserialization fail for this value.
            fieldName = (string)info.GetValue("FieldName", typeof(string));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // The base data is written first, so the serialized form holds both the base state and
            // FieldName.
            base.GetObjectData(info, ctxt);
            info.AddValue("FieldName", fieldName);
        }

        public string FieldName
        {
            get { return fieldName; }
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu informacji bankowych (BankAccountValidationWarning).
    /// </summary>
    [Serializable]
    public class BankAccountValidationWarning : EVRIVIKWarning
    {
        /// <summary>
        /// Same field as in BankAccountValidationException, but on a warning type, so a check can
        /// report an invalid field without raising an error.
        /// </summary>
        private string fieldName;

        protected BankAccountValidationWarning() { }

        public BankAccountValidationWarning(string message, string fieldName)
            : base(message)
        {
            this.fieldName = fieldName;
        }

        protected BankAccountValidationWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads the key that GetObjectData writes below.
            fieldName = (string)info.GetValue("FieldName", typeof(string));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("FieldName", fieldName);
        }

        public string FieldName
        {
            get { return fieldName; }
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu informacji bankowych (BankingInfosNotFoundException).
    /// </summary>
    [Serializable]
    public class BankingInfosNotFoundException : ObjectNotFoundException
    {
        /// <summary>
        /// Identifier of the banking info that was not found; the message itself always comes from
        /// the resource string.
        /// </summary>
        private IIdentifier bankingInfoId;

        protected BankingInfosNotFoundException() { }

        public BankingInfosNotFoundException(IIdentifier bankingInfoId)
            : base(FBankingInfosResource.EX_BANKINGINFO_NOT_FOUND)
        {
            this.bankingInfoId = bankingInfoId;
        }

        protected BankingInfosNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The stored value is cast back to IIdentifier, so whatever GetObjectData wrote under
            // "BankingInfoId" must be an IIdentifier or null.
            bankingInfoId = (IIdentifier)info.GetValue("BankingInfoId", typeof(IIdentifier));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            // Writes the key that the serialization constructor reads.
            info.AddValue("BankingInfoId", bankingInfoId);
        }

        public IIdentifier BankingInfoId
        {
            get { return bankingInfoId; }
        }
    }
}
