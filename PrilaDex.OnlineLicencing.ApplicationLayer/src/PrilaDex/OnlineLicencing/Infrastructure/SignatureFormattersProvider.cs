/*
 * Signs strings and verifies signatures with an RSA key loaded from XML, hashing with SHA-256 and
 * using PKCS#1 formatting. The key and its hash come from an ICryptographyKeyProvider at
 * construction. Signature returns Base64 text, and ValidateSignature takes the same text form
 * back. Both go through ComputeHash, which hashes the UTF-8 bytes of the string.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using PrilaDex.OnlineLicencing.Interfaces;

namespace PrilaDex.OnlineLicencing.Infrastructure
{
    public class SignatureFormattersProvider : ISignatureFormattersProvider
    {
        private const string nameOfTheHashAlgorithm = "SHA256";

        public RSACryptoServiceProvider RsaCryptoServiceProvider { get; protected set; }
        /// <summary>
        /// One SHA256 instance serves every hash this object computes.
        /// </summary>
        private SHA256 sha256;
        private RSAPKCS1SignatureFormatter rsaPKCS1SignatureFormatter;
        private RSAPKCS1SignatureDeformatter rsaPKCS1SignatureDeformatter;

        public SignatureFormattersProvider(ICryptographyKeyProvider cryptographyKeyProvider)
        {
            sha256 = SHA256.Create();
            KeyHash = cryptographyKeyProvider.KeyHash;

            RsaCryptoServiceProvider = new RSACryptoServiceProvider();
            // The XML may hold only the public key. HasPrivateKey then reports false, and only
            // verification can work.
            RsaCryptoServiceProvider.FromXmlString(cryptographyKeyProvider.KeyXmlString);

            rsaPKCS1SignatureFormatter = new RSAPKCS1SignatureFormatter(RsaCryptoServiceProvider);
            rsaPKCS1SignatureFormatter.SetHashAlgorithm(nameOfTheHashAlgorithm);

            rsaPKCS1SignatureDeformatter = new RSAPKCS1SignatureDeformatter(RsaCryptoServiceProvider);
            rsaPKCS1SignatureDeformatter.SetHashAlgorithm(nameOfTheHashAlgorithm);
        }

        public bool HasPrivateKey
        {
            get { return !RsaCryptoServiceProvider.PublicOnly; }
        }

        public string KeyHash { get; private set; }

        public string Signature(string signedString)
        {
            // The hash, not the raw text, is passed to the formatter, because the formatter
            // expects the SHA-256 digest named in SetHashAlgorithm.
            byte[] toSignHashed = ComputeHash(signedString);
            return Convert.ToBase64String(rsaPKCS1SignatureFormatter.CreateSignature(toSignHashed));
        }

        public bool ValidateSignature(string signedString, string signatureString)
        {
            byte[] toValidateHashed = ComputeHash(signedString);            
            // Text that is not valid Base64 makes this throw a FormatException rather than return
            // false.
            byte[] signature = Convert.FromBase64String(signatureString);
            return rsaPKCS1SignatureDeformatter.VerifySignature(toValidateHashed, signature);
        }

        protected byte[] ComputeHash(string str)
        {
            return ComputeHash(Encoding.UTF8.GetBytes(str));
        }

        protected byte[] ComputeHash(byte[] bytes)
        {
            return sha256.ComputeHash(bytes);
        }
    }
}
