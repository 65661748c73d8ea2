/*
 * Three garbage-collection settings, numbered 0 to 2 in declaration order.
 */
namespace PrilaDex.App.Interfaces.Enums
{
    public enum GCCollectSettings
    {
        Default,
        OffCollect,
        FullCollect
    }
}
