/*
 * Describes the currency text feature of a listed or detailed document element. It exposes a fixed
 * Guid identity, a feature name, a display label and the Currency XML element name, and its
 * element type comes from the shared text feature base.
 */
using Lorvomex.Common.Defs;
using PrilaDex.DocumentsSystem.UI;
using System;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI
{
    public class CurrencyFeature : SimpleTextFeature, IListedDetailedElementFeature
    {
        /// <summary>
        /// Fixed identity of this feature, returned unchanged by Identifier for every instance.
        /// </summary>
        public static readonly Guid _identifier = new Guid("{BE300A8E-AE80-499A-AC24-B28A3A7FE068}");
        
        // ListedDetailedElementFeature
        public Guid Identifier
        {
            get
            {
                return _identifier;
            }
        }
        public string FeatureName
        {
            get
            {
                return "CurrencyFeature";
            }
        }
        public string Text
        {
            get
            {
                return "Waluta";
            }
        }
        public string XmlElementName
        {
            get
            {
                return "Currency";
            }
        }
        /// <summary>
        /// Forwards the interface's element type to the text feature base.
        /// </summary>
        IListedDetailedElementType IListedDetailedElementFeature.GetElementType() => base.GetElementType();
    }
}
