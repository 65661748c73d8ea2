/*
 * Describes the operation-code text feature of a listed or detailed document element. It exposes a
 * fixed Guid identity, a feature name, a display label and the XML element name it maps to, and
 * its element type comes from the shared text feature base.
 */
using Lorvomex.Common.Defs;
using PrilaDex.DocumentsSystem.UI;
using System;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI
{
    public class CodeSWIFTFeature : SimpleTextFeature, IListedDetailedElementFeature
    {
        /// <summary>
        /// Fixed identity of this feature. Identifier returns this same value, so every instance
        /// reports the same Guid.
        /// </summary>
        public static readonly Guid _identifier = new Guid("{EA14198B-7280-4062-81D0-425DDC6A3514}");
        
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
                return "CodeSWIFTFeature";
            }
        }
        public string Text
        {
            get
            {
                return "Kod operacji";
            }
        }
        public string XmlElementName
        {
            get
            {
                return "OperationCodeSWIFT";
            }
        }
        /// <summary>
        /// The interface's element type is whatever the text feature base reports. This class does
        /// not add one of its own.
        /// </summary>
        IListedDetailedElementType IListedDetailedElementFeature.GetElementType() => base.GetElementType();
    }
}
