namespace XLDelete2
{
    /// <summary>
    /// Names the hidden resources read through WipeHelpers.DecryptResource.
    /// </summary>
    sealed class ResourceIds
    {
        internal enum ResourceKey
        {
            None,
            LicenseData,
            BlockedKeys
        }
    }
}
