/*
 * Registers the validators found in a given assembly.
 */
using System.Reflection;

namespace PrilaDex.Common.Interfaces.Validation;

public interface IFluentValidationRegistrationService
{
  void RegisterValidatorsFromAssembly(Assembly assembly);
}
