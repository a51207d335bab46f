/*
 * Tests of the trial and registration paths: RegistrationKey's registry store with its dates, use
 * count and tamper flag; the start gate that ends the trial; refusal of a typed key; opening a
 * link; and the update check against a local HTTP server. The store's root and subkey names come
 * from private fields read through TestSupport.Field. SetDate writes a date back through
 * WipeHelpers.smethod_88, so the next RegistrationKey reads it from the store. Each test deletes
 * or restores the store it touched in a finally block.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using XLDelete2;
using Xunit;
using static XLDelete.Tests.TestSupport;

namespace XLDelete.Tests
{
    public class LicenceTests
    {
        // Not the program's GUID: the program's own trial store stays untouched.
        private const string KeyText = "{0E57AB1E-0000-4000-8000-0000000000AA}";

        /// <summary>
        /// xUnit makes a new instance for every test, so the CLSID key is ensured before each one.
        /// </summary>
        public LicenceTests()
        {
            // Every Windows has HKEY_CLASSES_ROOT\CLSID; Mono's store run as root has not.
            Registry.ClassesRoot.CreateSubKey("CLSID").Close();
        }

        /// <summary>
        /// One of the store's subkeys (keyNameField) as a path below its root, good after the key is closed.
        /// </summary>
        private static string SubKey(RegistrationKey key, string keyNameField)
        {
            var root = Field<RegistryKey>(key, "rootKey");
            // The root's name plus a backslash is cut from the store key's full name, then the
            // field's subkey name is appended, e.g. a store "ROOT\A\B" under root "ROOT" with
            // subkey "C" gives "A\B\C".
            return Field<RegistryKey>(key, "storeKey").Name.Substring(root.Name.Length + 1) + @"\" + Field<string>(key, keyNameField);
        }

        private static void SetDate(RegistrationKey key, string subKey, DateTime date)
        {
            using (var sub = Field<RegistryKey>(key, "rootKey").OpenSubKey(subKey, true))
            {
                // Stored as the key's default value: "I" plus the date in invariant format, so the
                // text does not vary with the machine's culture, passed through smethod_88 with
                // the key.
                sub.SetValue(null, WipeHelpers.smethod_88(key, "I" + date.ToString(CultureInfo.InvariantCulture)));
            }
        }

        private static void DeleteStore(RegistrationKey key)
        {
            var root = Field<RegistryKey>(key, "rootKey");
            // The store path is read from the key's fields before the key is disposed.
            root.DeleteSubKeyTree(Field<RegistryKey>(key, "storeKey").Name.Substring(root.Name.Length + 1));
            ((IDisposable)key).Dispose();
        }

        [Fact]
        public void TrialStoreIsReadBackWithDaysAndUseCount()
        {
            var first = new RegistrationKey(KeyText);
            try
            {
                // The first construction counts as day 1 and use 1.
                Assert.Equal(1, WipeHelpers.smethod_197(first));
                Assert.Equal(1, Field<int>(first, "usageCount"));
                SetDate(first, SubKey(first, "firstUseKeyName"), DateTime.UtcNow.AddDays(-20));
                using (var again = new RegistrationKey(KeyText))
                {
                    Assert.False(again.TamperDetected);
                    // A first-use date moved back 20 days reads as day 21, and opening the store
                    // again raises the use count to 2.
                    Assert.Equal(21, WipeHelpers.smethod_197(again));
                    Assert.Equal(2, Field<int>(again, "usageCount"));
                }
            }
            finally
            {
                DeleteStore(first);
            }
        }

        [Fact]
        public void ClockRolledBackIsTamper()
        {
            var first = new RegistrationKey(KeyText);
            try
            {
                // A last-check date one day ahead means the clock now reads earlier than the last
                // check, which the next open must flag.
                SetDate(first, SubKey(first, "lastCheckKeyName"), DateTime.UtcNow.AddDays(1));
                using (var again = new RegistrationKey(KeyText))
                {
                    Assert.True(again.TamperDetected);
                }
            }
            finally
            {
                DeleteStore(first);
            }
        }

        // The program's own store: its first-use date is put back, or the store is removed if this test made it.
        [Fact]
        public void StartGateRunsOnTheFifteenthDayAndEndsOnTheSixteenth()
        {
            // Subkeys present before the program's key is constructed, used to tell whether the
            // store below existed or was created by this test.
            var before = Registry.ClassesRoot.OpenSubKey("CLSID").GetSubKeyNames();
            var key = new RegistrationKey("{A052F84F-09EC-4E09-8969-C4913217AD88}");
            var firstUse = SubKey(key, "firstUseKeyName");
            ((IDisposable)key).Dispose();
            var created = !before.Contains(firstUse.Split('\\')[1], StringComparer.OrdinalIgnoreCase);
            // The first-use value is saved so it can be written back afterwards.
            var saved = Registry.ClassesRoot.OpenSubKey(firstUse).GetValue(null);
            // The private static start gate on Program, called by reflection.
            var gate = typeof(XLDelete2.Program).GetMethod("TrialAllowsStart", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            try
            {
                // 14 days back is day 15: the register form appears, the test presses continue
                // trial, and the gate must allow the start.
                SetDate(key, firstUse, DateTime.UtcNow.AddDays(-14));
                // The handler is armed before the gate runs, because the gate blocks while its
                // form is shown.
                WhenShown<frmRegister>(trial => Call(trial, "btnContinueTrial_Click", trial, EventArgs.Empty));
                Assert.True((bool) gate.Invoke(null, null));
                // 15 days back is day 16: a message box appears first, and closing it arms the
                // closing of the register form that follows; the gate must then refuse.
                SetDate(key, firstUse, DateTime.UtcNow.AddDays(-15));
                string shown = null;
                WhenShown<Form>(box => { shown = box.Text; box.Close(); WhenShown<frmRegister>(trial => trial.Close()); });
                Assert.False((bool) gate.Invoke(null, null));
                Assert.Equal("Thank you for trying XL Delete", shown);
            }
            finally
            {
                if (created)
                {
                    Registry.ClassesRoot.DeleteSubKeyTree(firstUse.Substring(0, firstUse.LastIndexOf('\\')));
                }
                else
                {
                    Registry.ClassesRoot.OpenSubKey(firstUse, true).SetValue(null, saved);
                }
            }
        }

        [Fact]
        public void UnlockRefusesATypedKey()
        {
            using (var temp = new TempFolder())
            using (var form = new frmRegister(Path.Combine(temp.Path, "License.lic"), 1, false))
            {
                ((Control)form.txtKey).Text = "ABCD-1234-EFGH-5678";
                string shown = null;
                WhenShown<Form>(box => { shown = box.Text; box.Close(); });
                Call(form, "btnRegister_Click", form, EventArgs.Empty);
                Assert.Equal("Registration Error", shown);
                Assert.False(File.Exists(Path.Combine(temp.Path, "License.lic")));
                Assert.Null(form.registration);
            }
        }

        [Fact]
        public void LinkIsOpened()
        {
            using (var temp = new TempFolder())
            {
                var marker = Path.Combine(temp.Path, "opened");
                var opener = Path.Combine(temp.Path, "open.sh");
                // A script that creates the marker file, so launching it through OpenUrl can be
                // detected.
                File.WriteAllText(opener, "#!/bin/sh\ntouch '" + marker + "'\n");
                System.Diagnostics.Process.Start("chmod", "+x " + opener).WaitForExit();
                WipeHelpers.OpenUrl(null, opener);
                // The launch does not wait for the script, so the marker is polled for up to 50
                // times 100 ms, five seconds in all.
                for (var i = 0; i < 50 && !File.Exists(marker); i++)
                {
                    Thread.Sleep(100);
                }
                Assert.True(File.Exists(marker));
            }
        }

        [Theory]
        [InlineData("9.9.9", 2)]
        [InlineData("2.0.0", 1)]
        [InlineData(null, 0)]
        public void UpdateCheckAsksTheServer(string newest, int expected)
        {
            // Binding to port 0 lets the system pick a free port; the listener is stopped at once
            // so the HTTP listener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var url = String.Format("http://127.0.0.1:{0}/update.php", ((IPEndPoint)probe.LocalEndpoint).Port);
            probe.Stop();
            var listener = new HttpListener();
            string asked = null;
            // With no newest version no server is started, so the request finds nothing listening
            // and status 0 is expected.
            if (newest != null)
            {
                listener.Prefixes.Add(url.Replace("update.php", ""));
                listener.Start();
                // Answers one request: records the version query value and replies with the newest
                // version as plain text.
                listener.BeginGetContext(ar =>
                {
                    var context = listener.EndGetContext(ar);
                    asked = context.Request.QueryString["version"];
                    var body = Encoding.UTF8.GetBytes(newest);
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }, null);
            }
            try
            {
                // A newer server version gives 2, an equal one gives 1 and no server gives 0.
                Assert.Equal((UpdateCheck.UpdateStatus)expected, WipeHelpers.CheckForUpdate("XL Delete", "123", url, "2.0.0+abc"));
                // The current version is sent unchanged, including its "+abc" suffix.
                Assert.Equal(newest == null ? null : "2.0.0+abc", asked);
            }
            finally
            {
                listener.Close();
            }
        }
    }
}
