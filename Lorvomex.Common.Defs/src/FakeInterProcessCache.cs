namespace Lorvomex.Common.Defs
{
	/// <summary>
	/// Atrapa cache międzyprocesowego.
	/// Nie wykonuje żadnych operacji na cache.
	/// </summary>
	public class FakeInterProcessCache : IInterProcessCache
    {
        public byte[] Get(string key)
        {
            // Always a miss, so ActionsCountLimitScope reads every count as zero and never waits.
            return null;
        }

        public void Set(string key, byte[] value)
        {
        }
    }
}
