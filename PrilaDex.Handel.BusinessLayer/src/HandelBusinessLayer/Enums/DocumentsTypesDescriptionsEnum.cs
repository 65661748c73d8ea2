/*
 * Gives document type shortcuts fixed short codes in the 5400s.
 */
namespace PrilaDex.HandelBusinessLayer.Enums
{
    public enum DocumentsTypesDescriptionsEnum : short
    {
        ZMO = 5418,
        FVS = 5400,
        FKS = 5401,
        WZM = 5404,
        PZM = 5406
    }
}
