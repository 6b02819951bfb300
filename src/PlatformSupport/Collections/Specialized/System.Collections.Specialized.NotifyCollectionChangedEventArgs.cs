namespace PlatformSupport.Collections.Specialized
{
    /// <summary>
    /// The argument of NotifyCollectionChangedEventHandler.
    /// </summary>
    public class NotifyCollectionChangedEventArgs : System.EventArgs
    {
    }
}
