/*
 * Looks up a buffered cloud gateway event by id, or stores an event and returns the stored DTO.
 */
using PrilaDex.Common.Interfaces.Entities;

namespace PrilaDex.Common.Interfaces
{
	public interface ICloudGatewayEventBufferRepository
	{
		CloudGatewayEventBufferDTO GetEventById(int id);

		CloudGatewayEventBufferDTO SaveEventToBuffer(CloudGatewayEventBufferDTO cloudGatewayEventBufferDTO);
	}
}
