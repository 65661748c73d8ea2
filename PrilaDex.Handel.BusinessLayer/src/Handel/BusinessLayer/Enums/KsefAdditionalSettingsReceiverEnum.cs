/*
 * Whether to add a receiver without NIP (1) or with NIP (2); 0 adds none.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum KsefAdditionalSettingsReceiverEnum : short
    {
        None = 0,
        AddReceiverWitouthNip, 
        AddReceiverWithNip
    }
}
