using System.Collections.Generic;
using System;
using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Cyvetro.Handel.Core.Module
{
    public class HandelMetadataTypesProvider : ICustomizationTypesProvider
    {
        bool ICustomizationTypesProvider.IsDataXPathSupported(string rootXPath)
        {
            throw new NotSupportedException();
        }

        // The lists of the sales program's metadata data names are not in the checkout, so they are empty.
        public IEnumerable<string> GetAttachmentsDataNames()
        {
            return new string[0];
        }

        public IEnumerable<string> GetSupportedDataNames()
        {
            return new string[0];
        }

        public IEnumerable<string> GetViewPoolDataNames()
        {
            return new string[0];
        }
    }
}
