namespace XLDelete2
{
    /// <summary>
    /// Result of an update check.
    /// </summary>
    sealed class Class70
    {
        internal enum UpdateStatus
        {
            const_0,
            const_1,
            const_2
        }
    }
}
