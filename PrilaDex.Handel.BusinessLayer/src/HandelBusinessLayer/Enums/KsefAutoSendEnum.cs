/*
 * KSeF sending modes, where Default at 0 is distinct from the explicit modes 1 to 4.
 */
namespace PrilaDex.HandelBusinessLayer.Enums
{
    public enum KsefAutoSendEnum
    {
        Default = 0,
        ManualSend = 1,
        AutoSendToKSeF = 2,
        AutoSendToCloudOnly = 3,
        BlockSending = 4
    }
}
