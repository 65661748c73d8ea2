/*
 * Defines the exceptions raised by XML import/export, all derived from XmlExImException, which in
 * turn derives from EVRIVIKException. Each subclass holds a fixed message template with one '{0}'
 * slot and passes it to the base constructor with its arguments, so callers in this assembly
 * supply only the variable part. Every class is [Serializable] and has a public
 * (SerializationInfo, StreamingContext) constructor. The one subclass with extra serialized state
 * writes that state in GetObjectData and reads it back in that constructor under the same key.
 */
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    [System.Serializable]
    public class XmlExImException : EVRIVIKException
    {
        protected XmlExImException()
        {
        }
        /// <summary>
        /// Internal, so only this assembly can raise the base type; msg and p go to
        /// EVRIVIKException unchanged.
        /// </summary>
        internal XmlExImException(string msg, params object[] p)
            : base(msg, p)
        { }

        public XmlExImException(SerializationInfo information,
            StreamingContext context)
            : base(information, context)
        { }
    }

    [System.Serializable]
    public class XmlExImFormatException : XmlExImException
    {
        protected XmlExImFormatException()
        {
        }
        /// <summary>
        /// EVRIVIKUtility.FormatString first combines the caller's msg and p, and that single
        /// result fills the '{0}' slot of the fixed 'bad XML data format' template, so any
        /// placeholders in msg are resolved before the outer template is applied.
        /// </summary>
        internal XmlExImFormatException(string msg, params object[] p)
            : base("Zły format danych Xml: '{0}'", EVRIVIKUtility.FormatString(msg, p))
        { }

        public XmlExImFormatException(SerializationInfo information,
            StreamingContext context)
            : base(information, context)
        { }
    }

    [System.Serializable]
    public class XmlExImCannotResolveTypeException : XmlExImException
    {
        private string typeName;

        protected XmlExImCannotResolveTypeException()
        {
        }

        internal XmlExImCannotResolveTypeException(string typeName)
            : base("Nie można odnaleźć typu danych '{0}'", typeName)
        {
            this.typeName = typeName;
        }

        public XmlExImCannotResolveTypeException(SerializationInfo information,
            StreamingContext context)
            : base(information, context)
        {
            // Reads the key that GetObjectData below writes; the two key strings must stay
            // identical, or GetString throws during deserialization.
            typeName = information.GetString("typeName");
        }

        public override void GetObjectData(
            SerializationInfo information, 
            StreamingContext context)
        {
            // The base data is written first so the inherited fields round-trip together with
            // typeName.
            base.GetObjectData(information, context);
            information.AddValue("typeName", typeName);
        }

        public string TypeName { get { return typeName; } }
    }

    [System.Serializable]
    public class XmlExImReplicationInProgressException : XmlExImException
    {
        /// <summary>
        /// Takes no arguments because the message is fixed, and this type has no parameterless
        /// constructor for subclasses to chain to.
        /// </summary>
        internal XmlExImReplicationInProgressException() 
            : base("Nie można wykonać operacji importu/eksportu. Proces replikacji jest aktywny w bieżącej sesji") { }

        public XmlExImReplicationInProgressException(SerializationInfo information,
            StreamingContext context)
            : base(information, context)
        { }
    }

    [System.Serializable]
    public class XmlExImObjectNotExportableException : XmlExImException 
    {
        private object obj;
        protected XmlExImObjectNotExportableException()
        {
        }

        /// <summary>
        /// A null obj is accepted: the message then shows XmlTransportHelper.NULL where a type name
        /// would go, and ExportedObject returns null.
        /// </summary>
        internal XmlExImObjectNotExportableException(object obj)
            : base("Podany obiekt nie może być eksportowany: '{0}'", 
                obj != null ? obj.GetType().FullName : XmlTransportHelper.NULL)
        {
            this.obj = obj;
        }

        public XmlExImObjectNotExportableException(SerializationInfo information,
            StreamingContext context)
            : base(information, context)
        { }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
        }

        public object ExportedObject { get { return obj; } }
    }

    [System.Serializable]
    public class XmlExImObjectNotImportableException : XmlExImException
    {
        private object obj;

        /// <summary>
        /// Private rather than protected, unlike the sibling classes, so a derived class cannot
        /// chain to this parameterless constructor.
        /// </summary>
        private XmlExImObjectNotImportableException()
        {
        }

        internal XmlExImObjectNotImportableException(object obj)
            : base("Podany obiekt nie może być importowany: '{0}'", 
                obj != null ? obj.GetType().FullName : XmlTransportHelper.NULL)
        {
            this.obj = obj;
        }

        public XmlExImObjectNotImportableException(SerializationInfo information,
            StreamingContext context)
            : base(information, context)
        { }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
        }

        public object ImportedObject { get { return obj; } }
    }

    [System.Serializable]
    public class XmlEximNoOpenedSessionFoundException : XmlExImException
    {
        /// <summary>
        /// The message comes from a resource entry rather than a literal, and no format arguments
        /// are passed.
        /// </summary>
        internal XmlEximNoOpenedSessionFoundException()
            : base(ReplicationScopeResource.EX_NO_OPENED_SESSION_FOUND)
        {
        }

        public XmlEximNoOpenedSessionFoundException(SerializationInfo information,
            StreamingContext context)
            : base(information, context)
        { }
    }
}
