/*
 * Holds a process-wide cache of images keyed by kind, filled from the definition's embedded image
 * data. Lookups return the cached image when present and otherwise a built-in resource image.
 */
using System.IO;
using System.Collections.Generic;
using PrilaDex.LorvomexDataCollector.Client.Resources;
using System.Drawing;

namespace PrilaDex.LorvomexDataCollector.Client
{
    public static class ImageManager
    {
        #region Members

        private static Dictionary<string, Image> _dict = new Dictionary<string, Image>();

        #endregion
        #region Methods

        /// <summary>
        /// A null list is ignored. A kind that is already cached is replaced, so the latest
        /// definition wins.
        /// </summary>
        public static void Process(List<ImageDefinition> definitions)
        {
            if (definitions != null)
            {
                foreach (ImageDefinition definition in definitions)
                {
                    if (_dict.ContainsKey(definition.Kind))
                    {
                        _dict.Remove(definition.Kind);
                    }
                    // The stream must stay open for the lifetime of the image.
                    MemoryStream stream = new MemoryStream(definition.Data);
                    _dict.Add(definition.Kind, Image.FromStream(stream));
                }
            }
        }

        /// <summary>
        /// Kinds not in the cache map to two named resources, and any other kind, including an
        /// unknown one, gets the default resource.
        /// </summary>
        public static Image GetImage(string imageKind)
        {
            if (_dict.ContainsKey(imageKind))
            {
                return _dict[imageKind];
            }
            else
            {
                switch (imageKind)
                {
                    case "LorvomexStart": return Params.start;
                    case "Lorvomex": return Params.lorvomex;
                    case "Sage": 
                    default: return Params.sage;
                }
            }
        }

        #endregion
    }
}
