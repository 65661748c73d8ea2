using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Handel.Interfaces.Providers;

namespace PrilaDex.Handel.ApplicationLayer.Providers
{
    public class HMFCardIndexFeaturesSwitch : ICardIndexFeaturesSwitch, IHMFCardIndexFeaturesSwitch
    {
    }
}
