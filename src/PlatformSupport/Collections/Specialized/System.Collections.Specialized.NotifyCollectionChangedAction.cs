namespace PlatformSupport.Collections.Specialized
{
    /// <summary>
    /// Defines the types of changes that can occur in the observable collection.
    /// </summary>
    public enum NotifyCollectionChangedAction
    {
        /// <summary>
        /// Add
        /// </summary>
        Add,
        /// <summary>
        /// Remove
        /// </summary>
        Remove,
        /// <summary>
        /// Replace
        /// </summary>
        Replace,
        /// <summary>
        /// Move
        /// </summary>
        Move,
        /// <summary>
        /// Reset
        /// </summary>
        Reset,
    }
}
