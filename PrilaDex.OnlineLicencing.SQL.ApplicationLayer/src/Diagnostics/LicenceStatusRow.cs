/*
 * Serializable table row holding one licence's number, kind, source, availability, use status,
 * info text and optional expiry date, with no logic of its own.
 */
using System;

namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Diagnostics
{
	/// <summary>
	/// Wiersz tabeli
	/// </summary>
	[Serializable]
	public class LicenceStatusRow
	{
		public string LicenceNumber { get; set; }

		public string LicenceKind { get; set; }

		public string LicenceSource { get; set; }

		public bool LicenceAvailable { get; set; }

		/// <summary>
		/// Statu uszywania licencji
		/// </summary>
		public string LicenceUseStatus { get; set; }

		public string LicenceUseInfo { get; set; }

		public DateTime? LicenceExpirationDate { get; set; }
	}
}
