/*
 * Chooses between an external and a local licence validator for each call. The external one is
 * used only when the configuration marks the initial licence as external and the licence being
 * checked matches the cloud licence data. In every other case the local validator is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Enums;
using PrilaDex.OnlineLicencing.Interfaces.Exceptions;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
	public class ProxyLicenceValidator : ILicenceValidator
	{
		private readonly IExternalLicenceConfiguration externalLicenceConfiguration;
		private ILicenceValidator localLicenceValidator;
		private ILicenceValidator externalLicenceValidator;
		private ILicencingManager localLicencingManager;
		private ILicencingManager externalLicencingManager;

		public ProxyLicenceValidator(ILicenceValidator localLicenceValidator, ILicenceValidator externalLicenceValidator, ILicencingManager localLicencingManager, ILicencingManager externalLicencingManager, IExternalLicenceConfiguration externalLicenceConfiguration)
		{
			this.localLicenceValidator = localLicenceValidator;
			this.externalLicenceValidator = externalLicenceValidator;
			this.externalLicenceConfiguration = externalLicenceConfiguration;
			this.localLicencingManager = localLicencingManager;
			this.externalLicencingManager = externalLicencingManager;
		}

		/// <summary>
		/// The cloud licence data is fetched again on every call, with nothing cached between
		/// calls.
		/// </summary>
		public IEnumerable<ValidationError> Validate(LicenceData licenceData)
		{
			if (externalLicenceConfiguration.IsInitialExternalLicence)
			{
				LicenceData externalLicenceData = externalLicencingManager.GetLicenceData(LicenceSource.Cloud);

				// Null propagation makes a missing licence, missing Licences or missing TargetId
				// compare as null. String.Equals(null, null) is true, so a null target on both
				// sides still routes to the external validator.
				if (String.Equals(externalLicenceData?.Licences?.TargetId, licenceData?.Licences?.TargetId))
				{
					return externalLicenceValidator.Validate(licenceData);
				}
			}
			
			return localLicenceValidator.Validate(licenceData);
		}

		public IEnumerable<ValidationError> Validate(Licence licence, IList<string> requiredFunctionalities)
		{
			if (externalLicenceConfiguration.IsInitialExternalLicence)
			{
				LicenceData externalLicenceData = externalLicencingManager.GetLicenceData(LicenceSource.Cloud);

				// The result is true only if some cloud licence item has the same number. A null
				// cloud result or null Licences yields null, which is not true, so the local
				// validator is used. With a null licence, an item whose LicenceNumber is null
				// matches.
				if (externalLicenceData?.Licences?.Items.Any(i => String.Equals(i.LicenceNumber, licence?.LicenceNumber)) == true)
				{
					return externalLicenceValidator.Validate(licence, requiredFunctionalities);
				}
			}

			return localLicenceValidator.Validate(licence, requiredFunctionalities);
		}
	}
}
