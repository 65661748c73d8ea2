/*
 * Document statuses with Polish member names; 0 is the default.
 */
namespace PrilaDex.HandelBusinessLayer.Enums
{
    public enum DocumentStatusEnum
    {
        W_przygotowaniu = 0,
        Zlecone = 1,
        Anulowane = 2
    }
}
