using System;
using System.Reflection;

namespace Cyvetro.Kadry.X3
{
    /// <summary>
    /// The X3 core of the payroll application. KDBootstrapper asks it for the core version: the
    /// Cyvetro.Modules.X3Services plug-in is loaded under that version.
    /// </summary>
    public static class CyvetroX3Module
    {
        /// <summary>
        /// The version of this (core) assembly.
        /// </summary>
        public static Version GetCoreVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }
    }
}
