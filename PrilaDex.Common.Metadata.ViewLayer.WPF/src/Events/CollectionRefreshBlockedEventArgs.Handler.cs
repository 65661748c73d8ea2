/*
 * Handler signature for CollectionRefreshBlockedEventArgs events, visible only inside this
 * assembly.
 */
namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Events
{
    internal delegate void CollectionRefreshBlockedEventHandler(object sender,
        CollectionRefreshBlockedEventArgs e);
}
