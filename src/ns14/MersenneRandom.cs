using System;
using ns8;

namespace ns14
{
    /// <summary>
    /// Implements a Mersenne twister.
    /// </summary>
    sealed class MersenneRandom
    {
        /// <summary>
        /// The two-entry table lets the tempering step pick 0 or the constant from one bit, without
        /// branching.
        /// </summary>
        internal uint[] Mag01 = new uint[2] { 0x0, 0x9908b0df };
        internal uint[] State = new uint[624];
        /// <summary>
        /// An index past the 624-word state forces a full state refill before the first output.
        /// </summary>
        internal int Index = 625;

        public MersenneRandom()
        {
            // Seeded from the current millisecond, so only 1000 seeds are possible.
            WipeHelpers.smethod_284(this, (uint)DateTime.Now.Millisecond);
        }
    }
}
