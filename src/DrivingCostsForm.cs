/*
 * Edits the driving-cost and fuel-consumption values of a shared ParameterModel in a dialog.
 * OnLoad copies the model's values into the controls, and only the OK handler writes them back, so
 * Cancel leaves the model unchanged. The highway and city unit lists mirror each other, so the
 * model keeps a single fuel-unit index. SetGUI enables the consumption inputs only when the cost
 * is priced per amount of fuel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace MPMileage
{
	internal class DrivingCostsForm : Form
    {
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label lblCost;
		private System.Windows.Forms.NumericUpDown numericUpDownCost;
        private System.Windows.Forms.ComboBox comboBoxUnits;
		private System.Windows.Forms.Label lblFuel;
        private System.Windows.Forms.Label lblHighway;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.NumericUpDown numericUpDownHighway;
        private System.Windows.Forms.NumericUpDown numericUpDownCity;
        private System.Windows.Forms.ComboBox comboBoxHighwayUnits;
        private System.Windows.Forms.ComboBox comboBoxCityUnits;
        private Button buttonHelp;
        private ToolTip toolTip1;
        /// <summary>
        /// Read in OnLoad and written only by buttonOK_Click.
        /// </summary>
        private ParameterModel myPM;

		/// <inheritdoc />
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrivingCostsForm));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.lblCost = new System.Windows.Forms.Label();
			this.numericUpDownCost = new System.Windows.Forms.NumericUpDown();
            this.comboBoxUnits = new System.Windows.Forms.ComboBox();
            this.lblFuel = new System.Windows.Forms.Label();
            this.lblHighway = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.numericUpDownHighway = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownCity = new System.Windows.Forms.NumericUpDown();
            this.comboBoxHighwayUnits = new System.Windows.Forms.ComboBox();
            this.comboBoxCityUnits = new System.Windows.Forms.ComboBox();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHighway)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCity)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(147, 104);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Ca&ncel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(43, 104);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "&OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // lblCost
            // 
            this.lblCost.AutoSize = true;
            this.lblCost.Location = new System.Drawing.Point(14, 14);
            this.lblCost.Name = "lblCost";
            this.lblCost.Size = new System.Drawing.Size(31, 13);
            this.lblCost.TabIndex = 13;
            this.lblCost.Text = "Cost:";
            // 
            // numericUpDownCost
            // 
            this.numericUpDownCost.DecimalPlaces = 2;
            this.numericUpDownCost.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownCost.Location = new System.Drawing.Point(48, 12);
            this.numericUpDownCost.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            131072});
            this.numericUpDownCost.Name = "numericUpDownCost";
            this.numericUpDownCost.Size = new System.Drawing.Size(59, 20);
            this.numericUpDownCost.TabIndex = 0;
            this.numericUpDownCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.numericUpDownCost, "Driving cost.");
            // 
            // comboBoxUnits
            // 
            this.comboBoxUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnits.FormattingEnabled = true;
            this.comboBoxUnits.Items.AddRange(new object[] {
            "per mile",
            "per liter of fuel",
            "per US gallon of fuel",
            "per UK gallon of fuel"});
            this.comboBoxUnits.Location = new System.Drawing.Point(112, 12);
            this.comboBoxUnits.Name = "comboBoxUnits";
            this.comboBoxUnits.Size = new System.Drawing.Size(121, 21);
            this.comboBoxUnits.TabIndex = 1;
            this.toolTip1.SetToolTip(this.comboBoxUnits, "Units for the specified cost value.");
            this.comboBoxUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxUnits_SelectedIndexChanged);
            // 
            // lblFuel
            // 
            this.lblFuel.AutoSize = true;
            this.lblFuel.Location = new System.Drawing.Point(17, 45);
            this.lblFuel.Name = "lblFuel";
            this.lblFuel.Size = new System.Drawing.Size(94, 13);
            this.lblFuel.TabIndex = 16;
            this.lblFuel.Text = "Fuel Consumption:";
            // 
            // lblHighway
            // 
            this.lblHighway.AutoSize = true;
            this.lblHighway.Location = new System.Drawing.Point(112, 46);
            this.lblHighway.Name = "lblHighway";
            this.lblHighway.Size = new System.Drawing.Size(51, 13);
            this.lblHighway.TabIndex = 17;
            this.lblHighway.Text = "Highway:";
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new System.Drawing.Point(112, 72);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(27, 13);
            this.lblCity.TabIndex = 18;
            this.lblCity.Text = "City:";
            // 
            // numericUpDownHighway
            // 
            this.numericUpDownHighway.Location = new System.Drawing.Point(166, 44);
            this.numericUpDownHighway.Name = "numericUpDownHighway";
            this.numericUpDownHighway.Size = new System.Drawing.Size(67, 20);
            this.numericUpDownHighway.TabIndex = 2;
            this.numericUpDownHighway.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.numericUpDownHighway, "Fuel economy for highway driving.");
            // 
            // numericUpDownCity
            // 
            this.numericUpDownCity.Location = new System.Drawing.Point(166, 70);
            this.numericUpDownCity.Name = "numericUpDownCity";
            this.numericUpDownCity.Size = new System.Drawing.Size(67, 20);
            this.numericUpDownCity.TabIndex = 4;
            this.numericUpDownCity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.numericUpDownCity, "Fuel economy for city driving.");
            // 
            // comboBoxHighwayUnits
            // 
            this.comboBoxHighwayUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHighwayUnits.FormattingEnabled = true;
            this.comboBoxHighwayUnits.Items.AddRange(new object[] {
            "liters per 100km",
            "liters per 10km",
            "miles per US gallon",
            "miles per UK gallon"});
            this.comboBoxHighwayUnits.Location = new System.Drawing.Point(239, 44);
            this.comboBoxHighwayUnits.Name = "comboBoxHighwayUnits";
            this.comboBoxHighwayUnits.Size = new System.Drawing.Size(117, 21);
            this.comboBoxHighwayUnits.TabIndex = 3;
            this.toolTip1.SetToolTip(this.comboBoxHighwayUnits, "Units for the highway fuel economy value.");
            this.comboBoxHighwayUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxHighwayUnits_SelectedIndexChanged);
            // 
            // comboBoxCityUnits
            // 
            this.comboBoxCityUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCityUnits.FormattingEnabled = true;
            this.comboBoxCityUnits.Items.AddRange(new object[] {
            "liters per 100km",
            "liters per 10km",
            "miles per US gallon",
            "miles per UK gallon"});
            this.comboBoxCityUnits.Location = new System.Drawing.Point(239, 69);
            this.comboBoxCityUnits.Name = "comboBoxCityUnits";
            this.comboBoxCityUnits.Size = new System.Drawing.Size(117, 21);
            this.comboBoxCityUnits.TabIndex = 5;
            this.toolTip1.SetToolTip(this.comboBoxCityUnits, "Units for the city fuel economy value.");
            this.comboBoxCityUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxCityUnits_SelectedIndexChanged);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(251, 104);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 8;
            this.buttonHelp.Text = "&Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // DrivingCostsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 140);
            this.ControlBox = false;
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.comboBoxCityUnits);
            this.Controls.Add(this.comboBoxHighwayUnits);
            this.Controls.Add(this.numericUpDownCity);
            this.Controls.Add(this.numericUpDownHighway);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.lblHighway);
            this.Controls.Add(this.lblFuel);
            this.Controls.Add(this.comboBoxUnits);
            this.Controls.Add(this.numericUpDownCost);
            this.Controls.Add(this.lblCost);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DrivingCostsForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Driving Costs";
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHighway)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		/// <summary>
		/// The model must be assigned before the form is shown, because the Load handler reads it.
		/// </summary>
		internal DrivingCostsForm(ParameterModel p)
		{
			InitializeComponent();
			myPM = p;
		}

        /// <summary>
        /// Index 0 is the per-distance unit; indices 1 to 3 price fuel, so consumption figures are
        /// needed only for those.
        /// </summary>
        private void SetGUI()
        {
            // Make consumption fields inactive if cost is per mile or km
            bool enableCost = comboBoxUnits.SelectedIndex > 0;
            comboBoxHighwayUnits.Enabled = enableCost;
            comboBoxCityUnits.Enabled = enableCost;
            lblCity.Enabled = enableCost;
            lblHighway.Enabled = enableCost;
            lblFuel.Enabled = enableCost;
            numericUpDownCity.Enabled = enableCost;
            numericUpDownHighway.Enabled = enableCost;
        }

        private void buttonOK_Click(object sender, EventArgs e)
		{
			myPM.DrivingCost = (double) numericUpDownCost.Value;
            // This cast relies on the combo item order matching the order of DrivingCostUnitsEnum.
            myPM.DrivingCostUnits = (DrivingCostUnitsEnum)comboBoxUnits.SelectedIndex;
            myPM.FuelConsumptionCity = (double)numericUpDownCity.Value;
            myPM.FuelConsumptionHighway = (double)numericUpDownHighway.Value;
            // Only the highway index is stored, because the two unit combos are always kept equal.
            myPM.FuelConsumptionUnitsCB = comboBoxHighwayUnits.SelectedIndex;
			Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

        private void OnLoad(object sender, EventArgs e)
        {
            // Setting Value throws if the model value lies outside the control's Minimum and
            // Maximum.
            numericUpDownCost.Value = (decimal)myPM.DrivingCost;
            // Item 0 is relabelled before it is selected, so it shows the model's distance unit.
            comboBoxUnits.Items[0] = myPM.DistanceUnits == DistanceUnitsEnum.geoKm ? "per kilometer" : "per mile";
            comboBoxUnits.SelectedIndex = (int)myPM.DrivingCostUnits;
            numericUpDownCity.Value = (decimal)myPM.FuelConsumptionCity;
            numericUpDownHighway.Value = (decimal)myPM.FuelConsumptionHighway;
            comboBoxHighwayUnits.SelectedIndex = myPM.FuelConsumptionUnitsCB;
            comboBoxCityUnits.SelectedIndex = myPM.FuelConsumptionUnitsCB;
            SetGUI();
        }

        private void comboBoxUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetGUI();
        }

        /// <summary>
        /// The two mirror handlers do not loop, because assigning an index equal to the current one
        /// raises no further change event.
        /// </summary>
        private void comboBoxHighwayUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxCityUnits.SelectedIndex = comboBoxHighwayUnits.SelectedIndex;
        }

        private void comboBoxCityUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxHighwayUnits.SelectedIndex = comboBoxCityUnits.SelectedIndex;
        }

        /// <summary>
        /// Opens the help file from the executable's folder at the driving-costs topic.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            string path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            Help.ShowHelp(this, path + @"\MPMileage.chm", HelpNavigator.Topic, "Setting_the_Driving_Costs.htm");
        }
    }
}
