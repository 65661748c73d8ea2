/*
 * Fiscalization state stored as short; value 2 is unused, and AutoFIS is 3.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums {
    public enum FiscalizationStateEnum : short {
        Undefined = 0,
        FIS = 1,
        AutoFIS = 3
    }
}
