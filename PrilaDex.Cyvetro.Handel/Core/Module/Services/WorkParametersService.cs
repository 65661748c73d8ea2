/*
 * Implements IWorkParametersService explicitly. Asking for any parameter value throws
 * NotSupportedException.
 */
using System;
using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public class WorkParametersService : IWorkParametersService
    {
        object IWorkParametersService.GetWorkParameterValue(string parameterId)
        {
            throw new NotSupportedException();
        }
    }
}
