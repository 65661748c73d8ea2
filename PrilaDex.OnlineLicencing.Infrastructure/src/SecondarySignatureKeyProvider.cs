/*
 * Supplies a second fixed RSA public key in RSAKeyValue XML form, holding only modulus and
 * exponent, together with its own fixed hash string, through the same ICryptographyKeyProvider
 * contract as the primary provider.
 */
namespace PrilaDex.OnlineLicencing.Infrastructure
{
	public class SecondarySignatureKeyProvider : Interfaces.ICryptographyKeyProvider
	{
		public SecondarySignatureKeyProvider()
		{
			KeyXmlString = "<RSAKeyValue><Modulus>ywaOh3dMr2V3Avq5HKIcjf5lLZVZOHduJ5Dm5ovFf5IeqWZ89PkujBSWImSwEaF2YIIRT6KCK5MqEY9OClUJzZCkH1E7UFRIu9eOjn4esY+C0PNEM69ZbCDk69tgEJyriD0zo98OqL0jbyr4Pejqxk8dp4Bnqr87AtmpLwpACA1oqNCsxzcDfiBb3kPAG2yoy/UGQ7nOV306oxB+5CIy9lcypgGULEhgBQ83cf2Fn5uXTLvKfnA9sY1Azut4U3Q03BG2zJqXNxqb/895guL1kkbn216S5Lqso4va4b9U5az2nIFWLY6Weh2w6Aroktm5hAy78rWdQRofxxucP20jKQ==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
		}

		public string KeyHash => "uOaNdLrM66tAIYjdH5n9ztviHjR5Lzd8eYszU9HKHHY=";
		public string KeyXmlString { get; }
    }
}
