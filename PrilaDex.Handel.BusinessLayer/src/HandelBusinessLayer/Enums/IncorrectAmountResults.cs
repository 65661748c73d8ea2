/*
 * Choices for handling an incorrect amount; Reduce is 0, the default.
 */
namespace PrilaDex.HandelBusinessLayer.Enums
{
    public enum IncorrectAmountResults
    {
        Reduce = 0,
        Leave = 1,
        Cancel = 2,
    }
}
