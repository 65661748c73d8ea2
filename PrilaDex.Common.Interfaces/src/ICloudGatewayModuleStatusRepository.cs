/*
 * Returns the module status records that are active for one cloud gateway data type.
 */
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Enums;
using System.Collections.Generic;

namespace PrilaDex.Common.Interfaces
{
	public interface ICloudGatewayModuleStatusRepository
	{
		List<CloudGatewayModuleStatusDTO> GetActiveDataType(CloudGatewayDataType dataType);
	}
}
