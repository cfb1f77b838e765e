/*
 * Lets the user edit two settings of a shared ParameterModel, the number of processing threads and
 * the restart interval. OnLoad copies them into the spin boxes, and only OK writes the boxes back
 * to the model.
 */
using System;
using System.Windows.Forms;

namespace MPMileage
{
    /// <summary>
    /// Edits the processing threads and the restart interval of the parameter model.
    /// </summary>
    internal class AdvancedOptionsForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label lblThreads;
        private System.Windows.Forms.Label lblRestartInterval;
        private System.Windows.Forms.NumericUpDown numericUpDownThreads;
        private System.Windows.Forms.NumericUpDown numericUpDownRestartInterval;
        private System.Windows.Forms.ToolTip toolTip1;
        private ParameterModel myPM;

        internal AdvancedOptionsForm(ParameterModel p)
        {
            InitializeComponent();
            myPM = p;
        }

        /// <summary>
        /// The model is changed only here, so Cancel, or closing the window any other way, leaves it
        /// untouched.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The spin boxes hold the values to 1–16 threads and 0–100000 for the interval,
            // stepping by 100, so the casts from decimal always fit an int.
            myPM.NumberOfThreads = (int)numericUpDownThreads.Value;
            myPM.RestartInterval = (int)numericUpDownRestartInterval.Value;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // The model's values must lie within each box's range; setting Value outside
            // Minimum..Maximum throws, so loading would fail.
            numericUpDownThreads.Value = myPM.NumberOfThreads;
            numericUpDownRestartInterval.Value = myPM.RestartInterval;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.lblThreads = new System.Windows.Forms.Label();
            this.lblRestartInterval = new System.Windows.Forms.Label();
            this.numericUpDownThreads = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRestartInterval = new System.Windows.Forms.NumericUpDown();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRestartInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(145, 76);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Ca&ncel";
            this.toolTip1.SetToolTip(this.buttonCancel, "Press this to discard the above changes and to close this dialog box.");
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(20, 76);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "&OK";
            this.toolTip1.SetToolTip(this.buttonOK, "Press this to save the above changes and to close this dialog box.");
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // lblThreads
            // 
            this.lblThreads.AutoSize = true;
            this.lblThreads.Location = new System.Drawing.Point(18, 15);
            this.lblThreads.Name = "lblThreads";
            this.lblThreads.Size = new System.Drawing.Size(101, 13);
            this.lblThreads.TabIndex = 4;
            this.lblThreads.Text = "Processing threads:";
            // 
            // lblRestartInterval
            // 
            this.lblRestartInterval.AutoSize = true;
            this.lblRestartInterval.Location = new System.Drawing.Point(18, 44);
            this.lblRestartInterval.Name = "lblRestartInterval";
            this.lblRestartInterval.Size = new System.Drawing.Size(83, 13);
            this.lblRestartInterval.TabIndex = 5;
            this.lblRestartInterval.Text = "Restart interval:";
            // 
            // numericUpDownThreads
            // 
            this.numericUpDownThreads.Location = new System.Drawing.Point(138, 13);
            this.numericUpDownThreads.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numericUpDownThreads.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownThreads.Name = "numericUpDownThreads";
            this.numericUpDownThreads.Size = new System.Drawing.Size(82, 20);
            this.numericUpDownThreads.TabIndex = 0;
            this.numericUpDownThreads.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.numericUpDownThreads, "Set the number of threads to be used for computation.");
            this.numericUpDownThreads.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownRestartInterval
            // 
            this.numericUpDownRestartInterval.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownRestartInterval.Location = new System.Drawing.Point(138, 42);
            this.numericUpDownRestartInterval.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownRestartInterval.Name = "numericUpDownRestartInterval";
            this.numericUpDownRestartInterval.Size = new System.Drawing.Size(82, 20);
            this.numericUpDownRestartInterval.TabIndex = 1;
            this.numericUpDownRestartInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.numericUpDownRestartInterval, "Set the restart interval used during computation.");
            this.numericUpDownRestartInterval.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // AdvancedOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(240, 112);
            this.ControlBox = false;
            this.Controls.Add(this.numericUpDownRestartInterval);
            this.Controls.Add(this.numericUpDownThreads);
            this.Controls.Add(this.lblRestartInterval);
            this.Controls.Add(this.lblThreads);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Name = "AdvancedOptionsForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Advanced Options";
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreads)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRestartInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
