using System;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace MPMileage.Tests
{
    /// <summary>
    /// The licence state lives in the real per-user registry key, so each test that starts the
    /// licence check saves its values, starts from none and puts them back afterwards. No test
    /// holds a valid key: every copy here runs as a trial.
    /// </summary>
    public abstract class TrialRegistry : IDisposable
    {
        private const string KeyPath = @"Software\MPMileage";
        private static readonly string[] ValueNames = { "TrialStart", "UserName", "Key" };
        private readonly object[] _saved = new object[3];

        protected TrialRegistry()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath))
                for (int i = 0; i < ValueNames.Length; i++)
                {
                    _saved[i] = key.GetValue(ValueNames[i]);
                    key.DeleteValue(ValueNames[i], false);
                }
        }

        public void Dispose()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath))
                for (int i = 0; i < ValueNames.Length; i++)
                {
                    if (_saved[i] == null)
                        key.DeleteValue(ValueNames[i], false);
                    else
                        key.SetValue(ValueNames[i], _saved[i]);
                }
        }

        protected static object Value(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath))
                return key.GetValue(name);
        }

        protected static void SetValue(string name, string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath))
                key.SetValue(name, value);
        }
    }

    [Collection("Registry")]
    public class LicenceTests : TrialRegistry
    {
        [Fact]
        public void BadKeysAreRefusedAndNothingIsStored()
        {
            const string sName = "Test User";
            UInt32 hash = new Jenkins96().Compute(sName);
            byte[] data = new byte[6];
            for (int i = 0; i < 4; i++)
                data[i] = (byte)(hash >> (8 * i));
            // Another name's hash (one bit off this name's) with its right checksum.
            data[0] ^= 1;
            UInt32 sum = new Adler16().Compute(new byte[] { data[0], data[1], data[2], data[3] });
            data[4] = (byte)sum;
            data[5] = (byte)(sum >> 8);
            string sOtherHash = Base32.ToBase32(data);
            // This name's hash, left with the other hash's checksum, which is wrong for it.
            data[0] ^= 1;
            string sWrongSum = Base32.ToBase32(data);

            KeyVerifier kv = new KeyVerifier();
            Assert.True(kv.CheckKeyOkay());
            // Also a short key, an empty one and one with letters outside the alphabet.
            foreach (string sKey in new[] { sOtherHash, sWrongSum, "DB9C", "", "GGGGGGGGGG" })
                Assert.False(kv.CheckAndSetKey(sName, sKey));
            Assert.True(kv.TrialLicense);
            Assert.Null(Value("UserName"));
            Assert.Null(Value("Key"));
        }

        [Fact]
        public void FirstStartRecordsTrialDateAndOldDateIsExpired()
        {
            KeyVerifier kv = new KeyVerifier();
            Assert.True(kv.CheckKeyOkay());
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), Value("TrialStart"));
            Assert.True(kv.TrialLicense);
            Assert.False(kv.Expired);

            SetValue("TrialStart", DateTime.Today.AddDays(-31).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            kv = new KeyVerifier();
            Assert.True(kv.CheckKeyOkay());
            Assert.True(kv.Expired);
        }

        [Fact]
        public void StoredKeyThatFailsMakesCheckKeyOkayFalse()
        {
            SetValue("UserName", "Test User");
            SetValue("Key", "DB9C7AVMEH");
            // CheckKeyOkay tells the user in a modal message box; a timer on this thread runs
            // inside its loop, notes its caption and closes it.
            string sCaption = null;
            using (Timer timer = new Timer())
            {
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms)
                        if (f.Modal)
                        {
                            sCaption = f.Text;
                            f.Close();
                            return;
                        }
                };
                timer.Start();
                Assert.False(new KeyVerifier().CheckKeyOkay());
            }
            Assert.Equal("MPMileage: Invalid License Key", sCaption);
        }

        [Fact]
        public void AboutBoxShowsVersionAndTrialDaysLeft()
        {
            KeyVerifier kv = new KeyVerifier();
            Assert.True(kv.CheckKeyOkay());
            using (AboutBox form = new AboutBox(kv))
            {
                form.Show();
                Assert.Equal("Version " + typeof(AboutBox).Assembly.GetName().Version, TestForms.Field<Label>(form, "lblVersion").Text);
                Assert.Equal("Trial license: 30 days left", TestForms.Field<Label>(form, "lblLicense").Text);
            }
        }
    }
}
