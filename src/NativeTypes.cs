/*
 * Declares the constants and structures used with CreateFile and the Win32 backup API: access and
 * open flags, a 64-bit integer kept as two halves, and the header BackupRead returns before each
 * stream.
 */
using System;
using System.Runtime.InteropServices;

namespace XLDelete2
{
    sealed class NativeTypes
    {
        public struct LargeInteger
        {
            public int LowPart;
            public int HighPart;

            public long ToInt64()
            {
                // Joins two 32-bit halves; LowPart is read unsigned, e.g. High=1, Low=-1 gives
                // 8589934591.
                return HighPart * 4294967296L + (uint) LowPart;
            }
        }

        [Flags]
        public enum AccessFlags : uint
        {
            GenericRead = 0x80000000,
            GenericWrite = 0x40000000
        }

        [Flags]
        public enum FileFlags : uint
        {
            WriteThrough = 0x80000000,
            Overlapped = 0x40000000,
            NoBuffering = 0x20000000,
            RandomAccess = 0x10000000,
            SequentialScan = 0x08000000,
            DeleteOnClose = 0x04000000,
            /// <summary>
            /// Backup semantics lets CreateFile open directories as well as files.
            /// </summary>
            BackupSemantics = 0x02000000,
            PosixSemantics = 0x01000000,
            OpenReparsePoint = 0x00200000,
            OpenNoRecall = 0x00100000
        }

        /// <summary>
        /// Sequential layout keeps the native field order. Marshal.SizeOf gives 4+4+8+4 = 20 bytes,
        /// the header size that ReadStreams compares bytesRead with.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct BackupStreamHeader
        {
            public int          StreamId; 
            public int          StreamAttributes; 
            public LargeInteger Size; 
            /// <summary>
            /// NameSize counts bytes of a UTF-16 name, so ReadStreams halves it to get the
            /// character count.
            /// </summary>
            public int          NameSize; 
        }
    }
}
