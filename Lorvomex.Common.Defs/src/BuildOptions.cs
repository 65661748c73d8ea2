namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Build-time options of the platform.
    /// </summary>
    public static class BuildOptions
    {
        /// <summary>
        /// The build is for the Cyvetro market (compatibility mode): application state checks of
        /// FApplication are off and the DAL plugin keeps Cyvetro's database conventions. This build
        /// is the Lorvomex one.
        /// </summary>
        public const bool CYVETRO_MARKET_COMPATIBLE = false;
    }
}
