/*
 * The same thirteen codes as Gtu without labels. GTU_01 is 0 and GTU_13 is 12.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum GtuCodeEnum
    {
        GTU_01,
        GTU_02,
        GTU_03,
        GTU_04,
        GTU_05,
        GTU_06,
        GTU_07,
        GTU_08,
        GTU_09,
        GTU_10,
        GTU_11,
        GTU_12,
        GTU_13
    }
}
