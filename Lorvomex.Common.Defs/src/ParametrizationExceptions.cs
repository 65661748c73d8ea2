using System;
using System.Runtime.Serialization;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Klasa reprezentująca wyjątki typu parametryzacji.
    /// </summary>
    [Serializable]
    public class ParametrizationException : EVRIVIKException
    {

        #region Constructors
        /// <summary>
        /// Konstruktor domyślny.
        /// </summary>
        protected ParametrizationException()
            : base()
        { }

        /// <summary>
        /// Konstruktor zwracający wyjątek z określonym opisem.
        /// </summary>
        /// <param name="msg">Opis wyjątku</param>
        internal ParametrizationException(string msg)
            : base(msg)
        { }

        /// <summary>
        /// Konstruktor deserializujący wyjątek.
        /// </summary>
        /// <param name="info">Dane serializacji</param>
        /// <param name="context">Kontekst serializacji</param>
        protected ParametrizationException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
        #endregion
        /// <summary>
        /// Only base state is serialized. A field added to this class must be written here and read
        /// back in the deserializing constructor, or it is lost on deserialization.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
        }

    }

    /// <summary>
    /// Wyjatek sygnalizujący próbę dostępu do parametru na obiekcie niesparametryzowalnym
    /// </summary>
    public class ParametrizationObjectHasNoAttributesException : ParametrizationException
    {
        /// <summary>
        /// Konstruktor wyjątku
        /// </summary>
        internal ParametrizationObjectHasNoAttributesException()
            : base(ParametrizationResources.EXC_OBJECT_IS_NOT_PARAMETRIZABLE)
        { }
        #region Constructor
        /// <summary>
        /// Konstruktor deserializujący wyjątek.
        /// </summary>
        /// <param name="info">Dane serializacji</param>
        /// <param name="context">Kontekst serializacji</param>
        protected ParametrizationObjectHasNoAttributesException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
        #endregion
        /// <summary>
        /// As in ParametrizationException, nothing beyond base state is written. The message
        /// constructor is internal, so only this assembly can create the exception with its fixed
        /// message.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
        }

    }
}
