using System;

namespace ns8
{
    static partial class WipeHelpers
    {
        internal static bool smethod_102()
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static void smethod_559(ns15.Form0 form, string message, bool consoleMode)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static void smethod_195(ns15.Form0 form)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static void smethod_392(ns15.Form0 form)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static void smethod_222(ns15.Form0 form)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal static void smethod_466(ns15.Form0 form, Array paths)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }
    }
}
