using System;
using System.Drawing;

namespace ns8
{
    static partial class WipeHelpers
    {
        internal static string[] GetCustomWipeNames()
        {
            throw new NotImplementedException("Preferences and custom wipe schemes");
        }

        internal static int GetCustomWipePassCount(string name)
        {
            throw new NotImplementedException("Preferences and custom wipe schemes");
        }

        internal static bool RemoveCustomWipe(string name)
        {
            throw new NotImplementedException("Preferences and custom wipe schemes");
        }

        internal static bool smethod_11(string name)
        {
            throw new NotImplementedException("Preferences and custom wipe schemes");
        }

        internal static bool smethod_494()
        {
            throw new NotImplementedException("Preferences and custom wipe schemes");
        }

        internal static Image GetWipeSettingsImage()
        {
            throw new NotImplementedException("Preferences and custom wipe schemes");
        }

        internal static Image GetGeneralSettingsImage()
        {
            throw new NotImplementedException("Preferences and custom wipe schemes");
        }
    }
}
