/*
 * Text label view-model whose value is a hyperlink, optionally shown under an alternate display
 * name taken from the UI metadata. Reading HyperlinkUrl moves the URL out of Value and caches it.
 * The Value setter raises the HyperlinkUrl change only when no alternate name is configured.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class LabelWithHyperlinkValueItem : LabelWithTextBase, ILabelWithHyperlinkValueItem
    {
        private string hyperlinkUrl;

        public string HyperlinkUrl
        {
            get
            {
                // When an alternate name is set, reading this replaces Value with that name and
                // keeps the previous value as the URL for later reads.
                if (!string.IsNullOrEmpty(UIMetadata?.HyperlinkAlternateName))
                {
                    string url = GetValue().ToString();

                    string alternateName = UIMetadata?.HyperlinkAlternateName;

                    // Example: Value "U" and alternate name "Docs". The first read caches "U" and
                    // sets Value to "Docs". Later reads find Value equal to "Docs" and return the
                    // cache. A new Value that does not match replaces the cache on the next read.
                    if (hyperlinkUrl == null || url != alternateName)
                    {
                        hyperlinkUrl = url;
                        this.SetValue(alternateName);
                    }
                    return hyperlinkUrl;
                }
                    
                return GetValue().ToString();
            }
        }

        public override string Value { get { return base.Value; } set { base.Value = value; if (string.IsNullOrEmpty(UIMetadata?.HyperlinkAlternateName)) FirePropertyChanged("HyperlinkUrl"); } }

        public LabelWithHyperlinkValueItem(string textValue, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent) : base(textValue, metadata, uiMetadata, parent)
        {
        }
    }
}
