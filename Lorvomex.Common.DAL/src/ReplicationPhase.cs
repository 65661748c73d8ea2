namespace Lorvomex.Common.DAL
{

	/// <summary>
	/// Faza replikacji
	/// </summary>
	[System.Flags]
	public enum ReplicationPhase
    {

        /// <summary>
        /// Pre Veto
        /// </summary>
        Before = 0x01,


        /// <summary>
        /// Replikacja po operacji
        /// </summary>
        After = 0x02,


        /// <summary>
        /// Obu faz.
        /// </summary>
        Both = Before | After
    }
}
