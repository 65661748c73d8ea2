/*
 * Fulfils the desktop-to-cloud notification contract with fixed answers: saving returns a new
 * empty DTO, sending returns at once, and CanSendEvent reports false. None of the methods call the
 * injected buffer service.
 */
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Events;

namespace PrilaDex.Common.Application.Services
{
    public class DesktopToCloudNotificationService : IDesktopToCloudNotificationService
    {
        private readonly ICloudGatewayEventBufferService cloudGatewayEventBufferService;

        public DesktopToCloudNotificationService(ICloudGatewayEventBufferService cloudGatewayEventBufferService)
        {
            this.cloudGatewayEventBufferService = cloudGatewayEventBufferService;
        }

        public CloudGatewayEventBufferDTO SaveEventInBuffer(DesktopToCloudNotificationArgs eventArgs)
        {
            return new CloudGatewayEventBufferDTO();
        }

        public void SendEventToCloudGateway(DesktopToCloudNotificationArgs eventArgs)
        {
            return;
        }

        public bool CanSendEvent(string dataName)
        {
            // Callers that check this before sending get false for every name.
            return false;
        }
    }
}
