using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using ns10;
using ns12;
using ns8;
using Xunit;
using static XLDelete.Tests.TestSupport;

namespace XLDelete.Tests
{
    public class LicenceTests
    {
        // Not the program's GUID: the program's own trial store stays untouched.
        private const string KeyText = "{0E57AB1E-0000-4000-8000-0000000000AA}";

        private static void SetDate(RegistrationKey key, string keyNameField, DateTime date)
        {
            using (var sub = Field<RegistryKey>(key, "storeKey").OpenSubKey(Field<string>(key, keyNameField), true))
            {
                sub.SetValue(null, WipeHelpers.smethod_88(key, "I" + date.ToString(CultureInfo.InvariantCulture)));
            }
        }

        private static void DeleteStore(RegistrationKey key)
        {
            var root = Field<RegistryKey>(key, "rootKey");
            root.DeleteSubKeyTree(Field<RegistryKey>(key, "storeKey").Name.Substring(root.Name.Length + 1));
            ((IDisposable)key).Dispose();
        }

        [Fact]
        public void TrialStoreIsReadBackWithDaysAndUseCount()
        {
            var first = new RegistrationKey(KeyText);
            try
            {
                Assert.Equal(1, WipeHelpers.smethod_197(first));
                Assert.Equal(1, Field<int>(first, "usageCount"));
                SetDate(first, "firstUseKeyName", DateTime.UtcNow.AddDays(-20));
                using (var again = new RegistrationKey(KeyText))
                {
                    Assert.False(again.TamperDetected);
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
                SetDate(first, "lastCheckKeyName", DateTime.UtcNow.AddDays(1));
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

        // ShowTrialDialog leaves 16 - used days, none after 15 used; the start ends after 15.
        [Theory]
        [InlineData(0, 1)]
        [InlineData(14, 15)]
        [InlineData(15, 16)]
        public void DaysUsedCountTheFirstDayAsOne(int daysBack, int used)
        {
            var first = new RegistrationKey(KeyText);
            try
            {
                SetDate(first, "firstUseKeyName", DateTime.UtcNow.AddDays(-daysBack));
                using (var again = new RegistrationKey(KeyText))
                {
                    Assert.Equal(used, WipeHelpers.smethod_197(again));
                }
            }
            finally
            {
                DeleteStore(first);
            }
        }

        [Fact]
        public void TypedKeyIsRefused()
        {
            using (var form = new frmRegister("License.lic", 1, false))
            {
                ((Control)form.txtKey).Text = "ABCD-1234-EFGH-5678";
                Assert.True(WipeHelpers.smethod_255(form));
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
                File.WriteAllText(opener, "#!/bin/sh\ntouch '" + marker + "'\n");
                System.Diagnostics.Process.Start("chmod", "+x " + opener).WaitForExit();
                WipeHelpers.smethod_44(null, opener);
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
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var url = String.Format("http://127.0.0.1:{0}/update.php", ((IPEndPoint)probe.LocalEndpoint).Port);
            probe.Stop();
            var listener = new HttpListener();
            string asked = null;
            if (newest != null)
            {
                listener.Prefixes.Add(url.Replace("update.php", ""));
                listener.Start();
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
                Assert.Equal((Class70.UpdateStatus)expected, WipeHelpers.smethod_259("XL Delete", "123", url, "2.0.0+abc"));
                Assert.Equal(newest == null ? null : "2.0.0+abc", asked);
            }
            finally
            {
                listener.Close();
            }
        }
    }
}
