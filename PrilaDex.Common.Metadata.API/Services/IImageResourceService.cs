/*
 * Returns the image resource of a named image set as an XElement.
 */
using System.Xml.Linq;

namespace PrilaDex.Common.Metadata.API.Services
{
    public interface IImageResourceService
    {
        XElement GetImageResource(string imageSetName);
    }
}
