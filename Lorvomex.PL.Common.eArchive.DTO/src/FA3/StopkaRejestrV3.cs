/*
 * Data row in which PelnaNazwa stays null until it is set, despite its non-nullable type.
 */
namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
	public class StopkaRejestrV3
	{
		public string PelnaNazwa { get; set; } = null!;

		public string? KRS { get; set; }

		public string? REGON { get; set; }

		public string? BDO { get; set; }
	}
}
