namespace ParadoxNotion.Serialization.FullSerializer
{
    /// <summary>
    /// Controls serialization behavior.
    /// </summary>
    public enum fsMemberSerialization
    {
        /// <summary>
        /// Only members explicitly marked for serialization.
        /// </summary>
        OptIn,

        /// <summary>
        /// All eligible members unless explicitly excluded.
        /// </summary>
        OptOut,

        Default
    }
}
