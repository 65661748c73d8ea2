using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Enthält Informationen zu einem abbrechbaren Ereignis, das unmittelbar vor dem Einspielen einer neuen Common-Version signalisiert, dass nun ein Einspielen ansteht.
    /// </summary>
    public class StartingUpgradeEventArgs : EVRIVIKCancelEventArgs
    {
        /// <summary>
        /// Either version may be null as passed in, for example when no version was installed
        /// before.
        /// </summary>
        private Version oldCommonVersion;
        private Version newCommonVersion;

        /// <summary>
        /// Internal constructor: only this assembly raises the event, and handlers read the
        /// versions but cannot replace them.
        /// </summary>
        internal StartingUpgradeEventArgs(Version oldCommonVersion, Version newCommonVersion)
        {
            this.oldCommonVersion = oldCommonVersion;
            // Stored as given; the versions are only exposed through read-only properties.
            this.newCommonVersion = newCommonVersion;
        }

        /// <summary>
        /// Ruft die vorher eingespielte Version (von <see cref="System.Version"/>) ab.
        /// </summary>
        public System.Version OldCommonVersion
        {
            get { return oldCommonVersion; }
        }

        /// <summary>
        /// Ruft die neue, einzuspielende Version (von <see cref="System.Version"/>) ab.
        /// </summary>
        public System.Version NewCommonVersion
        {
            get { return newCommonVersion; }
        }
    }
}
