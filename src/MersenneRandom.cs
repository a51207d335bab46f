/*
 * Produces pseudo-random 32-bit values with a Mersenne twister whose 624-word state is seeded
 * through WipeHelpers.SeedRandom from the current millisecond. It fills byte buffers from these
 * values for random wipe passes.
 */
using System;

namespace XLDelete2
{
    /// <summary>
    /// Implements a Mersenne twister.
    /// </summary>
    sealed class MersenneRandom
    {
        /// <summary>
        /// The two-entry table lets the state refill pick 0 or the constant from one bit, without
        /// branching.
        /// </summary>
        internal uint[] Mag01 = new uint[2] { 0x0, 0x9908b0df };
        internal uint[] State = new uint[624];
        /// <summary>
        /// Starting at 625, above the limit, makes the first NextUInt regenerate the whole state
        /// before reading from it.
        /// </summary>
        internal int Index = 625;

        public MersenneRandom()
        {
            WipeHelpers.SeedRandom(this, (uint)DateTime.Now.Millisecond);
        }

        internal uint NextUInt()
        {
            if (Index >= 624)
            {
                for (int i = 0; i < 624; i++)
                {
                    // y joins the top bit of word i with the low 31 bits of the next word,
                    // wrapping around at 624.
                    uint y = (State[i] & 0x80000000) | (State[(i + 1) % 624] & 0x7fffffff);
                    State[i] = State[(i + 397) % 624] ^ (y >> 1) ^ Mag01[y & 1];
                }

                Index = 0;
            }

            uint r = State[Index++];
            // These shifts and masks temper the raw state word before it is returned.
            r ^= r >> 11;
            r ^= (r << 7) & 0x9d2c5680;
            r ^= (r << 15) & 0xefc60000;
            return r ^ (r >> 18);
        }

        internal void NextBytes(byte[] buffer, int count)
        {
            // Each value supplies four bytes, lowest byte first; for example, a count of 6 uses
            // two values, and only the two low bytes of the second one are used.
            for (int i = 0; i < count; i += 4)
            {
                uint r = NextUInt();

                for (int j = i; j < i + 4 && j < count; j++, r >>= 8)
                    buffer[j] = (byte)r;
            }
        }
    }
}
