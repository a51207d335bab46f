using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using App.WipeUi;
using ns5;
using ns6;
using ns11;
using ns14;
using Engine3 = XLDelete2.Engine3;

namespace ns8
{
    static partial class WipeHelpers
    {
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern IntPtr CreateFile(string fileName, NativeTypes.AccessFlags access, FileShare share, int securityAttributes, FileMode creationDisposition, NativeTypes.FileFlags flags, int template);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool BackupRead(IntPtr file, ref NativeTypes.BackupStreamHeader buffer, int bytesToRead, ref int bytesRead, bool abort, bool processSecurity, ref int context);

        [DllImport("kernel32.dll", EntryPoint = "BackupRead", SetLastError = true)]
        internal static extern bool BackupRead_1(IntPtr file, IntPtr buffer, int bytesToRead, ref int bytesRead, bool abort, bool processSecurity, ref int context);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool BackupSeek(IntPtr file, int lowBytesToSeek, int highBytesToSeek, ref int lowBytesSeeked, ref int highBytesSeeked, ref int context);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool CloseHandle(IntPtr handle);

        internal static void smethod_448(WipeJob job)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static void smethod_80(WipeDefinition definition, Engine3.WipeTypes wipeType)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static bool smethod_383(string name, WipeDefinition definition)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static string smethod_105(WipeDefinition definition)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static void smethod_284(MersenneRandom random, uint seed)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static void smethod_169(FileWiper wiper, long clusterSize)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static long smethod_177(string drive)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static string smethod_216(string drive)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static Engine3.WipeResult smethod_138(string path, out string displayName, int tries)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static Engine3.WipeResult smethod_360(string folder, out string displayName, bool rename, bool delete)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static bool smethod_77(Engine3.WipeResult result)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static string smethod_0(Engine3.WipeResult result)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static void smethod_415(string path, WipeJob job)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static void smethod_464(AlternateStream stream)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static string smethod_213(AlternateStreamCollection collection)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static void smethod_386(ScannedFolder folder)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static DirectoryInfo smethod_410(ScannedFolder folder)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static List<FileInfo> smethod_258(ScannedFolder folder)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static List<ScannedFolder> smethod_638(ScannedFolder folder)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }
    }
}
