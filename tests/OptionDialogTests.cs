/*
 * Drives each option dialog through its private controls, found by field name, and checks what
 * reaches the ParameterModel the dialog was built with. The OK tests go through OkCarries, which
 * clicks OK, checks the model, saves it, checks a freshly read model and then writes the earlier
 * settings back. The cancel test changes the controls of four dialogs and expects the model
 * unchanged. Each form is shown before it is edited.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MPMileage.Tests
{
    /// <summary>
    /// Puts these tests in the Settings collection so xUnit never runs them beside other tests that
    /// write the saved settings, which OkCarries changes and restores.
    /// </summary>
    [Collection("Settings")]
    public class OptionDialogTests
    {
        /// <summary>
        /// The order matters: the road at index i is given 0.2 times i, and the model's preferences
        /// are expected in this same order.
        /// </summary>
        static readonly string[] Roads = { "Interstate", "Other", "Arterial", "Toll", "Ferry" };

        static void Set(Form form, string name, decimal value)
        {
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum to Maximum,
            // so every test value must lie within the dialog's range.
            TestForms.Field<NumericUpDown>(form, name).Value = value;
        }

        static T Show<T>(T form) where T : Form
        {
            form.Show();
            return form;
        }

        // Presses OK, checks the model, then a new model read after SaveSettings; the settings
        // are put back afterwards.
        static void OkCarries(ParameterModel pm, Form form, Action<ParameterModel> check)
        {
            // Built before the click, so it holds the settings as they were, and restoring it
            // keeps one test's values from reaching later tests.
            ParameterModel before = new ParameterModel();
            TestForms.Field<Button>(form, "buttonOK").PerformClick();
            check(pm);
            try
            {
                pm.SaveSettings();
                // A new model must read the saved values back, which proves they were persisted
                // and not only held in pm.
                check(new ParameterModel());
            }
            finally
            {
                // This runs in finally, so the settings are put back even when a check fails.
                before.SaveSettings();
            }
        }

        [Fact]
        public void AdvancedOptionsOkCarriesThreadsAndRestartInterval()
        {
            ParameterModel pm = new ParameterModel();
            AdvancedOptionsForm f = Show(new AdvancedOptionsForm(pm));
            Set(f, "numericUpDownThreads", 3);
            Set(f, "numericUpDownRestartInterval", 250);
            OkCarries(pm, f, m => Assert.Equal("3 250", m.NumberOfThreads + " " + m.RestartInterval));
        }

        [Fact]
        public void RoadPreferencesResetGivesDefaultsAndOkCarriesEach()
        {
            ParameterModel pm = new ParameterModel();
            RoadPreferenceForm f = Show(new RoadPreferenceForm(pm));
            // Sets the five roads to 0, 0.2, 0.4, 0.6 and 0.8. It runs once before Reset so that
            // Reset has values to undo, and again after it because Reset overwrote them.
            Action edit = () => { for (int i = 0; i < Roads.Length; i++) Set(f, "numericUpDown" + Roads[i], 0.2m * i); };
            edit();
            TestForms.Field<Button>(f, "buttonReset").PerformClick();
            // Reset must put every road back to 0.5.
            Assert.All(Roads, r => Assert.Equal(0.5m, TestForms.Field<NumericUpDown>(f, "numericUpDown" + r).Value));
            edit();
            OkCarries(pm, f, m => Assert.Equal(new[] { 0.0, 0.2, 0.4, 0.6, 0.8 },
                new[] { m.PrefInterstate, m.PrefOther, m.PrefArterial, m.PrefToll, m.PrefFerry }));
        }

        [Fact]
        public void TimeCalcsFollowRestStopsAndOkCarriesThem()
        {
            ParameterModel pm = new ParameterModel();
            // With both stop options off, the dialog opens with the rest stop interval disabled.
            pm.OvernightStays = false;
            pm.RestStops = false;
            TimeCalcsForm f = Show(new TimeCalcsForm(pm));
            NumericUpDown interval = TestForms.Field<NumericUpDown>(f, "numericUpDownRestStopInterval");
            Assert.False(interval.Enabled);
            // Checking both boxes must enable the interval before a value is typed into it.
            TestForms.Field<CheckBox>(f, "checkBoxRestStops").Checked = true;
            TestForms.Field<CheckBox>(f, "checkBoxOvernightStays").Checked = true;
            Assert.True(interval.Enabled);
            interval.Value = 2.5m;
            Set(f, "numericUpDownRestStopLength", 30);
            OkCarries(pm, f, m => Assert.Equal("True True 2.5 30",
                m.OvernightStays + " " + m.RestStops + " " + m.RestStopInterval + " " + m.RestStopLength));
        }

        [Fact]
        public void DrivingCostsStoreTheChosenUnits()
        {
            ParameterModel pm = new ParameterModel();
            DrivingCostsForm f = Show(new DrivingCostsForm(pm));
            TestForms.Field<ComboBox>(f, "comboBoxUnits").SelectedItem = "per US gallon of fuel";
            TestForms.Field<ComboBox>(f, "comboBoxHighwayUnits").SelectedItem = "miles per US gallon";
            TestForms.Field<Button>(f, "buttonOK").PerformClick();
            Assert.Equal(DrivingCostUnitsEnum.geoCostBasedOnUSGallons, pm.DrivingCostUnits);
            Assert.Equal(FuelConsumptionUnitsEnum.geoMilesPerGallonUS, pm.FuelConsumptionUnits);
        }

        [Fact]
        public void UserPasswordOkSetsUserPasswordAndSetUser()
        {
            ParameterModel pm = new ParameterModel();
            UserPasswordForm f = Show(new UserPasswordForm(pm));
            TestForms.Field<TextBox>(f, "textBoxUser").Text = "alice";
            TestForms.Field<TextBox>(f, "textBoxPassword").Text = "secret";
            TestForms.Field<Button>(f, "buttonOK").PerformClick();
            // Entering a user name and clicking OK also turns on ODBC_SetUser.
            Assert.Equal("alice secret True", pm.ODBC_User + " " + pm.ODBC_Password + " " + pm.ODBC_SetUser);
        }

        /// <summary>
        /// Joins the model values that the four dialogs in CancelCarriesNothing edit into one
        /// string, so a single comparison covers them all.
        /// </summary>
        static string State(ParameterModel m)
        {
            return string.Join(" ", m.NumberOfThreads, m.RestartInterval, m.PrefInterstate, m.PrefOther,
                m.PrefArterial, m.PrefToll, m.PrefFerry, m.OvernightStays, m.RestStops,
                m.RestStopInterval, m.RestStopLength, m.ODBC_SetUser, m.ODBC_User, m.ODBC_Password);
        }

        [Fact]
        public void CancelCarriesNothing()
        {
            ParameterModel pm = new ParameterModel();
            string before = State(pm);
            foreach (Form f in new Form[] { new AdvancedOptionsForm(pm), new RoadPreferenceForm(pm),
                new TimeCalcsForm(pm), new UserPasswordForm(pm) })
            {
                Show(f);
                // Changes each NumericUpDown, CheckBox and TextBox held in a private field. A
                // number goes to its maximum, or to its minimum when it is already at the maximum,
                // so its value always differs.
                foreach (FieldInfo fi in f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                {
                    object c = fi.GetValue(f);
                    if (c is NumericUpDown n)
                        n.Value = n.Value == n.Maximum ? n.Minimum : n.Maximum;
                    else if (c is CheckBox b)
                        b.Checked = !b.Checked;
                    else if (c is TextBox t)
                        t.Text = "x";
                }
                TestForms.Field<Button>(f, "buttonCancel").PerformClick();
            }
            // All four forms share pm, so any edit carried through by Cancel would change this
            // string.
            Assert.Equal(before, State(pm));
        }
    }
}
