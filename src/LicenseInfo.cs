namespace XLDelete2
{
    /// <summary>
    /// A verified licence read from the licence file.
    /// </summary>
    sealed class LicenseInfo
    {
        internal string LicenseKey;
    }
}
