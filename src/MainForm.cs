/*
 * Runs the main window: it builds a ParameterModel and a Controller over it, checks the license
 * key on load, and copies the model's settings into the controls. Each control edit writes
 * straight back to myPM and clears the status area through ResetStatusLabels. Where enabling may
 * change, the edit also calls UpdateGUI, which works out which controls are usable from
 * _bProcessing, the key state and the route type. Start hands work to the Controller and starts
 * myTimer, whose ticks poll the Controller for row counts and completion. Stop and window closing
 * both halt the Controller and wait for it before clearing _bProcessing.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.IO;


namespace MPMileage
{
    partial class MainForm : Form
    {
        #region Data Members
        /// <summary>
        /// Settings the controls edit; the Controller is built from this same object in the
        /// constructor.
        /// </summary>
        internal ParameterModel myPM;
        internal Controller myController;
        /// <summary>
        /// Created in MainForm_Load, not the constructor, so it is null until Load runs; UpdateGUI
        /// reads it on every call.
        /// </summary>
        internal KeyVerifier myKV;

        /// <summary>
        /// True from Start until the run ends, is stopped, or the window closes; UpdateGUI reads it
        /// to lock the controls while a run is active.
        /// </summary>
        private bool _bProcessing;
        /// <summary>
        /// Set when processing starts; myTimer_Tick divides RowsCompleted by the seconds since this
        /// moment to get the rate.
        /// </summary>
        private DateTime _dtStartTime;
        #endregion

        public MainForm()
        {
            InitializeComponent();

            // Create and initialize the relevant objects.
            myPM = new ParameterModel();
            // myPM must exist before this line, since the Controller is constructed from it.
            myController = new Controller(myPM);

            _bProcessing = false;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Must be set before the SelectedIndex assignments below: each one fires its
            // SelectedIndexChanged handler, which calls UpdateGUI, which reads myKV.
            myKV = new KeyVerifier();
            if (!myKV.CheckKeyOkay())
            {
                // A failed key check closes the window before any settings are shown; the return
                // skips the rest of Load.
                this.Close();
                return;
            }

            // Turn off some controls now, for the sake of a faster appearance time.
            buttonRegister.Visible = myKV.TrialLicense;
            buttonBuy.Visible = myKV.TrialLicense;

            // Update the main GUI parameters, using the ParameterModel.
            textBoxMapPointFile.Text = myPM.MapPointFile;
            // Enum values are used directly as list positions, so their numeric order must match
            // the item order in the combo boxes (for route type: Quickest, Shortest, Preferred
            // Roads, Straight Line); a value outside the item range makes the SelectedIndex setter
            // throw.
            comboBoxRouteType.SelectedIndex = (int)myPM.RouteType;
            comboBoxDistUnits.SelectedIndex = (int)myPM.DistanceUnits;
            comboBoxTimeUnits.SelectedIndex = (int)myPM.TimeUnits;

            // Check to see if everything is ready to process.
            myController.DataManager.AttemptToOpenEverything();

            // Called once more after AttemptToOpenEverything, so the database description, comment
            // and Start button show the result of that attempt.
            UpdateGUI();
        }

        #region GUI Helper Functions
        private void UpdateGUI()
        {
            // False while a run is active or the trial has expired; nearly every control below is
            // gated on it.
            bool bEnabled = !_bProcessing && !myKV.Expired;

            // First turn some of the things on/off based on the current settings.
            buttonPreferences.Enabled = bEnabled && myPM.RouteType == RouteTypeEnum.geoSegmentPreferred;
            // A straight-line route has no road speeds, costs or rest times, so those buttons stay
            // off for it; preferences apply only to the preferred-roads route.
            buttonSpeeds.Enabled = bEnabled && myPM.RouteType != RouteTypeEnum.geoSegmentStraight;
            buttonCosts.Enabled = bEnabled && myPM.CostRequested && myPM.RouteType != RouteTypeEnum.geoSegmentStraight;
            buttonTimes.Enabled = bEnabled && myPM.TimeRequested && myPM.RouteType != RouteTypeEnum.geoSegmentStraight;
            comboBoxTimeUnits.Enabled = bEnabled && myPM.TimeRequested && myPM.RouteType != RouteTypeEnum.geoSegmentStraight;
            comboBoxDistUnits.Enabled = bEnabled && myPM.DistanceRequested;
            // These labels ignore bEnabled, so during a run they stay lit even though their combo
            // boxes are disabled.
            lblTimeUnits.Enabled = myPM.TimeRequested && myPM.RouteType != RouteTypeEnum.geoSegmentStraight;
            lblDistUnits.Enabled = myPM.DistanceRequested;

            lblDatabase.Text = myController.DataManager.DatabaseDescription;
            lblComment.Text = myController.DataManager.StillRequiredComment;

            // While processing, bEnabled is false, so this is true and the button stays clickable
            // as Stop even if ReadyToProcess is false; when idle it is enabled only if the data
            // manager reports readiness.
            buttonStartStop.Enabled = myController.DataManager.ReadyToProcess || !bEnabled;

            // Now enable/disable the GUI controls.
            buttonAdvanced.Enabled = bEnabled;
            buttonAbout.Enabled = bEnabled;
            buttonHelp.Enabled = bEnabled;
            buttonDatabase.Enabled = bEnabled;
            buttonExit.Enabled = bEnabled;
            buttonNewMapFile.Enabled = bEnabled;
            textBoxMapPointFile.Enabled = bEnabled;
            comboBoxRouteType.Enabled = bEnabled;
            // Intentionally last: an expired trial turns Start off, whatever the above set.

            if (myKV.Expired)
                buttonStartStop.Enabled = false;

            // This code updates the title based on the trial-ability of the software.
            if (myKV.Expired)
                this.Text = "MPMileage: Trial, EXPIRED";
            else if (myKV.TrialLicense)
                this.Text = "MPMileage: Trial";
            else
                this.Text = "MPMileage";

            // Show or hide the register and buy buttons, as necessary.
            buttonRegister.Visible = myKV.TrialLicense;
            buttonBuy.Visible = myKV.TrialLicense;
        }

        /// <summary>
        /// Puts the status area back to its idle look after any setting changes, so counts from an
        /// earlier run are not shown against new settings.
        /// </summary>
        private void ResetStatusLabels()
        {
            lblStatus.Text = "(not running)";
            lblStatus2.Text = "";
            lblStatus3.Text = "";
            // Value goes to 0 before the range is reset; Minimum is only ever set to 0 in this
            // form, so 0 is always in range here.
            progressBar1.Value = 0;
            progressBar1.Minimum = 0;
            progressBar1.Maximum = 100;
        }
        #endregion


        #region Main Form Button Handlers

        /// <summary>
        /// This about box displays the version information.
        /// </summary>
        private void buttonAbout_Click(object sender, EventArgs e)
        {
            using (AboutBox myBox = new AboutBox(myKV))
            {
                myBox.ShowDialog();
            }
        }

        /// <summary>
        /// Adjust the Advanced options.
        /// </summary>
        private void buttonAdvanced_Click(object sender, EventArgs e)
        {
            // The dialog's result is ignored; the status labels are cleared whether the user
            // accepted or cancelled.
            using (AdvancedOptionsForm myForm = new AdvancedOptionsForm(myPM))
            {
                myForm.ShowDialog();
                ResetStatusLabels();
            }
        }


        /// <summary>
        /// Save the parameter model and close the program.
        /// </summary>
        private void buttonExit_Click(object sender, EventArgs e)
        {
            // Settings are saved before Close, so they are written before FormClosing runs.
            myPM.SaveSettings();
            Close();
        }


        /// <summary>
        /// This function opens the browsing dialog box and allows the user to search for input files.
        /// </summary>
        private void buttonNewMapFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog myFileDialog = new OpenFileDialog())
            {
                myFileDialog.Filter = "MapPoint Files (*.ptm)|*.ptm|All files (*.*)|*.*";
                myFileDialog.ShowReadOnly = false;
                myFileDialog.Multiselect = false;
                myFileDialog.CheckFileExists = true;
                myFileDialog.Title = "Select the input MapPoint file";
                myFileDialog.FilterIndex = 1;

                // A trailing backslash marks the text as a folder: for example C:\maps\ opens the
                // dialog in that folder, while C:\maps\a.ptm preselects that file. Empty text
                // falls back to the last remembered folder.
                string sFile = textBoxMapPointFile.Text.Trim();
                if (sFile.Length > 0)
                {
                    if (sFile[sFile.Length - 1] != '\\')   // if not a directory
                        myFileDialog.FileName = sFile;
                    else
                        myFileDialog.InitialDirectory = sFile;
                }
                else
                    myFileDialog.InitialDirectory = myPM.DefaultDirectory;

                if (myFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Setting the text also fires textBoxMapPointFile_TextChanged if the text
                    // changed, which writes the same path to myPM and clears the labels.
                    textBoxMapPointFile.Text = myFileDialog.FileName;
                    myPM.MapPointFile = myFileDialog.FileName;
                    // Remembered so the next browse starts in this folder when the text box is
                    // empty.
                    myPM.DefaultDirectory = Path.GetDirectoryName(myFileDialog.FileName);

                    ResetStatusLabels();
                }
            }
        }


        /// <summary>
        /// Runs on every keystroke, so myPM always holds exactly what is typed, including partial
        /// or invalid paths.
        /// </summary>
        private void textBoxMapPointFile_TextChanged(object sender, EventArgs e)
        {
            myPM.MapPointFile = textBoxMapPointFile.Text;
            ResetStatusLabels();
        }

        private void comboBoxRouteType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // UpdateGUI follows because the route type decides which of the speed, preference,
            // cost and time controls are enabled.
            myPM.RouteType = (RouteTypeEnum)comboBoxRouteType.SelectedIndex;
            ResetStatusLabels();
            UpdateGUI();
        }

        private void comboBoxDistUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            myPM.DistanceUnits = (DistanceUnitsEnum)comboBoxDistUnits.SelectedIndex;
            ResetStatusLabels();
            UpdateGUI();
        }

        private void comboBoxTimeUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            myPM.TimeUnits = (TimeUnitsEnum)comboBoxTimeUnits.SelectedIndex;
            ResetStatusLabels();
            UpdateGUI();
        }

        private void buttonSpeeds_Click(object sender, EventArgs e)
        {
            using (RoadSpeedForm myForm = new RoadSpeedForm(myPM))
            {
                myForm.ShowDialog();
                ResetStatusLabels();
            }
        }

        private void buttonPreferences_Click(object sender, EventArgs e)
        {
            using (RoadPreferenceForm myForm = new RoadPreferenceForm(myPM))
            {
                myForm.ShowDialog();
                ResetStatusLabels();
            }
        }

        private void buttonCosts_Click(object sender, EventArgs e)
        {
            using (DrivingCostsForm myForm = new DrivingCostsForm(myPM))
            {
                myForm.ShowDialog();
                ResetStatusLabels();
            }
        }
        private void buttonTimes_Click(object sender, EventArgs e)
        {
            using (TimeCalcsForm myForm = new TimeCalcsForm(myPM))
            {
                myForm.ShowDialog();
                ResetStatusLabels();
            }
        }
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Opens up the HTML help and goes to the index.
            string sPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The help file is expected next to the running assembly.
            Help.ShowHelpIndex(this, sPath + "\\MPMileage.chm");
        }

        private void buttonRegister_Click(object sender, EventArgs e)
        {
            using (KeyEntry keyEntry = new KeyEntry())
            {
                // Cancelling the key dialog only falls through to UpdateGUI below.
                if (keyEntry.ShowDialog() == DialogResult.OK)
                {
                    // Check the validity of the name and key.
                    if (myKV.CheckAndSetKey(keyEntry.UserName, keyEntry.Key))
                    {
                        MessageBox.Show(
                            "License Key Accepted.\nThank you for registering this copy of MPMileage.",
                            "MPMileage: License Key Accepted",
                             MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Hide the register and buy buttons since the copy is now registered.
                        buttonRegister.Visible = false;
                        buttonBuy.Visible = false;
                    }
                    else
                    {
                        MessageBox.Show(
                            "Invalid license key or name. Please try again.",
                            "MPMileage: Invalid License Key",
                             MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            // Runs in every case, so after a successful key the window title also drops its trial
            // marking, if myKV no longer reports a trial.
            UpdateGUI();
        }


        private void buttonBuy_Click(object sender, EventArgs e)
        {
            // Fortunately, this is so easy. Mono hands no address to the desktop's opener, so
            // there xdg-open passes it on to the user's browser.
            string sUrl = "http://www.vendor.example/buynow.shtml";
            if (Type.GetType("Mono.Runtime") != null)
                System.Diagnostics.Process.Start("xdg-open", sUrl);
            else
                System.Diagnostics.Process.Start(sUrl);
        }
        #endregion

        // handle the start/stop button on the main form.
        private void buttonStartStop_Click(object sender, EventArgs e)
        {
            if (_bProcessing)   // if the user wants to stop
            {
                DialogResult ExitResult = MessageBox.Show(
                    "Are you sure that you want to stop processing?\nYou can only restart processing from the beginning.",
                    "MPMileage: Stop Processing?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (ExitResult == DialogResult.Yes)
                {
                    // The timer stops first so a tick cannot overwrite the stopping message or
                    // read the Controller mid-shutdown.
                    myTimer.Stop();
                    lblStatus.Text = "Processing is stopping...";
                    lblStatus2.Text = "";
                    lblStatus3.Text = "";
                    // These labels are repainted now because this handler does not return to the
                    // message loop until the wait below finishes.
                    lblStatus.Refresh();
                    lblStatus2.Refresh();
                    lblStatus3.Refresh();

                    myController.StopProcessing();

                    // Disabled during the wait so a second click cannot start or stop again;
                    // UpdateGUI re-enables it afterwards.
                    buttonStartStop.Enabled = false;
                    buttonStartStop.Text = "Start";

                    myController.WaitUntilThreadHasStopped();


                    lblStatus.Text = "Processing was halted by the user.";

                    _bProcessing = false;
                    UpdateGUI();
                }   // end if the user decides to stop
            }
            else    // if the user wants to start
            {
                // open up the timer for the label refreshes, etc.
                buttonStartStop.Text = "Stop";
                // Set before UpdateGUI so that call locks the settings controls and keeps this
                // button live as Stop.
                _bProcessing = true;
                progressBar1.Value = 0;
                progressBar1.Minimum = 0;
                progressBar1.Maximum = 100;
                UpdateGUI();

                myController.StartProcessing();
                myTimer.Start();
                // The first tick comes only after this handler returns to the message loop, so the
                // start time is always set before myTimer_Tick reads it.
                _dtStartTime = DateTime.Now;
            }
        }


        private void myTimer_Tick(object sender, EventArgs e)
        {
            // When finished, the final counts are shown and AttemptToOpenEverything checks again
            // whether everything is ready, so UpdateGUI can re-enable Start for another run.
            if (myController.Finished)
            {
                myTimer.Stop();
                buttonStartStop.Text = "Start";
                if (myController.Error)
                    lblStatus.Text = "An error occurred.";
                else if (myController.StoppedByUser)
                    lblStatus.Text = "Processing was halted by the user.";
                else
                    lblStatus.Text = "Processing has completed successfully.";
                lblStatus2.Text = "";
                lblStatus3.Text = "";
                progressBar1.Maximum = myController.TotalDataRows;
                progressBar1.Value = myController.RowsCompleted;
                _bProcessing = false;
                myController.DataManager.AttemptToOpenEverything();
                UpdateGUI();
            }
            else
            {
                progressBar1.Maximum = myController.TotalDataRows;
                progressBar1.Value = myController.RowsCompleted;
                // The zero check keeps the ratio at 0 before any row is done, which also avoids
                // 0/0 when TotalDataRows is 0. Example: 250 of 1000 rows gives 0.25, shown by P2
                // as 25.00%.
                double dPercentComplete = (myController.RowsCompleted == 0)
                    ? 0 : (double)myController.RowsCompleted / (double)myController.TotalDataRows;
                lblStatus.Text = "Rows Processed: " + myController.RowsCompleted.ToString()
                    + " of " + myController.TotalDataRows.ToString()
                    + "     (" + dPercentComplete.ToString("P2") + " processed)";
                lblStatus2.Text = "( " + myController.RowsSkipped.ToString() + " skipped )";
                double dSecs = (DateTime.Now - _dtStartTime).TotalSeconds;
                // The rate is shown only after the first second, so a tiny elapsed time cannot
                // give a huge figure. Example: 300 rows in 12 seconds shows 25.0 rows/second.
                if (dSecs > 1.0)
                {
                    double dRate = myController.RowsCompleted / dSecs;
                    lblStatus3.Text = "Processing Rate: " + dRate.ToString("F1") + " rows/second";
                }
            }
        }

        private void buttonDatabase_Click(object sender, EventArgs e)
        {
            // The form gets both the settings and the data manager; UpdateGUI afterwards refreshes
            // the database description, the comment and whether Start is enabled.
            using (DataForm myForm = new DataForm(myPM, myController.DataManager))
            {
                myForm.ShowDialog();
                ResetStatusLabels();
                UpdateGUI();
            }
        }

        /// <summary>
        /// Repeats the stop steps of buttonStartStop_Click without asking for confirmation and
        /// without cancelling the close, so the window waits for the Controller before it goes
        /// away. Exit is disabled during a run, so this path is reached by other ways of closing
        /// the window.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_bProcessing)   // if we're still processing
            {
                myTimer.Stop();
                lblStatus.Text = "Processing is stopping...";
                lblStatus2.Text = "";
                lblStatus3.Text = "";
                lblStatus.Refresh();
                lblStatus2.Refresh();
                lblStatus3.Refresh();

                myController.StopProcessing();

                buttonStartStop.Enabled = false;
                buttonStartStop.Text = "Start";

                myController.WaitUntilThreadHasStopped();


                lblStatus.Text = "Processing was halted by the user.";

                _bProcessing = false;

            } // end if we're still processing
        }
    }
}
