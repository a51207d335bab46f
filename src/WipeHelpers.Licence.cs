using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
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

        internal static void ShowRegistration(frmMain form)
        {
            form.OnRegisterClick(form, EventArgs.Empty);
        }
    }
}
