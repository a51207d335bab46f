namespace XLDelete2
{
    /// <summary>
    /// The context a licence file is verified in; it carries no data of its own.
    /// </summary>
    sealed class LicenseContext
    {
    }
}
