/*
 * Pairs each built-in wipe method name with its pass count by index, so PassNames[8] is "DoD-3"
 * and PassCounts[8] is 3; frmMain bounds the wtype switch by PassNames.Length.
 */
using System;

namespace XLDelete2
{
    sealed class WipeMethodTable
    {
        /// <summary>
        /// Wipe Types
        /// </summary>
        public static readonly string[] PassNames = { "Gutmann", "DoD-7", "NAVSO RLL", "NAVSO MFM", "VSITR", 
        "Schneier", "NATO", "Gutmann Subset", "DoD-3", "AFSSI5020", "Random", "Quick", "Delete Only"};

        /// <summary>
        /// Wipe Passes
        /// </summary>
        public static readonly int[] PassCounts = { 35, 7, 3, 3, 7, 7, 7, 5, 3, 3, 1, 1, 0 };
    }
}
