/*
 * The class answers the card index feature flags through explicit interface properties. Every one
 * of those getters throws NotSupportedException, so reading any flag fails instead of yielding
 * true or false.
 */
using System;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Handel.Interfaces.Providers;

namespace PrilaDex.Handel.ApplicationLayer.Providers
{
    public class HMFCardIndexFeaturesSwitch : ICardIndexFeaturesSwitch, IHMFCardIndexFeaturesSwitch
    {
        /// <summary>
        /// It is visible only through an ICardIndexFeaturesSwitch reference, and the same exception
        /// is thrown by all five getters.
        /// </summary>
        bool ICardIndexFeaturesSwitch.AdditionalFieldsAvailable { get { throw new NotSupportedException(); } }

        bool ICardIndexFeaturesSwitch.AllowNewFilterExcel { get { throw new NotSupportedException(); } }

        bool ICardIndexFeaturesSwitch.NewFormsCardIndexAvailable { get { throw new NotSupportedException(); } }

        bool ICardIndexFeaturesSwitch.UseAlternativeView { get { throw new NotSupportedException(); } }

        bool ICardIndexFeaturesSwitch.ViewLayoutManagementAvailable { get { throw new NotSupportedException(); } }
    }
}
