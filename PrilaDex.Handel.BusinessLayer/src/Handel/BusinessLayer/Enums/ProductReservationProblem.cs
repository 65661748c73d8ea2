/*
 * Outcome codes for a reservation change: 0 means nothing to change, and every problem is
 * negative, with inventory cases at -1 to -4, delivery cases at -5 to -7, then -1000 and -2000.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum ProductReservationProblem
    {
        NoReservationChangeNeeded = 0,

        NoInventorySelected = -1,
        NoArticleInInventory = -2,
        InsusfficientInventoryState = -3,
        UnknownReservationType = -4,

        NoDeliverySelected = -5,
        NoArticleInDelivery = -6,
        InsusfficientDeliveryState = -7,

        InternalError = -1000,

        InvalidOperationContext = -2000
    }
}
