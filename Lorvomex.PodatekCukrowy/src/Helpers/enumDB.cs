namespace Lorvomex.PodatekCukrowy.Helpers
{
    /// <summary>
    /// Values are explicit and not contiguous, so a new member needs its own number rather than
    /// relying on position.
    /// </summary>
    public enum enumSqlObjects
    {
        /// <summary>
        /// Tabele i strukruta DB (inicjujaca baze danych)
        /// </summary>
        Tables,

        /// <summary>
        /// Obiekty typu Procedures
        /// </summary>
        Procedures = 2,

        /// <summary>
        /// Miscellaneous files
        /// </summary>
        Scripts = 4,

        /// <summary>
        /// Obiekty typu Views
        /// </summary>
        Views = 5,

        /// <summary>
        /// Obiekty typu Triggers
        /// </summary>
        Triggers = 6
    }

    /// <summary>
    /// Ordered versions of this add-on's own database objects; the numeric value orders upgrade
    /// steps and must only grow.
    /// </summary>
    public enum enumDBVersion
    {
        V000 = 0,
        V001 = 1,
        V002 = 2,
        V003 = 3,
        V004 = 4,
        V005 = 5,
        V006 = 6,
        V007 = 7,
        V008 = 8,
        V009 = 9,
        V010 = 10

    }
}
