/*
 * Shows the main window as the program builds it, running as a trial, and presses its Register,
 * Buy and Start buttons. Modal dialogs are handled by a Windows Forms timer whose ticks run inside
 * the dialog's message loop on the test thread. The browser is replaced, through the BROWSER
 * variable, by a script that records the address it is given. A full run is waited out by pumping
 * messages until the Start/Stop button turns back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MPMileage.Tests
{
    /// <summary>
    /// The main window, as the program starts it, running as a trial.
    /// </summary>
    [Collection("Registry")]
    public class MainFormTests : TrialRegistry
    {
        [Fact]
        public void StartsAsTrialWithStartOffAndRefusesAMadeUpKey()
        {
            using (MainForm form = new MainForm())
            {
                // An empty source file leaves no data source ready, and the disabled Start button
                // checked below depends on that.
                form.myPM.DataSourceFile = "";
                form.Show();
                Assert.Equal("MPMileage: Trial", form.Text);
                Assert.True(TestForms.Field<Button>(form, "buttonRegister").Visible);
                Assert.True(TestForms.Field<Button>(form, "buttonBuy").Visible);
                // No data source is ready, so there is nothing to start.
                Assert.False(TestForms.Field<Button>(form, "buttonStartStop").Enabled);

                // Register opens the key entry dialog and then a message box, both modal: a
                // timer on this thread runs inside their loops, fills in the one and notes the
                // other.
                string sAnswer = null;
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
                {
                    timer.Interval = 200;
                    timer.Tick += delegate
                    {
                        foreach (Form f in Application.OpenForms)
                        {
                            // The key entry dialog is filled in and confirmed; the message box it
                            // leads to is then handled on a later tick.
                            if (f is KeyEntry && f.Visible)
                            {
                                TestForms.Field<TextBox>(f, "textBoxName").Text = "Test User";
                                TestForms.Field<TextBox>(f, "textBoxKey").Text = "DB9C7AVMEH";
                                TestForms.Field<Button>(f, "buttonOK").PerformClick();
                                return;
                            }
                            // Any other modal form is the message box that reports the result. Its
                            // caption is kept and the box is closed so that PerformClick can
                            // return.
                            if (f.Modal && !(f is KeyEntry))
                            {
                                sAnswer = f.Text;
                                f.Close();
                                return;
                            }
                        }
                    };
                    timer.Start();
                    TestForms.Field<Button>(form, "buttonRegister").PerformClick();
                }
                Assert.Equal("MPMileage: Invalid License Key", sAnswer);
                Assert.Equal("MPMileage: Trial", form.Text);
            }
        }

        [Fact]
        public void BuyNowHandsTheVendorPageToTheBrowser()
        {
            // A browser that writes the address it is given into a file.
            string output = Path.GetTempFileName();
            // The temp file is deleted so that its reappearing shows the script has run.
            File.Delete(output);
            string browser = output + ".sh";
            // The script writes to a .part file and then renames it, so the polling below never
            // reads a half-written address.
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" > " + output + ".part && mv " + output + ".part " + output + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
            string previous = Environment.GetEnvironmentVariable("BROWSER");
            // xdg-open hands the address to the browser that BROWSER names.
            Environment.SetEnvironmentVariable("BROWSER", browser);
            try
            {
                using (MainForm form = new MainForm())
                {
                    form.myPM.DataSourceFile = "";
                    form.Show();
                    TestForms.Field<Button>(form, "buttonBuy").PerformClick();
                }
                // The address reaches the file only after the click returns, so the file is polled
                // for up to 30 seconds.
                for (DateTime until = DateTime.Now.AddSeconds(30); !File.Exists(output); Thread.Sleep(50))
                    Assert.True(DateTime.Now < until);
                Assert.Equal("http://www.vendor.example/buynow.shtml", File.ReadAllText(output).Trim());
            }
            finally
            {
                Environment.SetEnvironmentVariable("BROWSER", previous);
            }
        }

        [Fact]
        public void StartFillsTheTable()
        {
            string table = TestTable.Create(".xls", "'Alpha', 'Beta', NULL", "'Nowhere', 'Beta', NULL");
            string map = Path.GetTempFileName();
            // Alpha sits at 0,0 and Beta one degree east on the equator. Location.DistanceTo then
            // gives about 69.1 miles, or 111.2 km, which is above the 60 asserted below in either
            // unit.
            File.WriteAllText(map, "Alpha\t0\t0\nBeta\t0\t1\n");
            using (MainForm form = new MainForm())
            {
                form.myPM = TestTable.Model(DataSourceEnum.ExcelXLS, table);
                form.myPM.MapPointFile = map;
                // The controller is rebuilt from the replaced model before Show, so the run uses
                // this table and this map.
                form.myController = new Controller(form.myPM);
                form.Show();
                Button start = TestForms.Field<Button>(form, "buttonStartStop");
                Assert.True(start.Enabled);
                start.PerformClick();
                Label status = TestForms.Field<Label>(form, "lblStatus");
                // The window's timer ends the run by turning the button back into Start.
                for (DateTime until = DateTime.Now.AddSeconds(60); start.Text == "Stop"; )
                {
                    Assert.True(DateTime.Now < until);
                    // DoEvents lets the window's timer tick on this thread while the loop waits,
                    // for at most 60 seconds.
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.Equal("Processing has completed successfully.", status.Text);
            }
            List<object[]> rows = TestTable.Read(table, "SELECT Distance, Error FROM \"Sheet1$\" ORDER BY rowid");
            Assert.True((double)rows[0][0] > 60);
            Assert.Equal("Okay", rows[0][1]);
            // Nowhere is not in the map file, so its row gets no distance and the Start not found
            // label.
            Assert.Equal(new object[] { DBNull.Value, "Start not found" }, rows[1]);
        }
    }
}
