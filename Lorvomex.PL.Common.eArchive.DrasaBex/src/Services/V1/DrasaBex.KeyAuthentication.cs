using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DrasaBex.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1
{
    /// <summary>
    /// Members DrasaBex.SendToEArchive (SendInvoiceToEArchiveAsync by uploads) uses,
    /// written from that caller: the grouping of the uploads, the key (certificate) authentication
    /// state of the sends and the PDF materialization of the invoices.
    /// </summary>
    public partial class DrasaBex
    {
        /// <summary>
        /// The attribute holding the private key certificate (base64 PKCS#12, empty password).
        /// </summary>
        private const string _privateKeyAttributeName = "PrivateKey";

        /// <summary>
        /// The cookie telling the cloud the authorization type of a request.
        /// </summary>
        private const string _authorizationTypeCookieName = "AuthorizationType";

        /// <summary>
        /// The key authentication data of the sends, by name (the private key under _privateKeyAttributeName).
        /// </summary>
        private readonly Dictionary<string, string> _attributes = new Dictionary<string, string>();

        /// <summary>
        /// True when the sends authenticate with the token and the key certificate. Nothing in this
        /// repository turns it on.
        /// </summary>
        private bool _isKeyAuthenticationMode;

        /// <summary>
        /// Makes the PDF of an invoice sent with its file. Not given by the constructor; nothing in this
        /// repository sets it.
        /// </summary>
        private Lazy<IInvoiceMaterializationService> _invoiceMaterializationService;

        /// <summary>
        /// The uploads in groups of one invoice bound type each, the groups in the order their bound
        /// type first comes, the uploads in their own order.
        /// </summary>
        private List<List<UploadItemWithMeta>> GroupUploadsByInvoiceBoundType(List<UploadItemWithMeta> uploads)
        {
            return (uploads ?? new List<UploadItemWithMeta>())
                .GroupBy(upload => upload.InvoiceBoundType)
                .Select(group => group.ToList())
                .ToList();
        }

        /// <summary>
        /// Clears the key authentication data of a request: every attribute but the private key, which
        /// goes too when clearPrivateKey is set.
        /// </summary>
        private void ClearKeyAuthenticationData(bool clearPrivateKey)
        {
            foreach (string name in _attributes.Keys.Where(name => name != _privateKeyAttributeName).ToList())
            {
                _attributes.Remove(name);
            }

            if (clearPrivateKey)
            {
                ClearPrivateKeyAttribute();
            }
        }

        /// <summary>
        /// Removes the private key certificate, so no later request can load it.
        /// </summary>
        private void ClearPrivateKeyAttribute()
        {
            _attributes.Remove(_privateKeyAttributeName);
        }
    }
}
