using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.Criteria
{
    /// <summary>
    /// Błąd kryteriów (rejestracja obiektów, definicja i sprawdzanie kryteriów).
    /// Komunikat może zawierać argumenty w postaci {0}.
    /// </summary>
    [Serializable]
    public class CriteriaException : EVRIVIKException
    {
        protected CriteriaException()
        {
        }

        public CriteriaException(string msg)
            : base(msg)
        { }

        public CriteriaException(string msg, params object[] p)
            : base(msg, p)
        { }

        public CriteriaException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// Odczyt danych bieżącego <see cref="ObjectWriteScope"/> poza jego zakresem.
    /// </summary>
    [Serializable]
    public class NotInObjectWriteScopeException : ConflictsException
    {
        public NotInObjectWriteScopeException()
            : base("Brak aktualnego ObjectWriteScope")
        { }

        public NotInObjectWriteScopeException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// Zapis obiektu odrzucony przez kryterium (akcja Reject).
    /// </summary>
    [Serializable]
    public class ObjectSaveRejectedException : ConflictsException
    {
        public ObjectSaveRejectedException()
            : base(FCriteriaResource.ObjectSaveRejected, ObjectWriteScope.InScope ? ObjectWriteScope.CurrentObjectPath : string.Empty)
        { }

        public ObjectSaveRejectedException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        { }
    }

    /// <summary>
    /// Zapis obiektu pominięty przez kryterium (akcja NoChange).
    /// </summary>
    [Serializable]
    public class ObjectSaveIgnoredWarning : EVRIVIKWarning
    {
        public ObjectSaveIgnoredWarning()
            : base(FCriteriaResource.ObjectSaveIgnored)
        { }

        protected ObjectSaveIgnoredWarning(SerializationInfo information, StreamingContext context)
            : base(information, context)
        { }
    }
}
