namespace XLDelete2.Engine3
{
    /// <summary>
    /// The built-in wipe schemes, in WipeMethodTable.PassNames order, then Custom.
    /// </summary>
    enum WipeTypes
    {
        Gutmann = 0,
        DoD7 = 1,
        NavsoRll = 2,
        NavsoMfm = 3,
        Vsitr = 4,
        Schneier = 5,
        Nato = 6,
        GutmannSubset = 7,
        DoD3 = 8,
        Afssi5020 = 9,
        Random = 10,
        Quick = 11,
        DeleteOnly = 12,
        Custom = 13
    }

    /// <summary>
    /// Outcome of wiping or removing one item.
    /// </summary>
    enum WipeResult
    {
        Success,
        Failed,
        Failed_PathTooLong,
        Failed_DirectoryNotFound,
        Failed_FileNotFound,
        Failed_NoAccess,
        Failed_FileNotRemoved,
        Failed_FileInUse
    }
}
