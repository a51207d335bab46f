using System.Collections.Generic;

namespace XLDelete2
{
    /// <summary>
    /// Container class to hold information about wipe schemes
    /// </summary>
    sealed class WipeDefinition
    {
        /// <summary>
        /// Passes and PassData.Count are expected to agree.
        /// </summary>
        internal string Name;
        internal int Passes;
        internal List<byte[]> PassData;
    }
}
