/*
 * Supplies a symmetric key and IV as one XML document through ICryptographyKeyProvider, with a
 * null key hash.
 */
namespace PrilaDex.OnlineLicencing.Infrastructure
{
	public class SymmetricAlgorithmKeyProvider : Interfaces.ICryptographyKeyProvider
	{
		public string KeyHash => null;

		public string KeyXmlString => "<?xml version=\"1.0\" encoding=\"utf-16\"?><SymmetricAlgorithmKey><IV>SYMMETRIC_IV_PLACEHOLDER</IV><Key>SYMMETRIC_KEY_PLACEHOLDER</Key></SymmetricAlgorithmKey>";
    }
}
