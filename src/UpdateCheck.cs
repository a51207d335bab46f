namespace XLDelete2
{
    /// <summary>
    /// Result of an update check.
    /// </summary>
    sealed class UpdateCheck
    {
        internal enum UpdateStatus
        {
            Failed,
            UpToDate,
            UpdateFound
        }
    }
}
