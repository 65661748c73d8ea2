/*
 * Address owner kinds stored as short: Contractor at 0, then Employee at 106 and Agency at 107.
 */
namespace PrilaDex.HandelBusinessLayer.Enums
{
    public enum AddressSubjectType : short
    {
        Contractor = 0,
        Employee = 106,
        Agency = 107
    }
}
