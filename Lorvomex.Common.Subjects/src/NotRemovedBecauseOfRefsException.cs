/*
 * Defines two serializable exceptions used when removing objects: one is raised when other
 * applications' data still refer to the object, and the other is a warning that the object to
 * remove does not exist. The first one keeps the object's name and the referring applications.
 * When serialized it writes them under the keys "Name" and "Apps", and its serialization
 * constructor reads them back under the same keys.
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects
{
    /// <summary>
    /// Obiekt nie został usunięty, bo odwołują się do niego dane innych aplikacji (Apps).
    /// </summary>
    [Serializable]
    public class NotRemovedBecauseOfRefsException : EVRIVIKException
    {
        private string name;
        private string[] apps;

        protected NotRemovedBecauseOfRefsException() { }

        /// <summary>
        /// With no apps listed, apps becomes an empty array. An explicit null is stored as null.
        /// </summary>
        public NotRemovedBecauseOfRefsException(string message, string name, params string[] apps)
            : base(message)
        {
            this.name = name;
            this.apps = apps;
        }

        protected NotRemovedBecauseOfRefsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            name = info.GetString("Name");
            apps = (string[])info.GetValue("Apps", typeof(string[]));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // The base data is written first, so the base exception's fields are serialized along
            // with Name and Apps.
            base.GetObjectData(info, ctxt);
            info.AddValue("Name", name);
            info.AddValue("Apps", apps);
        }

        /// <summary>Nazwa obiektu, który nie został usunięty.</summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>Aplikacje, których dane odwołują się do obiektu.</summary>
        public string[] Apps
        {
            // Returns the stored array itself, so changes a caller makes to its elements show
            // through this exception.
            get { return apps; }
        }
    }

    /// <summary>
    /// Usuwany obiekt nie istnieje (ostrzeżenie).
    /// </summary>
    [Serializable]
    public class RemovingObjectNotFoundWarning : ObjectNotFoundWarning
    {
        protected RemovingObjectNotFoundWarning() { }

        /// <summary>
        /// The message and its format arguments are passed unchanged to ObjectNotFoundWarning.
        /// </summary>
        public RemovingObjectNotFoundWarning(string msg, params object[] p) : base(msg, p) { }

        protected RemovingObjectNotFoundWarning(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
