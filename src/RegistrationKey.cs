/*
 * Keeps a persistent usage record in the registry: an encoded key, a first-use date, a last-check
 * date and a usage count, each stored as the default value of a subkey under a GUID-named key. The
 * constructor uses HKCR\CLSID when it can write to HKCR, and otherwise HKCU\Identities. It then
 * either creates a fresh record or loads the existing one and updates it. Any exception while
 * doing so sets TamperDetected, as does a last-check date in the future.
 */
using Microsoft.Win32;
using System;
using System.Globalization;

namespace XLDelete2
{
	internal sealed class RegistrationKey : IDisposable
	{
		internal byte[] EncodedKey;

		/// <summary>
		/// Set when the store cannot be created or read, or when the clock appears to have moved
		/// back more than six hours.
		/// </summary>
		internal bool TamperDetected;

		/// <summary>
		/// When true, the count and last-check date advance at most once per 24 hours instead of on
		/// every construction.
		/// </summary>
		private bool dailyUpdateOnly;

		private RegistryKey rootKey;

		private RegistryKey storeKey;

		private string countKeyName;

		private string firstUseKeyName;

		private string lastCheckKeyName;

		internal static byte[] CipherKeyA = new byte[]
		{
			0,
			0,
			0,
			0,
			0,
			0,
			0,
			0
		};

		internal static byte[] CipherKeyB = new byte[]
		{
			0,
			0,
			0,
			0,
			0,
			0,
			0,
			0
		};

		private int usageCount = 1;

		internal DateTime FirstUseDate = DateTime.MinValue;

		private DateTime lastCheckDate = DateTime.MinValue;

		public RegistrationKey(string keyText, bool dailyUpdate)
		{
			this.dailyUpdateOnly = dailyUpdate;
			this.EncodedKey = WipeHelpers.smethod_88(this, keyText);
			RegistryKey registryKey;
			try
			{
				// Creating and then deleting a throwaway subkey probes for write access to HKCR; a
				// failure falls through to the HKCU location.
				Registry.ClassesRoot.CreateSubKey(keyText);
				Registry.ClassesRoot.DeleteSubKey(keyText, false);
				this.rootKey = Registry.ClassesRoot;
				registryKey = this.rootKey.OpenSubKey("CLSID", true);
				this.countKeyName = "TypeLib";
				this.firstUseKeyName = "InprocServer32";
				this.lastCheckKeyName = "Control";
			}
			catch
			{
				this.rootKey = Registry.CurrentUser;
				registryKey = this.rootKey.OpenSubKey("Identities", true);
				if (registryKey == null)
				{
					registryKey = this.rootKey.CreateSubKey("Identities");
				}
				this.countKeyName = "Software\\Microsoft\\WAB\\WAB4";
				this.firstUseKeyName = "Software\\Microsoft\\WAB\\WAB Sort State";
				this.lastCheckKeyName = "Software\\Microsoft\\WAB\\WAB4\\LastFind";
			}
			try
			{
				this.storeKey = WipeHelpers.smethod_593(registryKey, this);
				// A null store means no record exists yet, so one is created with a count of 1 and
				// both dates set to now.
				if (this.storeKey == null)
				{
					this.usageCount = 1;
					this.FirstUseDate = DateTime.UtcNow;
					this.lastCheckDate = DateTime.UtcNow;
					this.CreateStore(registryKey);
				}
				else
				{
					this.LoadStore();
				}
				registryKey.Close();
			}
			catch
			{
				this.TamperDetected = true;
			}
		}

		public RegistrationKey(string keyText) : this(keyText, false)
		{
		}

		private void CreateStore(RegistryKey parentKey)
		{
			string s = Guid.NewGuid().ToString().ToUpper();
			// Forces the first hex digit to '0', e.g. "A1B2..." becomes "01B2...".
			s = "0" + s.Substring(1);
			string name = string.Format("{{{0}}}", s);
			this.storeKey = parentKey.CreateSubKey(name);
			this.storeKey.SetValue(null, this.EncodedKey);
			RegistryKey registryKey = this.storeKey.CreateSubKey(this.firstUseKeyName);
			registryKey.SetValue(null, this.EncodeDate(this.FirstUseDate));
			registryKey.Close();
			RegistryKey registryKey2 = this.storeKey.CreateSubKey(this.countKeyName);
			registryKey2.SetValue(null, WipeHelpers.smethod_88(this, this.usageCount.ToString(CultureInfo.InvariantCulture)));
			registryKey2.Close();
			RegistryKey registryKey3 = this.storeKey.CreateSubKey(this.lastCheckKeyName);
			registryKey3.SetValue(null, this.EncodeDate(this.lastCheckDate));
			registryKey3.Close();
		}

		private void LoadStore()
		{
			RegistryKey registryKey = this.storeKey.OpenSubKey(this.firstUseKeyName, true);
			this.FirstUseDate = WipeHelpers.smethod_91((byte[])registryKey.GetValue(null), this);
			RegistryKey registryKey2 = this.storeKey.OpenSubKey(this.lastCheckKeyName, true);
			this.lastCheckDate = WipeHelpers.smethod_91((byte[])registryKey2.GetValue(null), this);
			// Example: with the last check 30 hours ago, 30 > 24 allows an update even in daily
			// mode. With it 8 hours ahead, -8 < -6 flags tampering and skips the date writes, but
			// the count below still increments whenever flag is true.
			double totalHours = DateTime.UtcNow.Subtract(this.lastCheckDate).TotalHours;
			bool flag = !this.dailyUpdateOnly || totalHours > 24.0;
			if (totalHours < -6.0)
			{
				this.TamperDetected = true;
			}
			else if (flag)
			{
				// Rewrites the unchanged first-use date alongside the new last-check date.
				registryKey.SetValue(null, this.EncodeDate(this.FirstUseDate));
				registryKey2.SetValue(null, this.EncodeDate(DateTime.UtcNow));
			}
			RegistryKey registryKey3 = this.storeKey.OpenSubKey(this.countKeyName, true);
			string s = WipeHelpers.smethod_347(this, (byte[])registryKey3.GetValue(null));
			// Throws on a non-numeric decoded count, which the constructor's catch turns into
			// TamperDetected.
			this.usageCount = int.Parse(s, CultureInfo.InvariantCulture);
			if (flag)
			{
				this.usageCount++;
				registryKey3.SetValue(null, WipeHelpers.smethod_88(this, this.usageCount.ToString(CultureInfo.InvariantCulture)));
			}
			registryKey3.Close();
			registryKey2.Close();
			registryKey.Close();
		}

		private byte[] EncodeDate(DateTime date)
		{
			// The "I" prefix is followed by the date in invariant-culture format, so the text does
			// not depend on the machine's locale.
			string value = "I" + date.ToString(CultureInfo.InvariantCulture);
			return WipeHelpers.smethod_88(this, value);
		}

		void IDisposable.Dispose()
		{
			// The null check and reset make repeated Dispose calls harmless.
			if (this.storeKey != null)
			{
				this.storeKey.Close();
				this.storeKey = null;
			}
		}
	}
}
