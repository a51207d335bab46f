using System;
using System.Collections.Generic;
using ns10;

namespace ns8
{
    static partial class WipeHelpers
    {
        internal static void smethod_32(List<string> files, string path, List<string> folders)
        {
            throw new NotImplementedException("Long path tool, take ownership, about, log and help");
        }

        internal static bool smethod_400(string from, string to)
        {
            throw new NotImplementedException("Long path tool, take ownership, about, log and help");
        }

        internal static bool smethod_73(string folder)
        {
            throw new NotImplementedException("Long path tool, take ownership, about, log and help");
        }

        internal static bool smethod_334(string file)
        {
            throw new NotImplementedException("Long path tool, take ownership, about, log and help");
        }

        internal static void smethod_528(frmLongPath form, bool enabled)
        {
            throw new NotImplementedException("Long path tool, take ownership, about, log and help");
        }

        internal static string smethod_236(frmMoveTo form)
        {
            throw new NotImplementedException("Long path tool, take ownership, about, log and help");
        }
    }
}
