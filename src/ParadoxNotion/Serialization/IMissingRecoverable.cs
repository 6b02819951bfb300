namespace ParadoxNotion.Serialization
{
    /// <summary>
    /// Implement this interface to support recovery on missing type serialization
    /// </summary>
    public interface IMissingRecoverable
    {
        /// <summary>
        /// Records the unresolved type name and its serialized state for later recovery.
        /// </summary>
        string missingType { get; set; }
        string recoveryState { get; set; }
    }
}
