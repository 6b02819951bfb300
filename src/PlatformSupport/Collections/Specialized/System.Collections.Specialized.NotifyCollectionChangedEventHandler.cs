/*
 * Handler signature for CollectionChanged events, taking the sender and the change arguments.
 */
namespace PlatformSupport.Collections.Specialized
{
    public delegate void NotifyCollectionChangedEventHandler(object sender,
        NotifyCollectionChangedEventArgs e);
}
