using System;
using System.Drawing;
using Microsoft.Win32;
using ns0;
using ns10;
using ns12;

namespace ns8
{
    static partial class WipeHelpers
    {
        internal static string DecryptResource(string text, string password, ResourceIds.ResourceKey key)
        {
            // The hidden resources stay hidden: nothing here decodes them, so there is no licence
            // data and no blocked-key list.
            return String.Empty;
        }

        internal static LicenseInfo LoadLicense(string licenseData, string path, ns9.LicenseContext context)
        {
            // No licence file means no licence. A file that is there cannot be verified without the
            // licence data, so it is refused as well.
            if (!System.IO.File.Exists(path) || String.IsNullOrEmpty(licenseData))
            {
                return null;
            }
            return null;
        }

        internal static byte[] smethod_88(RegistrationKey key, string text)
        {
            throw new NotImplementedException("Licence, trial and registration; web links; update check");
        }

        internal static string smethod_347(RegistrationKey key, byte[] data)
        {
            throw new NotImplementedException("Licence, trial and registration; web links; update check");
        }

        internal static DateTime smethod_91(byte[] data, RegistrationKey key)
        {
            throw new NotImplementedException("Licence, trial and registration; web links; update check");
        }

        internal static RegistryKey smethod_593(RegistryKey parent, RegistrationKey key)
        {
            throw new NotImplementedException("Licence, trial and registration; web links; update check");
        }

        internal static int smethod_197(RegistrationKey key)
        {
            throw new NotImplementedException("Licence, trial and registration; web links; update check");
        }

        internal static bool smethod_255(frmRegister form)
        {
            throw new NotImplementedException("Licence, trial and registration; web links; update check");
        }

        internal static bool smethod_57(frmRegister form)
        {
            throw new NotImplementedException("Licence, trial and registration; web links; update check");
        }

        internal static Image smethod_268()
        {
            throw new NotImplementedException("Licence, trial and registration; web links; update check");
        }

        internal static Image smethod_391()
        {
            throw new NotImplementedException("Licence, trial and registration; web links; update check");
        }

        internal static Image smethod_461()
        {
            throw new NotImplementedException("Licence, trial and registration; web links; update check");
        }

        internal static Image smethod_119()
        {
            throw new NotImplementedException("Licence, trial and registration; web links; update check");
        }

        internal static Image smethod_323()
        {
            throw new NotImplementedException("Licence, trial and registration; web links; update check");
        }

        internal static Class70.UpdateStatus smethod_259(string productName, string productId, string url, string version)
        {
            throw new NotImplementedException("Licence, trial and registration; web links; update check");
        }

        internal static void smethod_44(ns15.Form0 form, string url)
        {
            throw new NotImplementedException("Licence, trial and registration; web links; update check");
        }

        internal static void smethod_246(ns15.Form0 form)
        {
            throw new NotImplementedException("Licence, trial and registration; web links; update check");
        }

        internal static void smethod_256(ns15.Form0 form)
        {
            throw new NotImplementedException("Licence, trial and registration; web links; update check");
        }

        internal static void smethod_457(ns15.Form0 form)
        {
            // The automatic check runs at most once a week.
            if (XLDelete2.Properties.Settings.Default.LastUpdate.AddDays(7) <= DateTime.Today && !form.updateWorker.IsBusy)
            {
                form.updateWorker.RunWorkerAsync();
            }
        }

        internal static void smethod_272(ns15.Form0 form)
        {
            throw new NotImplementedException("Licence, trial and registration; web links; update check");
        }

        internal static void smethod_305(ns15.Form0 form)
        {
            throw new NotImplementedException("Licence, trial and registration; web links; update check");
        }

        internal static void smethod_1(ns15.Form0 form)
        {
            throw new NotImplementedException("Licence, trial and registration; web links; update check");
        }
    }
}
