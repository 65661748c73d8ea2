/*
 * Verifies a licence XML document's digital signature and deserializes it into LicenceData only if
 * verification succeeds. The default signature provider is always tried first. The extra providers
 * are added only when the power-toys check passes and the "UseDeveloperLicence" setting is true.
 * Any verification or parsing failure is reported as an InvalidLicenceSignException.
 */
using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Exceptions;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
	public class LicenceDecoder : ILicenceDecoder
	{
		private ISignatureFormattersProvider[] additionalSignatureFormattersProviders;
		private IConfigurationService configurationService;
		private IPowerToysValidator powerToysValidator;
		private ISignatureFormattersProvider signatureFormattersProvider;
		/// <summary>
		/// Created once per decoder and reused by every Decode call.
		/// </summary>
		private XmlSerializer xmlSerializer = new XmlSerializer(typeof(LicenceData));

		public LicenceDecoder(ISignatureFormattersProvider signatureFormattersProvider, IEnumerable<ISignatureFormattersProvider> additionalSignatureFormattersProviders, IPowerToysValidator powerToysValidator, IConfigurationService configurationService)
		{
			this.signatureFormattersProvider = signatureFormattersProvider;
			// A null sequence becomes an empty array, so the later AddRange has something to add.
			this.additionalSignatureFormattersProviders = additionalSignatureFormattersProviders != null ? additionalSignatureFormattersProviders.ToArray() : new ISignatureFormattersProvider[0];
			this.powerToysValidator = powerToysValidator;
			this.configurationService = configurationService;
		}

		public LicenceData Decode(string licenceXml)
		{
			LicenceData licenceData = null;
			try
			{
				XDocument licenceXDoc = XDocument.Parse(licenceXml);

				XElement licencesElement = licenceXDoc.Root.Element("Licences");

				XElement signatureElement = licenceXDoc.Root.Element("Signature");

				bool signVerified = false;

				List<ISignatureFormattersProvider> signatureFormattersProviders = new List<ISignatureFormattersProvider>
				{
					signatureFormattersProvider
				};

				// Any exception from the validator or the configuration lookup is swallowed,
				// leaving only the default provider in the list.
				try
				{
					if (powerToysValidator.IsValid() && configurationService.GetConfigurationValue<bool?>("UseDeveloperLicence") == true)
					{
						signatureFormattersProviders.AddRange(additionalSignatureFormattersProviders);
					}
				}
				catch
				{
					// don't care, use the default one
				}

				// Providers are tried in list order, and the loop stops at the first one that
				// accepts the signature.
				foreach (ISignatureFormattersProvider signFormattersProvider in signatureFormattersProviders)
				{
					// The signature is checked against the serialized text of the Licences
					// element, compared with the text content of the Signature element.
					signVerified = signFormattersProvider.ValidateSignature(licencesElement.ToString(), signatureElement.Value);

					if (signVerified)
					{
						break;
					}
				}

				if (signVerified)
				{
					// The whole original XML is deserialized, not only the signed Licences
					// element.
					using (var textReader = new StringReader(licenceXml))
					{
						licenceData = (LicenceData) xmlSerializer.Deserialize(textReader);
					}
				}
			}
			catch (Exception ex)
			{
				// Parse errors, missing Root, Licences or Signature elements, provider failures
				// and deserialization errors all end up here. The original exception is kept as
				// the inner exception, and its message is added to the text.
				throw new InvalidLicenceSignException(
					String.Join(Environment.NewLine, LicencingResources.LicenceWasNotVerifiedProperly, ex.Message, LicencingResources.PleaseRestoreDatabaseFromBackup),
					null,
					ex);
			}

			// Reached without an exception only when no provider verified the signature, so the
			// message reports an incorrect digital sign.
			if (licenceData == null)
			{
				throw new InvalidLicenceSignException(
					String.Join(Environment.NewLine, LicencingResources.LicenceWasNotVerifiedProperly, LicencingResources.IncorrectDigitalSign, LicencingResources.PleaseRestoreDatabaseFromBackup),
					null,
					null);
			}

			return licenceData;
		}
	}
}
