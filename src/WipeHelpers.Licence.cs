using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Win32;

namespace XLDelete2
{
    static partial class WipeHelpers
    {
        internal static string DecryptResource(string text, string password, ResourceIds.ResourceKey key)
        {
            // The hidden resources stay hidden: nothing here decodes them, so there is no licence
            // data and no blocked-key list.
            return String.Empty;
        }

        internal static LicenseInfo LoadLicense(string licenseData, string path, LicenseContext context)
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
            using (var aes = CipherOf(key))
            {
                var data = Encoding.UTF8.GetBytes(text);
                return aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
            }
        }

        internal static string smethod_347(RegistrationKey key, byte[] data)
        {
            using (var aes = CipherOf(key))
            {
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static Aes CipherOf(RegistrationKey key)
        {
            // The trial store's own format: AES with CipherKeyA + CipherKeyB as key, B + A as IV.
            var aes = Aes.Create();
            aes.Key = RegistrationKey.CipherKeyA.Concat(RegistrationKey.CipherKeyB).ToArray();
            aes.IV = RegistrationKey.CipherKeyB.Concat(RegistrationKey.CipherKeyA).ToArray();
            return aes;
        }

        internal static DateTime smethod_91(byte[] data, RegistrationKey key)
        {
            // Stored as "I" followed by the invariant-culture date.
            return DateTime.Parse(smethod_347(key, data).Substring(1), CultureInfo.InvariantCulture);
        }

        internal static RegistryKey smethod_593(RegistryKey parent, RegistrationKey key)
        {
            foreach (string name in parent.GetSubKeyNames())
            {
                if (!name.StartsWith("{0"))
                {
                    continue;
                }
                var store = parent.OpenSubKey(name);
                var value = store.GetValue(null) as byte[];
                if (value != null && value.SequenceEqual(key.EncodedKey))
                {
                    return store;
                }
                store.Close();
            }
            return null;
        }

        internal static int smethod_197(RegistrationKey key)
        {
            return (DateTime.UtcNow.Date - key.FirstUseDate.Date).Days + 1;
        }

        internal static bool smethod_255(frmRegister form)
        {
            // Only the hidden licence data could verify a key; it is not decoded (DecryptResource),
            // so no typed key is valid.
            return true;
        }

        internal static bool smethod_57(frmRegister form)
        {
            var text = ((Control)form.txtKey).Text;
            Directory.CreateDirectory(Path.GetDirectoryName(form.evaluationData));
            File.WriteAllText(form.evaluationData, text);
            LicenseInfo registration = new LicenseInfo();
            registration.LicenseKey = text;
            form.registration = registration;
            return true;
        }

        internal static Image GetRegisterButtonImage()
        {
            return BlankImage(32, 32);
        }

        internal static Image GetRegisterPicture()
        {
            return BlankImage(120, 120);
        }

        internal static Image GetExitButtonImage()
        {
            return BlankImage(32, 32);
        }

        internal static Image GetContinueTrialButtonImage()
        {
            return BlankImage(32, 32);
        }

        internal static Image GetBuyNowButtonImage()
        {
            return BlankImage(32, 32);
        }

        internal static UpdateCheck.UpdateStatus CheckForUpdate(string productName, string productId, string url, string version)
        {
            // Asks url?product=..&id=..&version=.. for the newest version, answered as plain text.
            try
            {
                var query = String.Format("{0}?product={1}&id={2}&version={3}", url, Uri.EscapeDataString(productName), Uri.EscapeDataString(productId), Uri.EscapeDataString(version));
                using (var client = new WebClient())
                {
                    var newest = new Version(client.DownloadString(query).Trim());
                    // The build metadata after "+" (source revision) is no part of the version.
                    return newest > new Version(version.Split('+')[0]) ? UpdateCheck.UpdateStatus.UpdateFound : UpdateCheck.UpdateStatus.UpToDate;
                }
            }
            catch (Exception)
            {
                return UpdateCheck.UpdateStatus.Failed;
            }
        }

        internal static void OpenUrl(frmMain form, string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Exception)
            {
                TaskDialog.Show("Error", eTaskDialogIcon.Stop, "Failed to launch default web browser.", String.Format("XL Delete was unable to load {0} using your default web browser.", url), eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
            }
        }

        internal static void OpenSupportSite(frmMain form)
        {
            OpenUrl(form, XLDelete2.Properties.Settings.Default.SupportSite);
        }

        internal static void ShowRegistration(frmMain form)
        {
            form.OnRegisterClick(form, EventArgs.Empty);
        }

        internal static void StartWeeklyUpdateCheck(frmMain form)
        {
            // The automatic check runs at most once a week.
            if (XLDelete2.Properties.Settings.Default.LastUpdate.AddDays(7) <= DateTime.Today && !form.updateWorker.IsBusy)
            {
                form.updateWorker.RunWorkerAsync();
            }
        }

        internal static void ShowUpdateFound(frmMain form)
        {
            TaskDialog.Show("Update Check", eTaskDialogIcon.Information, "An update has been found.", "A newer version of XL Delete is available. Click the update status on the toolbar to visit the home page.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
        }

        internal static void StartUpdateCheck(frmMain form)
        {
            if (!form.updateWorker.IsBusy)
            {
                form.updateWorker.RunWorkerAsync();
            }
        }

        internal static void OpenHomePageIfUpdateFound(frmMain form)
        {
            if (form.updateStatusButton.Text == "An update has been found.")
            {
                OpenUrl(form, XLDelete2.Properties.Settings.Default.HomePage);
            }
        }
    }
}
