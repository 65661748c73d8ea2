/*
 * Builds licence XML by serializing a LicenceData, signing the text of its Licences element and
 * writing the Base64 signature into the Signature element. The result goes to a LicenceDecoder
 * that holds one primary public key and one additional public key. Decode must accept a properly
 * signed licence. It must throw InvalidLicenceSignException for a licence changed after signing,
 * for a flipped signature bit, and for the additional key outside its conditions.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using PrilaDex.OnlineLicencing.ApplicationLayer;
using PrilaDex.OnlineLicencing.Infrastructure;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Exceptions;
using Xunit;

namespace Backend.Tests.Licencing
{
	/// <summary>
	/// The signature check of licence XML (RSA PKCS#1 v1.5 over SHA-256 of the Licences element), on
	/// licences the test signs with keys it generates at run time.
	/// </summary>
	public class LicenceDecoderTests
	{
		/// <summary>
		/// Two 2048-bit key pairs, created on first use and shared by every test in the class, so
		/// key generation runs once and not once per test.
		/// </summary>
		private static readonly Lazy<RSACryptoServiceProvider> primaryKey = new Lazy<RSACryptoServiceProvider>(() => new RSACryptoServiceProvider(2048));
		private static readonly Lazy<RSACryptoServiceProvider> otherKey = new Lazy<RSACryptoServiceProvider>(() => new RSACryptoServiceProvider(2048));

		private class PublicKeyProvider : ICryptographyKeyProvider
		{
			/// <summary>
			/// The decoder gets only the public half, since ToXmlString(false) leaves out the
			/// private parameters; KeyHash stays null.
			/// </summary>
			public PublicKeyProvider(RSA key) { KeyXmlString = key.ToXmlString(false); }
			public string KeyHash => null;
			public string KeyXmlString { get; }
		}

		internal static string SignedLicenceXml(RSACryptoServiceProvider key, Action<XElement> afterSigning = null)
		{
			var licenceData = new LicenceData { Version = "1" };
			licenceData.Licences.CompanyName = "Firma testowa";
			licenceData.Licences.TaxId = "1234567890";
			licenceData.Licences.TargetId = "11111111-2222-3333-4444-555555555555";
			licenceData.Licences.CreateDate = new DateTime(2026, 1, 2, 3, 4, 5);
			licenceData.Licences.Items.Add(new Licence { Module = "KD", Kind = "Seryjna", VersionMin = "1.0", VersionMax = "3.0" });
			// An empty rather than null string makes XmlSerializer write the Signature element, so
			// the element exists when the signature is put into it.
			licenceData.Signature = "";

			XDocument document;
			using (var writer = new StringWriter())
			{
				new XmlSerializer(typeof(LicenceData)).Serialize(writer, licenceData);
				document = XDocument.Parse(writer.ToString());
			}
			XElement licences = document.Root.Element("Licences");
			// The signed bytes are the UTF-8 text of the Licences element as XElement.ToString
			// formats it. Decoding succeeds only if the decoder hashes the same form of that
			// element.
			byte[] signature = key.SignData(Encoding.UTF8.GetBytes(licences.ToString()), "SHA256");
			document.Root.Element("Signature").Value = Convert.ToBase64String(signature);
			// The callback runs after the signature is in place, so any change it makes leaves a
			// signature that no longer matches the Licences text.
			afterSigning?.Invoke(licences);
			return document.ToString();
		}

		/// <summary>
		/// The primary key comes first and the additional keys come as an array. A null validator
		/// or configuration falls back to a default FixedPowerToysValidator or an empty
		/// DictionaryConfiguration.
		/// </summary>
		private static LicenceDecoder Decoder(FixedPowerToysValidator powerToys = null, DictionaryConfiguration configuration = null)
		{
			return new LicenceDecoder(
				new SignatureFormattersProvider(new PublicKeyProvider(primaryKey.Value)),
				new[] { new SignatureFormattersProvider(new PublicKeyProvider(otherKey.Value)) },
				powerToys ?? new FixedPowerToysValidator(),
				configuration ?? new DictionaryConfiguration());
		}

		[Fact]
		public void LicenceSignedWithTheKeyIsDecoded()
		{
			LicenceData licence = Decoder().Decode(SignedLicenceXml(primaryKey.Value));

			Assert.Equal("1234567890", licence.Licences.TaxId);
			Assert.Equal("KD", Assert.Single(licence.Licences.Items).Module);
		}

		[Fact]
		public void LicenceChangedAfterSigningIsRefused()
		{
			// SetAttributeValue changes the Licences element itself after it was signed, so its
			// text no longer matches the signature.
			string tampered = SignedLicenceXml(primaryKey.Value, licences => licences.SetAttributeValue("TaxId", "9999999999"));

			// No inner exception: the document was read, and no key accepted its signature.
			Assert.Null(Assert.Throws<InvalidLicenceSignException>(() => Decoder().Decode(tampered)).InnerException);
		}

		[Fact]
		public void TamperedSignatureIsRefused()
		{
			XDocument document = XDocument.Parse(SignedLicenceXml(primaryKey.Value));
			byte[] signature = Convert.FromBase64String(document.Root.Element("Signature").Value);
			// Flips the lowest bit of the middle byte; a 2048-bit key gives a 256-byte signature,
			// so that is byte 128.
			signature[signature.Length / 2] ^= 0x01;
			document.Root.Element("Signature").Value = Convert.ToBase64String(signature);

			Assert.Null(Assert.Throws<InvalidLicenceSignException>(() => Decoder().Decode(document.ToString())).InnerException);
		}

		/// <summary>
		/// A licence signed with the additional key passes only when the PowerToys check passes and
		/// the UseDeveloperLicence setting is on; otherwise only the primary key counts.
		/// </summary>
		[Theory]
		[InlineData(false, null, false)]
		[InlineData(false, true, false)]
		[InlineData(true, null, false)]
		[InlineData(true, false, false)]
		[InlineData(true, true, true)]
		public void AdditionalKeyCountsOnlyWithPowerToysAndDeveloperSetting(bool powerToysValid, bool? useDeveloperLicence, bool accepted)
		{
			var configuration = new DictionaryConfiguration();
			// Leaving the setting absent (null) is a separate case from setting it to false, and
			// the rows show both refuse the additional key.
			if (useDeveloperLicence.HasValue)
				configuration.Values["UseDeveloperLicence"] = useDeveloperLicence;
			LicenceDecoder decoder = Decoder(new FixedPowerToysValidator { Valid = powerToysValid }, configuration);
			string signedWithOtherKey = SignedLicenceXml(otherKey.Value);

			if (accepted)
				Assert.NotNull(decoder.Decode(signedWithOtherKey));
			else
				Assert.Null(Assert.Throws<InvalidLicenceSignException>(() => decoder.Decode(signedWithOtherKey)).InnerException);
		}
	}
}
