namespace MPMileage
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.groupBoxData = new System.Windows.Forms.GroupBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.buttonDatabase = new System.Windows.Forms.Button();
            this.groupBoxMapPoint = new System.Windows.Forms.GroupBox();
            this.buttonNewMapFile = new System.Windows.Forms.Button();
            this.textBoxMapPointFile = new System.Windows.Forms.TextBox();
            this.lblMapFile = new System.Windows.Forms.Label();
            this.buttonAdvanced = new System.Windows.Forms.Button();
            this.groupBoxRouting = new System.Windows.Forms.GroupBox();
            this.buttonTimes = new System.Windows.Forms.Button();
            this.buttonCosts = new System.Windows.Forms.Button();
            this.buttonPreferences = new System.Windows.Forms.Button();
            this.buttonSpeeds = new System.Windows.Forms.Button();
            this.comboBoxTimeUnits = new System.Windows.Forms.ComboBox();
            this.comboBoxDistUnits = new System.Windows.Forms.ComboBox();
            this.comboBoxRouteType = new System.Windows.Forms.ComboBox();
            this.lblTimeUnits = new System.Windows.Forms.Label();
            this.lblDistUnits = new System.Windows.Forms.Label();
            this.lblRouteType = new System.Windows.Forms.Label();
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this.lblStatus3 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblStatus2 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.buttonStartStop = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonAbout = new System.Windows.Forms.Button();
            this.myTimer = new System.Windows.Forms.Timer(this.components);
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonRegister = new System.Windows.Forms.Button();
            this.buttonBuy = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxData.SuspendLayout();
            this.groupBoxMapPoint.SuspendLayout();
            this.groupBoxRouting.SuspendLayout();
            this.groupBoxStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxData
            // 
            this.groupBoxData.Controls.Add(this.lblComment);
            this.groupBoxData.Controls.Add(this.lblDatabase);
            this.groupBoxData.Controls.Add(this.buttonDatabase);
            this.groupBoxData.Location = new System.Drawing.Point(13, 12);
            this.groupBoxData.Name = "groupBoxData";
            this.groupBoxData.Size = new System.Drawing.Size(427, 96);
            this.groupBoxData.TabIndex = 0;
            this.groupBoxData.TabStop = false;
            this.groupBoxData.Text = "Database";
            // 
            // lblComment
            // 
            this.lblComment.Location = new System.Drawing.Point(13, 62);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(284, 27);
            this.lblComment.TabIndex = 2;
            this.lblComment.Text = "You need to select a data source.";
            // 
            // lblDatabase
            // 
            this.lblDatabase.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDatabase.Location = new System.Drawing.Point(14, 22);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(404, 33);
            this.lblDatabase.TabIndex = 1;
            this.lblDatabase.Text = "(none set)";
            // 
            // buttonDatabase
            // 
            this.buttonDatabase.Location = new System.Drawing.Point(337, 60);
            this.buttonDatabase.Name = "buttonDatabase";
            this.buttonDatabase.Size = new System.Drawing.Size(75, 23);
            this.buttonDatabase.TabIndex = 0;
            this.buttonDatabase.Text = "Change";
            this.toolTip1.SetToolTip(this.buttonDatabase, "Press this button to set all of the database parameters.");
            this.buttonDatabase.UseVisualStyleBackColor = true;
            this.buttonDatabase.Click += new System.EventHandler(this.buttonDatabase_Click);
            // 
            // groupBoxMapPoint
            // 
            this.groupBoxMapPoint.Controls.Add(this.buttonNewMapFile);
            this.groupBoxMapPoint.Controls.Add(this.textBoxMapPointFile);
            this.groupBoxMapPoint.Controls.Add(this.lblMapFile);
            this.groupBoxMapPoint.Controls.Add(this.buttonAdvanced);
            this.groupBoxMapPoint.Location = new System.Drawing.Point(14, 120);
            this.groupBoxMapPoint.Name = "groupBoxMapPoint";
            this.groupBoxMapPoint.Size = new System.Drawing.Size(426, 88);
            this.groupBoxMapPoint.TabIndex = 1;
            this.groupBoxMapPoint.TabStop = false;
            this.groupBoxMapPoint.Text = "MapPoint Map";
            // 
            // buttonNewMapFile
            // 
            this.buttonNewMapFile.Location = new System.Drawing.Point(385, 51);
            this.buttonNewMapFile.Name = "buttonNewMapFile";
            this.buttonNewMapFile.Size = new System.Drawing.Size(26, 20);
            this.buttonNewMapFile.TabIndex = 3;
            this.buttonNewMapFile.Text = "...";
            this.toolTip1.SetToolTip(this.buttonNewMapFile, "Press this to select the input MapPoint map file.");
            this.buttonNewMapFile.UseVisualStyleBackColor = true;
            this.buttonNewMapFile.Click += new System.EventHandler(this.buttonNewMapFile_Click);
            // 
            // textBoxMapPointFile
            // 
            this.textBoxMapPointFile.Location = new System.Drawing.Point(13, 51);
            this.textBoxMapPointFile.Name = "textBoxMapPointFile";
            this.textBoxMapPointFile.Size = new System.Drawing.Size(368, 20);
            this.textBoxMapPointFile.TabIndex = 2;
            this.toolTip1.SetToolTip(this.textBoxMapPointFile, "Enter the MapPoint filename, here.");
            this.textBoxMapPointFile.TextChanged += new System.EventHandler(this.textBoxMapPointFile_TextChanged);
            // 
            // lblMapFile
            // 
            this.lblMapFile.AutoSize = true;
            this.lblMapFile.Location = new System.Drawing.Point(12, 24);
            this.lblMapFile.Name = "lblMapFile";
            this.lblMapFile.Size = new System.Drawing.Size(100, 13);
            this.lblMapFile.TabIndex = 1;
            this.lblMapFile.Text = "MapPoint (ptm) File:";
            // 
            // buttonAdvanced
            // 
            this.buttonAdvanced.Location = new System.Drawing.Point(299, 14);
            this.buttonAdvanced.Name = "buttonAdvanced";
            this.buttonAdvanced.Size = new System.Drawing.Size(112, 25);
            this.buttonAdvanced.TabIndex = 1;
            this.buttonAdvanced.Text = "&Advanced Options";
            this.toolTip1.SetToolTip(this.buttonAdvanced, "Press this to set the advanced options (processing threads and restart intervals" +
                    ").");
            this.buttonAdvanced.UseVisualStyleBackColor = true;
            this.buttonAdvanced.Click += new System.EventHandler(this.buttonAdvanced_Click);
            // 
            // groupBoxRouting
            // 
            this.groupBoxRouting.Controls.Add(this.buttonTimes);
            this.groupBoxRouting.Controls.Add(this.buttonCosts);
            this.groupBoxRouting.Controls.Add(this.buttonPreferences);
            this.groupBoxRouting.Controls.Add(this.buttonSpeeds);
            this.groupBoxRouting.Controls.Add(this.comboBoxTimeUnits);
            this.groupBoxRouting.Controls.Add(this.comboBoxDistUnits);
            this.groupBoxRouting.Controls.Add(this.comboBoxRouteType);
            this.groupBoxRouting.Controls.Add(this.lblTimeUnits);
            this.groupBoxRouting.Controls.Add(this.lblDistUnits);
            this.groupBoxRouting.Controls.Add(this.lblRouteType);
            this.groupBoxRouting.Location = new System.Drawing.Point(14, 225);
            this.groupBoxRouting.Name = "groupBoxRouting";
            this.groupBoxRouting.Size = new System.Drawing.Size(341, 130);
            this.groupBoxRouting.TabIndex = 2;
            this.groupBoxRouting.TabStop = false;
            this.groupBoxRouting.Text = "Routing Parameters";
            // 
            // buttonTimes
            // 
            this.buttonTimes.Location = new System.Drawing.Point(224, 73);
            this.buttonTimes.Name = "buttonTimes";
            this.buttonTimes.Size = new System.Drawing.Size(101, 23);
            this.buttonTimes.TabIndex = 9;
            this.buttonTimes.Text = "Rest Stop Times";
            this.toolTip1.SetToolTip(this.buttonTimes, "Press this to set the overnight and rest stop settings.");
            this.buttonTimes.UseVisualStyleBackColor = true;
            this.buttonTimes.Click += new System.EventHandler(this.buttonTimes_Click);
            // 
            // buttonCosts
            // 
            this.buttonCosts.Location = new System.Drawing.Point(224, 99);
            this.buttonCosts.Name = "buttonCosts";
            this.buttonCosts.Size = new System.Drawing.Size(101, 23);
            this.buttonCosts.TabIndex = 10;
            this.buttonCosts.Text = "Costs";
            this.toolTip1.SetToolTip(this.buttonCosts, "Press this to set the driving cost parameters (fuel economy,etc).");
            this.buttonCosts.UseVisualStyleBackColor = true;
            this.buttonCosts.Click += new System.EventHandler(this.buttonCosts_Click);
            // 
            // buttonPreferences
            // 
            this.buttonPreferences.Location = new System.Drawing.Point(224, 47);
            this.buttonPreferences.Name = "buttonPreferences";
            this.buttonPreferences.Size = new System.Drawing.Size(101, 23);
            this.buttonPreferences.TabIndex = 8;
            this.buttonPreferences.Text = "Road Preferences";
            this.toolTip1.SetToolTip(this.buttonPreferences, "Press this to select the preferences for each road type.");
            this.buttonPreferences.UseVisualStyleBackColor = true;
            this.buttonPreferences.Click += new System.EventHandler(this.buttonPreferences_Click);
            // 
            // buttonSpeeds
            // 
            this.buttonSpeeds.Location = new System.Drawing.Point(224, 19);
            this.buttonSpeeds.Name = "buttonSpeeds";
            this.buttonSpeeds.Size = new System.Drawing.Size(101, 23);
            this.buttonSpeeds.TabIndex = 7;
            this.buttonSpeeds.Text = "Road Speeds";
            this.toolTip1.SetToolTip(this.buttonSpeeds, "Press this to set the road speeds for each road type.");
            this.buttonSpeeds.UseVisualStyleBackColor = true;
            this.buttonSpeeds.Click += new System.EventHandler(this.buttonSpeeds_Click);
            // 
            // comboBoxTimeUnits
            // 
            this.comboBoxTimeUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimeUnits.FormattingEnabled = true;
            this.comboBoxTimeUnits.Items.AddRange(new object[] {
            "Minutes",
            "Hours"});
            this.comboBoxTimeUnits.Location = new System.Drawing.Point(96, 73);
            this.comboBoxTimeUnits.Name = "comboBoxTimeUnits";
            this.comboBoxTimeUnits.Size = new System.Drawing.Size(114, 21);
            this.comboBoxTimeUnits.TabIndex = 6;
            this.toolTip1.SetToolTip(this.comboBoxTimeUnits, "Select the travel time units to use.");
            this.comboBoxTimeUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxTimeUnits_SelectedIndexChanged);
            // 
            // comboBoxDistUnits
            // 
            this.comboBoxDistUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDistUnits.FormattingEnabled = true;
            this.comboBoxDistUnits.Items.AddRange(new object[] {
            "Miles",
            "Kilometers"});
            this.comboBoxDistUnits.Location = new System.Drawing.Point(96, 46);
            this.comboBoxDistUnits.Name = "comboBoxDistUnits";
            this.comboBoxDistUnits.Size = new System.Drawing.Size(114, 21);
            this.comboBoxDistUnits.TabIndex = 5;
            this.toolTip1.SetToolTip(this.comboBoxDistUnits, "Select the distance units to use.");
            this.comboBoxDistUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxDistUnits_SelectedIndexChanged);
            // 
            // comboBoxRouteType
            // 
            this.comboBoxRouteType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRouteType.FormattingEnabled = true;
            this.comboBoxRouteType.Items.AddRange(new object[] {
            "Quickest Route",
            "Shortest Route",
            "Preferred Roads",
            "Straight Line"});
            this.comboBoxRouteType.Location = new System.Drawing.Point(96, 19);
            this.comboBoxRouteType.Name = "comboBoxRouteType";
            this.comboBoxRouteType.Size = new System.Drawing.Size(114, 21);
            this.comboBoxRouteType.TabIndex = 4;
            this.toolTip1.SetToolTip(this.comboBoxRouteType, "Select the route type to calculate.");
            this.comboBoxRouteType.SelectedIndexChanged += new System.EventHandler(this.comboBoxRouteType_SelectedIndexChanged);
            // 
            // lblTimeUnits
            // 
            this.lblTimeUnits.AutoSize = true;
            this.lblTimeUnits.Location = new System.Drawing.Point(12, 77);
            this.lblTimeUnits.Name = "lblTimeUnits";
            this.lblTimeUnits.Size = new System.Drawing.Size(60, 13);
            this.lblTimeUnits.TabIndex = 2;
            this.lblTimeUnits.Text = "Time Units:";
            // 
            // lblDistUnits
            // 
            this.lblDistUnits.AutoSize = true;
            this.lblDistUnits.Location = new System.Drawing.Point(13, 49);
            this.lblDistUnits.Name = "lblDistUnits";
            this.lblDistUnits.Size = new System.Drawing.Size(79, 13);
            this.lblDistUnits.TabIndex = 1;
            this.lblDistUnits.Text = "Distance Units:";
            // 
            // lblRouteType
            // 
            this.lblRouteType.AutoSize = true;
            this.lblRouteType.Location = new System.Drawing.Point(13, 23);
            this.lblRouteType.Name = "lblRouteType";
            this.lblRouteType.Size = new System.Drawing.Size(66, 13);
            this.lblRouteType.TabIndex = 0;
            this.lblRouteType.Text = "Route Type:";
            // 
            // groupBoxStatus
            // 
            this.groupBoxStatus.Controls.Add(this.lblStatus3);
            this.groupBoxStatus.Controls.Add(this.progressBar1);
            this.groupBoxStatus.Controls.Add(this.lblStatus2);
            this.groupBoxStatus.Controls.Add(this.lblStatus);
            this.groupBoxStatus.Controls.Add(this.buttonStartStop);
            this.groupBoxStatus.Location = new System.Drawing.Point(14, 376);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Size = new System.Drawing.Size(341, 114);
            this.groupBoxStatus.TabIndex = 3;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "Status";
            // 
            // lblStatus3
            // 
            this.lblStatus3.Location = new System.Drawing.Point(6, 81);
            this.lblStatus3.Name = "lblStatus3";
            this.lblStatus3.Size = new System.Drawing.Size(240, 18);
            this.lblStatus3.TabIndex = 11;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(16, 19);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(309, 19);
            this.progressBar1.TabIndex = 3;
            this.toolTip1.SetToolTip(this.progressBar1, "The current processing status.");
            // 
            // lblStatus2
            // 
            this.lblStatus2.Location = new System.Drawing.Point(88, 63);
            this.lblStatus2.Name = "lblStatus2";
            this.lblStatus2.Size = new System.Drawing.Size(158, 18);
            this.lblStatus2.TabIndex = 2;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(6, 47);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(329, 18);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "(not running)";
            // 
            // buttonStartStop
            // 
            this.buttonStartStop.Location = new System.Drawing.Point(252, 68);
            this.buttonStartStop.Name = "buttonStartStop";
            this.buttonStartStop.Size = new System.Drawing.Size(73, 31);
            this.buttonStartStop.TabIndex = 11;
            this.buttonStartStop.Text = "Start";
            this.toolTip1.SetToolTip(this.buttonStartStop, "Press this to start or stop processing.");
            this.buttonStartStop.UseVisualStyleBackColor = true;
            this.buttonStartStop.Click += new System.EventHandler(this.buttonStartStop_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonExit.Location = new System.Drawing.Point(365, 464);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 25);
            this.buttonExit.TabIndex = 16;
            this.buttonExit.Text = "E&xit";
            this.toolTip1.SetToolTip(this.buttonExit, "Press to exit MPMileage.");
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // buttonAbout
            // 
            this.buttonAbout.Location = new System.Drawing.Point(365, 407);
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.Size = new System.Drawing.Size(75, 25);
            this.buttonAbout.TabIndex = 15;
            this.buttonAbout.Text = "About";
            this.toolTip1.SetToolTip(this.buttonAbout, "Displays the MPMileage version information.");
            this.buttonAbout.UseVisualStyleBackColor = true;
            this.buttonAbout.Click += new System.EventHandler(this.buttonAbout_Click);
            // 
            // myTimer
            // 
            this.myTimer.Interval = 500;
            this.myTimer.Tick += new System.EventHandler(this.myTimer_Tick);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(365, 376);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 25);
            this.buttonHelp.TabIndex = 14;
            this.buttonHelp.Text = "&Help";
            this.toolTip1.SetToolTip(this.buttonHelp, "Displays the MPMileage Help file.");
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonRegister
            // 
            this.buttonRegister.Location = new System.Drawing.Point(365, 231);
            this.buttonRegister.Name = "buttonRegister";
            this.buttonRegister.Size = new System.Drawing.Size(75, 30);
            this.buttonRegister.TabIndex = 12;
            this.buttonRegister.Text = "&Register";
            this.toolTip1.SetToolTip(this.buttonRegister, "Press this to enter your registration information.");
            this.buttonRegister.UseVisualStyleBackColor = true;
            this.buttonRegister.Click += new System.EventHandler(this.buttonRegister_Click);
            // 
            // buttonBuy
            // 
            this.buttonBuy.Location = new System.Drawing.Point(365, 272);
            this.buttonBuy.Name = "buttonBuy";
            this.buttonBuy.Size = new System.Drawing.Size(75, 30);
            this.buttonBuy.TabIndex = 13;
            this.buttonBuy.Text = "&Buy Now";
            this.toolTip1.SetToolTip(this.buttonBuy, "Press this to go to the Internet to buy an MPMileage license.");
            this.buttonBuy.UseVisualStyleBackColor = true;
            this.buttonBuy.Click += new System.EventHandler(this.buttonBuy_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 502);
            this.Controls.Add(this.buttonBuy);
            this.Controls.Add(this.buttonRegister);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonAbout);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.groupBoxStatus);
            this.Controls.Add(this.groupBoxRouting);
            this.Controls.Add(this.groupBoxMapPoint);
            this.Controls.Add(this.groupBoxData);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "MPMileage";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.groupBoxData.ResumeLayout(false);
            this.groupBoxMapPoint.ResumeLayout(false);
            this.groupBoxMapPoint.PerformLayout();
            this.groupBoxRouting.ResumeLayout(false);
            this.groupBoxRouting.PerformLayout();
            this.groupBoxStatus.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxData;
        private System.Windows.Forms.GroupBox groupBoxMapPoint;
        private System.Windows.Forms.GroupBox groupBoxRouting;
        private System.Windows.Forms.GroupBox groupBoxStatus;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Button buttonAdvanced;
        private System.Windows.Forms.Button buttonStartStop;
        private System.Windows.Forms.Button buttonAbout;
        private System.Windows.Forms.Label lblMapFile;
        private System.Windows.Forms.Button buttonNewMapFile;
        private System.Windows.Forms.TextBox textBoxMapPointFile;
        private System.Windows.Forms.Label lblTimeUnits;
        private System.Windows.Forms.Label lblDistUnits;
        private System.Windows.Forms.Label lblRouteType;
        private System.Windows.Forms.ComboBox comboBoxRouteType;
        private System.Windows.Forms.ComboBox comboBoxDistUnits;
        private System.Windows.Forms.ComboBox comboBoxTimeUnits;
        private System.Windows.Forms.Button buttonCosts;
        private System.Windows.Forms.Button buttonPreferences;
        private System.Windows.Forms.Button buttonSpeeds;
        private System.Windows.Forms.Timer myTimer;
        private System.Windows.Forms.Button buttonDatabase;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.Label lblDatabase;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblStatus2;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonRegister;
        private System.Windows.Forms.Button buttonBuy;
        private System.Windows.Forms.Label lblStatus3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonTimes;
    }
}
