/*
 * Edits five road-type preferences of a ParameterModel in one pass: OnLoad copies the model into
 * the spin boxes when the form is shown, Reset changes only the spin boxes, and OK writes all five
 * back as doubles before closing. The model therefore ends up holding either all its old values or
 * all the new ones.
 */
using System;
using System.Windows.Forms;

namespace MPMileage
{
    /// <summary>
    /// Edits the preference given to each road type, each from 0 to 1.
    /// </summary>
    internal class RoadPreferenceForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.Label lblInterstate;
        private System.Windows.Forms.Label lblOther;
        private System.Windows.Forms.Label lblArterial;
        private System.Windows.Forms.Label lblToll;
        private System.Windows.Forms.Label lblFerry;
        private System.Windows.Forms.NumericUpDown numericUpDownInterstate;
        private System.Windows.Forms.NumericUpDown numericUpDownOther;
        private System.Windows.Forms.NumericUpDown numericUpDownArterial;
        private System.Windows.Forms.NumericUpDown numericUpDownToll;
        private System.Windows.Forms.NumericUpDown numericUpDownFerry;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Set once by the constructor, read in OnLoad and written only in buttonOK_Click.
        /// </summary>
        private ParameterModel myPM;

        internal RoadPreferenceForm(ParameterModel p)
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
            // Each control keeps its Value within 0 to 1, so the model gets back only preferences
            // in that range.
            myPM.PrefInterstate = (double)numericUpDownInterstate.Value;
            myPM.PrefOther      = (double)numericUpDownOther.Value;
            myPM.PrefArterial   = (double)numericUpDownArterial.Value;
            myPM.PrefToll       = (double)numericUpDownToll.Value;
            myPM.PrefFerry      = (double)numericUpDownFerry.Value;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Writes nothing; with the designer's DialogResult.Cancel, a ShowDialog caller can see
            // that the dialog was dismissed.
            Close();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // The Value setters throw if a stored preference lies outside the controls' 0 to 1.
            numericUpDownInterstate.Value = (decimal)myPM.PrefInterstate;
            numericUpDownOther.Value      = (decimal)myPM.PrefOther;
            numericUpDownArterial.Value   = (decimal)myPM.PrefArterial;
            numericUpDownToll.Value       = (decimal)myPM.PrefToll;
            numericUpDownFerry.Value      = (decimal)myPM.PrefFerry;
        }

        /// <summary>
        /// Reset button handler
        /// - reset the preferences back to the settings' default of 0.5
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            // Reset changes only the controls; the model keeps its preferences until OK is pressed.
            numericUpDownInterstate.Value = 0.5m;
            numericUpDownOther.Value      = 0.5m;
            numericUpDownArterial.Value   = 0.5m;
            numericUpDownToll.Value       = 0.5m;
            numericUpDownFerry.Value      = 0.5m;
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip, so the tooltip is released with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each spin box gets two decimal places, a step of 0.05 (5 with scale 2), a maximum of 1
        /// and an initial 0.5 (5 with scale 1), and its minimum is left at the control's default of
        /// 0. The Load handler attached near the end is what runs OnLoad.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.lblInterstate = new System.Windows.Forms.Label();
            this.lblOther = new System.Windows.Forms.Label();
            this.lblArterial = new System.Windows.Forms.Label();
            this.lblToll = new System.Windows.Forms.Label();
            this.lblFerry = new System.Windows.Forms.Label();
            this.numericUpDownInterstate = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownOther = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownArterial = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownToll = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownFerry = new System.Windows.Forms.NumericUpDown();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterstate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOther)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownArterial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownToll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFerry)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(145, 158);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Ca&ncel";
            this.toolTip1.SetToolTip(this.buttonCancel, "Press this to discard the above changes and to close this dialog box.");
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(20, 158);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "&OK";
            this.toolTip1.SetToolTip(this.buttonOK, "Press this to save the above changes and to close this dialog box.");
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new System.Drawing.Point(20, 189);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(75, 23);
            this.buttonReset.TabIndex = 7;
            this.buttonReset.Text = "&Reset";
            this.toolTip1.SetToolTip(this.buttonReset, "Press this to reset the road preferences to their defaults.");
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // lblInterstate
            // 
            this.lblInterstate.AutoSize = true;
            this.lblInterstate.Location = new System.Drawing.Point(18, 15);
            this.lblInterstate.Name = "lblInterstate";
            this.lblInterstate.Size = new System.Drawing.Size(118, 13);
            this.lblInterstate.TabIndex = 11;
            this.lblInterstate.Text = "Interstates (motorways):";
            // 
            // lblOther
            // 
            this.lblOther.AutoSize = true;
            this.lblOther.Location = new System.Drawing.Point(18, 44);
            this.lblOther.Name = "lblOther";
            this.lblOther.Size = new System.Drawing.Size(99, 13);
            this.lblOther.TabIndex = 12;
            this.lblOther.Text = "Other (major) roads:";
            // 
            // lblArterial
            // 
            this.lblArterial.AutoSize = true;
            this.lblArterial.Location = new System.Drawing.Point(18, 73);
            this.lblArterial.Name = "lblArterial";
            this.lblArterial.Size = new System.Drawing.Size(105, 13);
            this.lblArterial.TabIndex = 13;
            this.lblArterial.Text = "Arterial (minor) roads:";
            // 
            // lblToll
            // 
            this.lblToll.AutoSize = true;
            this.lblToll.Location = new System.Drawing.Point(18, 102);
            this.lblToll.Name = "lblToll";
            this.lblToll.Size = new System.Drawing.Size(58, 13);
            this.lblToll.TabIndex = 14;
            this.lblToll.Text = "Toll roads:";
            // 
            // lblFerry
            // 
            this.lblFerry.AutoSize = true;
            this.lblFerry.Location = new System.Drawing.Point(18, 131);
            this.lblFerry.Name = "lblFerry";
            this.lblFerry.Size = new System.Drawing.Size(44, 13);
            this.lblFerry.TabIndex = 15;
            this.lblFerry.Text = "Ferries:";
            // 
            // numericUpDownInterstate
            // 
            this.numericUpDownInterstate.DecimalPlaces = 2;
            this.numericUpDownInterstate.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownInterstate.Location = new System.Drawing.Point(138, 13);
            this.numericUpDownInterstate.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownInterstate.Name = "numericUpDownInterstate";
            this.numericUpDownInterstate.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownInterstate.TabIndex = 0;
            this.numericUpDownInterstate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.numericUpDownInterstate, "Set the preference for interstates and motorways, from 0 to 1.");
            this.numericUpDownInterstate.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // numericUpDownOther
            // 
            this.numericUpDownOther.DecimalPlaces = 2;
            this.numericUpDownOther.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownOther.Location = new System.Drawing.Point(138, 42);
            this.numericUpDownOther.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownOther.Name = "numericUpDownOther";
            this.numericUpDownOther.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownOther.TabIndex = 1;
            this.numericUpDownOther.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.numericUpDownOther, "Set the preference for other major roads, from 0 to 1.");
            this.numericUpDownOther.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // numericUpDownArterial
            // 
            this.numericUpDownArterial.DecimalPlaces = 2;
            this.numericUpDownArterial.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownArterial.Location = new System.Drawing.Point(138, 71);
            this.numericUpDownArterial.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownArterial.Name = "numericUpDownArterial";
            this.numericUpDownArterial.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownArterial.TabIndex = 2;
            this.numericUpDownArterial.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.numericUpDownArterial, "Set the preference for arterial and other minor roads, from 0 to 1.");
            this.numericUpDownArterial.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // numericUpDownToll
            // 
            this.numericUpDownToll.DecimalPlaces = 2;
            this.numericUpDownToll.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownToll.Location = new System.Drawing.Point(138, 100);
            this.numericUpDownToll.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownToll.Name = "numericUpDownToll";
            this.numericUpDownToll.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownToll.TabIndex = 3;
            this.numericUpDownToll.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.numericUpDownToll, "Set the preference for toll roads, from 0 to 1.");
            this.numericUpDownToll.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // numericUpDownFerry
            // 
            this.numericUpDownFerry.DecimalPlaces = 2;
            this.numericUpDownFerry.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownFerry.Location = new System.Drawing.Point(138, 129);
            this.numericUpDownFerry.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownFerry.Name = "numericUpDownFerry";
            this.numericUpDownFerry.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownFerry.TabIndex = 4;
            this.numericUpDownFerry.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.numericUpDownFerry, "Set the preference for ferries, from 0 to 1.");
            this.numericUpDownFerry.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // RoadPreferenceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(240, 224);
            this.ControlBox = false;
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.numericUpDownFerry);
            this.Controls.Add(this.numericUpDownToll);
            this.Controls.Add(this.numericUpDownArterial);
            this.Controls.Add(this.numericUpDownOther);
            this.Controls.Add(this.numericUpDownInterstate);
            this.Controls.Add(this.lblFerry);
            this.Controls.Add(this.lblToll);
            this.Controls.Add(this.lblArterial);
            this.Controls.Add(this.lblOther);
            this.Controls.Add(this.lblInterstate);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Name = "RoadPreferenceForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Road Preferences";
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterstate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOther)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownArterial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownToll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFerry)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
