/*
 * Two enums whose members carry Polish display labels in Description attributes; FormaPlatnosci
 * starts at 1, so its default value 0 matches no named member, unlike EnvironmentType's NONE = 0.
 */
using System.ComponentModel;

namespace Lorvomex.PL.Common.eArchive.DTO
{
	[Description("Status organizacji")]
	public enum EnvironmentType
	{
		[Description("Brak")] NONE = 0,
		[Description("Admin")] ADMIN = 1,
		[Description("Organizacja")] TENANT = 2,
		[Description("Firma")] COMPANY = 3
	}

  public enum FormaPlatnosci
  {
    [Description("gotówka")]
    GOTOWKA = 1,

    [Description("karta")]
    KARTA = 2,

    [Description("bon")]
    BON = 3,

    [Description("czek")]
    CZEK = 4,

    [Description("kredyt")]
    KREDYT = 5,

    [Description("przelew")]
    PRZELEW = 6,

    [Description("mobilna")]
    MOBILNA = 7
  }
}
