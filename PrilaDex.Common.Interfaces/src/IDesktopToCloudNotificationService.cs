/*
 * Desktop-to-cloud notifications, synchronously: buffer an event and get the stored DTO, send an
 * event to the gateway, or check per data name whether sending is allowed.
 */
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Events;

namespace PrilaDex.Common.Interfaces
{
	public interface IDesktopToCloudNotificationService
	{ 
		CloudGatewayEventBufferDTO SaveEventInBuffer(DesktopToCloudNotificationArgs eventArgs);

		void SendEventToCloudGateway(DesktopToCloudNotificationArgs eventArgs);
		
		bool CanSendEvent(string dataName);
	}
}
