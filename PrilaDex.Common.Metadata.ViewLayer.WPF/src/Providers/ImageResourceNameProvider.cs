/*
 * Maps a value to an image resource name using the Map children of the image set returned by the
 * service, falling back to DefaultResourceName for a non-empty value.
 */
using PrilaDex.Common.Metadata.API.Services;
using System.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Providers
{
    public class ImageResourceNameProvider
    {
        private readonly IImageResourceService imageResourceService;

        public ImageResourceNameProvider(IImageResourceService imageResourceService)
        {
            this.imageResourceService = imageResourceService;
        }

        public string GetImageResourceNameForValue(string imageSetName, string value)
        {
            var doc = imageResourceService.GetImageResource(imageSetName);
            // SingleOrDefault throws if several Map elements carry the same Value; a null value
            // matches a Map without one.
            var resourceName = (string)doc.Elements("Map").SingleOrDefault(el => (string)el.Attribute("Value") == value)?.Attribute("ResourceName");

            if (string.IsNullOrEmpty(resourceName) && !string.IsNullOrEmpty(value))
            {
                resourceName = (string)doc.Attribute("DefaultResourceName");
            }

            return resourceName;
        }
    }
}
