/*
 * Holds two lists of amount-and-reason rows. Both lists start empty, so callers can add to them
 * without a null check unless a setter assigns null.
 */
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
	public class RozliczenieV3
	{
		public List<OdliczenieV3> Odliczenia { get; set; } = new List<OdliczenieV3>();

		public List<ObciazenieV3> Obciazenia { get; set; } = new List<ObciazenieV3>();


		public class ObciazenieV3
		{
			public decimal KwotaObciazenia { get; set; }

			public string PowodObciazenia { get; set; }
		}

		public class OdliczenieV3
		{
			public decimal KwotaOdliczenia { get; set; }

			public string PowodOdliczenia { get; set; }
		}
	}
}
