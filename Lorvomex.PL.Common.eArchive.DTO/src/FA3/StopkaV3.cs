/*
 * Informacje starts as an empty list, but Rejestry stays null until it is assigned.
 */
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
	public class StopkaV3
	{

		public List<string> Informacje { get; set; } = new List<string>();

		public List<StopkaRejestrV3> Rejestry { get; set; } = null!;
	}
}
