/*
 * CollectAndSendTelemetry throws NotSupportedException, so calling it neither collects nor sends
 * any data.
 */
using System;
using PrilaDex.Handel.Interfaces.Services;

namespace PrilaDex.Handel.ApplicationLayer.Services
{
    public class HMFTelemetryService : IHMFTelemetryService
    {
        void IHMFTelemetryService.CollectAndSendTelemetry()
        {
            throw new NotSupportedException();
        }
    }
}
