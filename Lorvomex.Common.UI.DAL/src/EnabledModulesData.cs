/*
 * Represents one grid row for a module: its code, display name and Enabled flag, which the
 * supplier fills and writes back. The row has no identifier of its own, because Id always returns
 * CIdentifier.Empty and ignores assignments, and HasData reports false for every state.
 */
using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.DAL
{
    public class EnabledModulesData : IControlData, IRegisteredModuleIdentity
    {
        private string code;
        private string name;
        private bool available;
        private bool enabled;

        #region IControlData Members

        public IIdentifier Id
        {
            get { return CIdentifier.Empty; }
            set { /*no set*/ }
        }

        #endregion

        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }


        /// <summary>
        /// Kept apart from Enabled; the control, the selector and the supplier neither read nor set
        /// it.
        /// </summary>
        [Obsolete("Proszę korzystać z propercji Enabled")]
        public bool Available
        {
            get { return available; }
            set { available = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        #region IControlData Members


        public string DataName
        {
            get { return "EnableModulesData"; }
        }

        public bool HasData(DataState state)
        {
            return false;
        }

        #endregion
    }
}
