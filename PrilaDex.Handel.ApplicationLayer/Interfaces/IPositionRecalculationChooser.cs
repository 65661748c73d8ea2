/*
 * Declares a generic, memberless interface; T has no constraint and appears nowhere else.
 */
namespace PrilaDex.Handel.ApplicationLayer.Interfaces
{
    public interface IPositionRecalculationChooser<T>
    {
    }
}
