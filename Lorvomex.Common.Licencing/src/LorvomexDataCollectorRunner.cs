#region Using directives

using System;
using Lorvomex.Common.Defs;

#endregion

namespace Lorvomex.Common.Licencing
{
    /// <summary>
    /// Lorvomex Data Collector prethandler.
    /// </summary>
    public class LorvomexDataCollectorRunner
    {
        /// <summary>
        /// Lorvomex Data Collector prethandler event.
        /// </summary>
        public event EventHandler<CancelDALTEDOREventArgs> RunningLorvomexDataCollector;

        /// <summary>
        /// Returns true if Lorvomex DC can be run and false otherwise.
        /// </summary>
        /// <returns></returns>
        public bool CanRunLorvomexDataCollector()
        {
            // With no subscribers nobody can veto, so the collector is allowed to run.
            if (RunningLorvomexDataCollector == null)
                return true;
            // A single args object is passed to every subscriber in turn, so a handler later in
            // the invocation list can overwrite the Cancel value set by an earlier one; the last
            // value written decides.
            CancelDALTEDOREventArgs args = new CancelDALTEDOREventArgs();
            // An exception thrown by any handler propagates out of this call, and the remaining
            // handlers are not run.
            RunningLorvomexDataCollector(this, args);
            return !args.Cancel;
        }

        /// <summary>
        /// <see cref="Instance"/>
        /// </summary>
        static public LorvomexDataCollectorRunner Instance
        {
            // The instance is looked up through FContainer on every access rather than cached
            // here.
            get { return FContainer.GetComponent<LorvomexDataCollectorRunner>(); }
        }

    }

    /// <summary>
    /// CancelDALTEDOR EventArgs.
    /// </summary>
    [Serializable]   
    public class CancelDALTEDOREventArgs : EVRIVIKCancelEventArgs
    { }
}
