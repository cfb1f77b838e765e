using System;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MPMileage
{
    /// <summary>
    /// The licence check. A copy is either registered (a stored name and key that verify) or a
    /// 30-day trial counted from its first start. Both are kept per user in the registry under
    /// HKEY_CURRENT_USER\Software\MPMileage.
    /// </summary>
    /// <remarks>
    /// A key is a Base32 string that decodes to 6 bytes: the Jenkins96 hash of the user name as a
    /// little-endian UInt32, then the Adler16 checksum of those 4 bytes, also little-endian (the
    /// low byte, the a sum, first).
    /// </remarks>
    internal class KeyVerifier
    {
        private const string _sRegistryKey = @"Software\MPMileage";
        private const string _sTrialStartValue = "TrialStart";
        private const string _sUserNameValue = "UserName";
        private const string _sKeyValue = "Key";
        private const string _sDateFormat = "yyyy-MM-dd";
        private const int _iTrialDays = 30;
        private const int _iHashSize = 4;

        private bool _bRegistered;
        private string _sUserName;
        private DateTime _dtTrialStart;

        internal KeyVerifier()
        {
            _bRegistered = false;
            _sUserName = "";
            _dtTrialStart = DateTime.Today;
        }

        /// <summary>
        /// Loads the licence state from the registry, recording today as the trial start on the
        /// first start. Only a stored key that does not verify gives false, after telling the user.
        /// </summary>
        internal bool CheckKeyOkay()
        {
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(_sRegistryKey))
            {
                DateTime dtStart;
                string sStart = regKey.GetValue(_sTrialStartValue) as string;
                if (sStart == null || !DateTime.TryParseExact(sStart, _sDateFormat,
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out dtStart))
                {
                    dtStart = DateTime.Today;
                    regKey.SetValue(_sTrialStartValue, dtStart.ToString(_sDateFormat, CultureInfo.InvariantCulture));
                }
                _dtTrialStart = dtStart;

                string sName = regKey.GetValue(_sUserNameValue) as string;
                string sKey = regKey.GetValue(_sKeyValue) as string;
                if (sKey != null)   // a key is stored
                {
                    if (!KeyMatchesName(sName, sKey))
                    {
                        MessageBox.Show(
                            "The stored license key is not valid for this copy of MPMileage.\nThe program will now close.",
                            "MPMileage: Invalid License Key",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    _sUserName = sName;
                    _bRegistered = true;
                }
            }
            return true;
        }

        /// <summary>
        /// Registers the copy when the key is valid for the name, and stores both so the copy
        /// stays registered. Anything else gives false and stores nothing.
        /// </summary>
        internal bool CheckAndSetKey(string name, string key)
        {
            if (key == null)
                return false;
            // The alphabet has no lower-case letters or spaces, so a typed key is trimmed and
            // upper-cased before it is checked and stored.
            string sKey = key.Trim().ToUpperInvariant();
            if (!KeyMatchesName(name, sKey))
                return false;

            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(_sRegistryKey))
            {
                regKey.SetValue(_sUserNameValue, name);
                regKey.SetValue(_sKeyValue, sKey);
            }
            _sUserName = name;
            _bRegistered = true;
            return true;
        }

        /// <summary>
        /// True when the key decodes to exactly the hash bytes and checksum bytes, the checksum
        /// matches the hash bytes and the hash matches the name.
        /// </summary>
        private static bool KeyMatchesName(string name, string key)
        {
            if (name == null)
                return false;

            Adler16 myChecksum = new Adler16();
            byte[] data = Base32.FromBase32(key);
            // FromBase32 decodes a character outside the alphabet as 255 and ignores surplus
            // characters, so only a key that encodes back to itself is taken as decoded.
            if (data.Length != _iHashSize + myChecksum.Size || Base32.ToBase32(data) != key)
                return false;

            byte[] hashBytes = new byte[_iHashSize];
            Array.Copy(data, hashBytes, _iHashSize);
            UInt32 sum = myChecksum.Compute(hashBytes);
            if (data[_iHashSize] != (byte)sum || data[_iHashSize + 1] != (byte)(sum >> 8))
                return false;

            UInt32 hash = (UInt32)(data[0] + (data[1] << 8) + (data[2] << 16) + (data[3] << 24));
            return hash == new Jenkins96().Compute(name);
        }

        internal bool TrialLicense
        {
            get { return !_bRegistered; }
        }

        /// <summary>
        /// A trial expires once 30 days have passed since its start date.
        /// </summary>
        internal bool Expired
        {
            get { return TrialLicense && TrialDaysLeft <= 0; }
        }

        /// <summary>
        /// Days left in the trial, counted in whole days from the start date; 0 or less once
        /// expired.
        /// </summary>
        internal int TrialDaysLeft
        {
            get { return _iTrialDays - (DateTime.Today - _dtTrialStart).Days; }
        }

        /// <summary>
        /// The name the copy is registered to; empty for a trial.
        /// </summary>
        internal string UserName
        {
            get { return _sUserName; }
        }
    }
}
