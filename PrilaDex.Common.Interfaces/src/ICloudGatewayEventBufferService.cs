/*
 * Async contract for buffering cloud gateway events and sending them to the gateway. It also
 * offers a synchronous check, per data name, of whether an event may be sent.
 */
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Events;
using System.Threading.Tasks;

namespace PrilaDex.Common.Interfaces
{
	public interface ICloudGatewayEventBufferService
	{
		Task<CloudGatewayEventBufferDTO> SaveEventInBufferAsync(CloudGatewayEventArgs eventArgs);

		Task SendEventToCloudGatewayAsync(CloudGatewayEventArgs eventArgs);
		
		bool CanSendEvent(string dataName);
	}
}
