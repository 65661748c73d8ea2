namespace Lorvomex.Common.Dictionaries.UI
{
	/// <summary>
	/// Summary description for SelectDictionaryMasterControl.
	/// </summary>
	public class SelectDictionaryMasterControl : DictionaryMasterControl
	{
		/// <summary>
		/// Adds nothing to the base master control; the type only gives the picking screens their
		/// own name.
		/// </summary>
		public SelectDictionaryMasterControl()
		{
		}
	}//class end
}//namespace end
