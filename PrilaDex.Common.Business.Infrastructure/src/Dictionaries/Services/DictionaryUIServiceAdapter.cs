/*
 * Lets code written against the Metadata API open the element dictionary dialog by handing each
 * call to an injected Cyvetro service.
 */
using System.Collections.Generic;

namespace PrilaDex.Common.Business.Infrastructure.Dictionaries.Services
{
	/// <summary>
	/// Exposes the Cyvetro dictionary dialog through the Metadata API interface, passing every
	/// argument through unchanged.
	/// </summary>
	public class DictionaryUIServiceAdapter : PrilaDex.Common.Metadata.API.Services.IDictionaryUIService
	{
		private readonly PrilaDex.Cyvetro.Dictionaries.Interfaces.Services.IDictionaryUIService dictionaryUIService;

		public DictionaryUIServiceAdapter(PrilaDex.Cyvetro.Dictionaries.Interfaces.Services.IDictionaryUIService dictionaryUIService)
		{
			this.dictionaryUIService = dictionaryUIService;
		}

		/// <summary>
		/// The return value and the out selectedElement come straight from the wrapped service; the
		/// defaults (no column settings, unique-symbol shortcuts on) apply only when the caller
		/// omits them and are then forwarded as values.
		/// </summary>
		public bool? ShowElementDictDialog(int idDict, out string selectedElement, Dictionary<string, Dictionary<string, string>> dictionaryColumnsSettings = null, bool shortcutWithUniqueSymbols = true)
		{
			return this.dictionaryUIService.ShowElementDictDialog(idDict, out selectedElement, dictionaryColumnsSettings,
				shortcutWithUniqueSymbols);
		}
	}
}
