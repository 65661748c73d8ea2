/*
 * Carries one boolean flag, MoveLicences, held as a private auto-property.
 */
namespace Lorvomex.Common.UI.DAL.Interfaces
{
    public class DivideCompanyParams
    {
        private bool MoveLicences { get; set; }
    }
}
