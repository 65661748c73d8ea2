/*
 * Declares an inheritable attached property that carries an ImageResourceNameProvider down the WPF
 * element tree, with extension-method accessors for reading and writing it on any
 * DependencyObject.
 */
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Providers;
using System.Windows;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    public static class AttachedProperties
    {
        #region ImageProvider attached property
        public static ImageResourceNameProvider GetImageProvider(this DependencyObject d)
        {
            return (ImageResourceNameProvider)d.GetValue(ImageProviderProperty);
        }

        public static void SetImageProvider(this DependencyObject d, ImageResourceNameProvider value)
        {
            d.SetValue(ImageProviderProperty, value);
        }

        /// <summary>
        /// Registered under the name ImageResourceNameProvider with a null default; the Inherits
        /// option lets descendants read a provider set on an ancestor.
        /// </summary>
        public static DependencyProperty ImageProviderProperty = DependencyProperty.RegisterAttached(
            "ImageResourceNameProvider",
            typeof(ImageResourceNameProvider),
            typeof(AttachedProperties),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
        #endregion
    }
}
