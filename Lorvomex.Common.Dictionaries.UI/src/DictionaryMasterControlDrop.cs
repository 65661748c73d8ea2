namespace Lorvomex.Common.Dictionaries.UI
{
	/// <summary>
	/// Summary description for DictionaryMasterControlDrop.
	/// </summary>
	public class DictionaryMasterControlDrop : DictionaryMasterControl
	{
		/// <summary>
		/// Neither on load nor on enter are entries read, so the owner must trigger loading after
		/// choosing a dictionary.
		/// </summary>
		public DictionaryMasterControlDrop()
		{
			// Do not Read all on load - it takes too much time
			LoadOnEnter = ReadOnLoad = false;
		}
	}
}
