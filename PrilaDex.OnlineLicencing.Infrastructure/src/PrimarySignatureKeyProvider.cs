/*
 * Supplies a fixed RSA public key, as an RSAKeyValue XML string with only modulus and exponent,
 * together with a fixed key hash string, through ICryptographyKeyProvider.
 */
namespace PrilaDex.OnlineLicencing.Infrastructure
{
	public class PrimarySignatureKeyProvider : Interfaces.ICryptographyKeyProvider
	{
		public PrimarySignatureKeyProvider()
		{
			KeyXmlString = "<RSAKeyValue><Modulus>q+aVVGe0SRIbGCXUTg+lOeMpUfisDA5lzPdo8S2RsZ/5wWGNQARP8/Gd68IEMx485Wr/z1ua3F1El3U8vTa0vo+coETtaJpTOou5dvfATLmwJtuwATQeSOxOvg9PUImkaTyUxXnZd0pJXtnv6/X0Zmka3l2ff3j8wzcAufUi2exMZLE5ZzU2/BlYojvxRLvcgwsr7SonA+OyVPLWNU7yD+gR7/QG5HU+D61yBEZoQmDfTOBtsp9hLYEcLNFTHGLoU1xpQiUy4Twn5PkBPQdrxQJT9nYmbreH4DL0zA0ae03jsFk88cN/IMre9gzvwKFwNlc9N2nf/9d8wrzKpGY/Ew==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
		}

		/// <summary>
		/// The hash is a literal, and nothing here computes it from KeyXmlString.
		/// </summary>
		public string KeyHash => "Chr2puo0tGvrFLMifBW1IKPFMiWD8QGat5/2G8lJDdE=";
		public string KeyXmlString { get; }
    }
}
