/*
 * Shows a ParameterModel's overnight-stay and rest-stop settings in two check boxes and two
 * numeric boxes when the form loads, and writes all four back to the model only when OK is
 * clicked. The constructor stores the model and the Load handler copies it into the controls.
 * SetGUI runs on Load and on each change of the rest-stop box, so the interval and length controls
 * follow that box. Each button also carries a DialogResult, which becomes the form's result when
 * it is shown modally.
 */
using System;
using System.Windows.Forms;

namespace MPMileage
{
    /// <summary>
    /// Edits the overnight stays and the rest stops (interval in hours, length in minutes) of the
    /// parameter model.
    /// </summary>
    internal class TimeCalcsForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.CheckBox checkBoxOvernightStays;
        private System.Windows.Forms.CheckBox checkBoxRestStops;
        private System.Windows.Forms.Label lblRestStopInterval;
        private System.Windows.Forms.Label lblRestStopLength;
        private System.Windows.Forms.Label lblHours;
        private System.Windows.Forms.Label lblMinutes;
        private System.Windows.Forms.NumericUpDown numericUpDownRestStopInterval;
        private System.Windows.Forms.NumericUpDown numericUpDownRestStopLength;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Read by OnLoad and written by buttonOK_Click, so it must be set before the form is first
        /// shown.
        /// </summary>
        private ParameterModel myPM;

        internal TimeCalcsForm(ParameterModel p)
        {
            InitializeComponent();
            myPM = p;
        }

        /// <summary>
        /// The interval and length controls are active only while rest stops are on.
        /// </summary>
        private void SetGUI()
        {
            bool enableRestStops = checkBoxRestStops.Checked;
            lblRestStopInterval.Enabled = enableRestStops;
            lblRestStopLength.Enabled = enableRestStops;
            lblHours.Enabled = enableRestStops;
            lblMinutes.Enabled = enableRestStops;
            numericUpDownRestStopInterval.Enabled = enableRestStops;
            numericUpDownRestStopLength.Enabled = enableRestStops;
        }

        /// <summary>
        /// The model is changed only here, so Cancel, or closing the window any other way, leaves it
        /// untouched.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            myPM.OvernightStays = checkBoxOvernightStays.Checked;
            myPM.RestStops = checkBoxRestStops.Checked;
            // The numeric boxes hold decimals and the model takes doubles; with two decimal
            // places, a value such as 4.25 hours passes through unchanged.
            myPM.RestStopInterval = (double)numericUpDownRestStopInterval.Value;
            myPM.RestStopLength = (double)numericUpDownRestStopLength.Value;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            checkBoxOvernightStays.Checked = myPM.OvernightStays;
            checkBoxRestStops.Checked = myPM.RestStops;
            // The controls' ranges are the ones the model's setters clamp to (0.25 to 8 hours, 1 to
            // 120 minutes); the Value setters throw for a stored value outside them.
            numericUpDownRestStopInterval.Value = (decimal)myPM.RestStopInterval;
            numericUpDownRestStopLength.Value = (decimal)myPM.RestStopLength;
            // Needed because the rest-stop box starts unchecked. Loading a model with rest stops
            // off then raises no CheckedChanged, and without this call the interval and length
            // controls would stay enabled.
            SetGUI();
        }

        private void checkBoxRestStops_CheckedChanged(object sender, EventArgs e)
        {
            SetGUI();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the ToolTip, so disposing it releases the tooltip as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Value set here for each numeric box is only a default that OnLoad replaces from the
        /// model. ControlBox is off, so the title bar has no close button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.checkBoxOvernightStays = new System.Windows.Forms.CheckBox();
            this.checkBoxRestStops = new System.Windows.Forms.CheckBox();
            this.lblRestStopInterval = new System.Windows.Forms.Label();
            this.lblRestStopLength = new System.Windows.Forms.Label();
            this.lblHours = new System.Windows.Forms.Label();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.numericUpDownRestStopInterval = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRestStopLength = new System.Windows.Forms.NumericUpDown();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRestStopInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRestStopLength)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(160, 128);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Ca&ncel";
            this.toolTip1.SetToolTip(this.buttonCancel, "Press this to discard the above changes and to close this dialog box.");
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(20, 128);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "&OK";
            this.toolTip1.SetToolTip(this.buttonOK, "Press this to save the above changes and to close this dialog box.");
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // checkBoxOvernightStays
            // 
            this.checkBoxOvernightStays.AutoSize = true;
            this.checkBoxOvernightStays.Location = new System.Drawing.Point(20, 14);
            this.checkBoxOvernightStays.Name = "checkBoxOvernightStays";
            this.checkBoxOvernightStays.Size = new System.Drawing.Size(136, 17);
            this.checkBoxOvernightStays.TabIndex = 0;
            this.checkBoxOvernightStays.Text = "Include overnight stays";
            this.toolTip1.SetToolTip(this.checkBoxOvernightStays, "Set this checkbox to take overnight stays into account in the driving time.");
            this.checkBoxOvernightStays.UseVisualStyleBackColor = true;
            // 
            // checkBoxRestStops
            // 
            this.checkBoxRestStops.AutoSize = true;
            this.checkBoxRestStops.Location = new System.Drawing.Point(20, 40);
            this.checkBoxRestStops.Name = "checkBoxRestStops";
            this.checkBoxRestStops.Size = new System.Drawing.Size(111, 17);
            this.checkBoxRestStops.TabIndex = 1;
            this.checkBoxRestStops.Text = "Include rest stops";
            this.toolTip1.SetToolTip(this.checkBoxRestStops, "Set this checkbox to insert rest stops into the driving time.");
            this.checkBoxRestStops.UseVisualStyleBackColor = true;
            this.checkBoxRestStops.CheckedChanged += new System.EventHandler(this.checkBoxRestStops_CheckedChanged);
            // 
            // lblRestStopInterval
            // 
            this.lblRestStopInterval.AutoSize = true;
            this.lblRestStopInterval.Location = new System.Drawing.Point(36, 68);
            this.lblRestStopInterval.Name = "lblRestStopInterval";
            this.lblRestStopInterval.Size = new System.Drawing.Size(84, 13);
            this.lblRestStopInterval.TabIndex = 6;
            this.lblRestStopInterval.Text = "Rest stop every:";
            // 
            // lblRestStopLength
            // 
            this.lblRestStopLength.AutoSize = true;
            this.lblRestStopLength.Location = new System.Drawing.Point(36, 97);
            this.lblRestStopLength.Name = "lblRestStopLength";
            this.lblRestStopLength.Size = new System.Drawing.Size(88, 13);
            this.lblRestStopLength.TabIndex = 7;
            this.lblRestStopLength.Text = "Rest stop length:";
            // 
            // lblHours
            // 
            this.lblHours.AutoSize = true;
            this.lblHours.Location = new System.Drawing.Point(203, 68);
            this.lblHours.Name = "lblHours";
            this.lblHours.Size = new System.Drawing.Size(33, 13);
            this.lblHours.TabIndex = 8;
            this.lblHours.Text = "hours";
            // 
            // lblMinutes
            // 
            this.lblMinutes.AutoSize = true;
            this.lblMinutes.Location = new System.Drawing.Point(203, 97);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(43, 13);
            this.lblMinutes.TabIndex = 9;
            this.lblMinutes.Text = "minutes";
            // 
            // numericUpDownRestStopInterval
            // 
            this.numericUpDownRestStopInterval.DecimalPlaces = 2;
            this.numericUpDownRestStopInterval.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numericUpDownRestStopInterval.Location = new System.Drawing.Point(138, 66);
            this.numericUpDownRestStopInterval.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numericUpDownRestStopInterval.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numericUpDownRestStopInterval.Name = "numericUpDownRestStopInterval";
            this.numericUpDownRestStopInterval.Size = new System.Drawing.Size(59, 20);
            this.numericUpDownRestStopInterval.TabIndex = 2;
            this.numericUpDownRestStopInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.numericUpDownRestStopInterval, "Set the driving time between rest stops, from 0.25 to 8 hours.");
            this.numericUpDownRestStopInterval.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // numericUpDownRestStopLength
            // 
            this.numericUpDownRestStopLength.Location = new System.Drawing.Point(138, 95);
            this.numericUpDownRestStopLength.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numericUpDownRestStopLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownRestStopLength.Name = "numericUpDownRestStopLength";
            this.numericUpDownRestStopLength.Size = new System.Drawing.Size(59, 20);
            this.numericUpDownRestStopLength.TabIndex = 3;
            this.numericUpDownRestStopLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.numericUpDownRestStopLength, "Set the length of each rest stop, from 1 to 120 minutes.");
            this.numericUpDownRestStopLength.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // TimeCalcsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(255, 164);
            this.ControlBox = false;
            this.Controls.Add(this.numericUpDownRestStopLength);
            this.Controls.Add(this.numericUpDownRestStopInterval);
            this.Controls.Add(this.lblMinutes);
            this.Controls.Add(this.lblHours);
            this.Controls.Add(this.lblRestStopLength);
            this.Controls.Add(this.lblRestStopInterval);
            this.Controls.Add(this.checkBoxRestStops);
            this.Controls.Add(this.checkBoxOvernightStays);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Name = "TimeCalcsForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Overnight and Rest Stops";
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRestStopInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRestStopLength)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
