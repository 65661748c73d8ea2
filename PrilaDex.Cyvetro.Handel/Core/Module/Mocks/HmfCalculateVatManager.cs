/*
 * Implements ICalculateVat with a class that declares no members of its own.
 */
using PrilaDex.Handel.ApplicationLayer.Interfaces;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Mocks
{
    public class HmfCalculateVatManager : ICalculateVat
    {
    }
}
