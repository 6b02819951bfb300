namespace PlatformSupport.Collections.Specialized
{
    /// <summary>
    /// The interface for the observable collection
    /// </summary>
    public interface INotifyCollectionChanged
    {
        /// <summary>
        /// CollectionChanged event (per <see cref="INotifyCollectionChanged" />).
        /// </summary>
        event NotifyCollectionChangedEventHandler CollectionChanged;
    }
}
