/*
 * Implements IDoubleProductInfoWithGui with a class body that declares no members.
 */
using PrilaDex.Handel.ApplicationLayer.Interfaces;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public class DoubleProductInfoWithGui : IDoubleProductInfoWithGui
    {
    }
}
