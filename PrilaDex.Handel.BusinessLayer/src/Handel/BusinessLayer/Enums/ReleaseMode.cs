/*
 * Release modes stored as short, running from Auto at 0 to Manual at 2.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum ReleaseMode : short
    {
        Auto = 0,
        SemiAuto = 1,
        Manual = 2,
    }
}
