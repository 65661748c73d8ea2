/*
 * Accepts every licence to register without checking it, returning null instead of a list of
 * errors.
 */
using System.Collections.Generic;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
	public class LicenceToRegisterValidator : ILicenceToRegisterValidator
	{
		public IEnumerable<ValidationError> Validate(LicenceToRegister licenceToRegister)
		{
			return null;
		}
	}
}
