/*
 * Shows a dialog that edits the database settings held in a ParameterModel, using a DataManager to
 * open the chosen source and list its tables and columns. Load opens the stored source, fills the
 * type list, restores the check boxes and the row-selection mode, then calls SetGUI to set which
 * controls are visible and enabled. Most handlers write their value straight into the
 * ParameterModel, so edits are stored as they happen rather than only on OK. Changing the type,
 * file, DSN or credentials reopens the source through ChangeDatabaseName, which ends with SetGUI.
 * Picking a table fills the six column lists, and their handlers map indexes back to the
 * DataManager's lists. OK stores the row-selection text, closes the DataManager and closes the
 * dialog.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.IO;

namespace MPMileage
{
    /// <summary>
    /// ControlBox is false, so the title bar has no close box; the OK button, whose DialogResult is
    /// OK, is the dialog's own way out.
    /// </summary>
    internal class DataForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.TextBox textBoxDataSource;
        private System.Windows.Forms.Button buttonDSFile;
        private System.Windows.Forms.Label lblTable;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.Label lblDistance;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblCost;
        private System.Windows.Forms.Label lblError;

        private System.Windows.Forms.GroupBox groupBoxDataSource;
        private System.Windows.Forms.GroupBox groupBoxTable;
        private System.Windows.Forms.GroupBox groupBoxInputColumns;
        private System.Windows.Forms.GroupBox groupBoxOutputColumns;
        private System.Windows.Forms.CheckBox checkBoxHeader;
        private System.Windows.Forms.ComboBox comboBoxTable;
        private System.Windows.Forms.ComboBox comboBoxStart;
        private System.Windows.Forms.ComboBox comboBoxEnd;
        private System.Windows.Forms.ComboBox comboBoxDistance;
        private System.Windows.Forms.ComboBox comboBoxTime;
        private System.Windows.Forms.ComboBox comboBoxCost;
        private System.Windows.Forms.ComboBox comboBoxError;
        private System.Windows.Forms.Label lblFileStatus;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.GroupBox groupBoxRowSelect;
        private System.Windows.Forms.ComboBox cbCalcSelector;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblRowSelect;
        private System.Windows.Forms.ComboBox cbCalcField;
        private CheckBox checkBoxSetUserPassword;
        private Button buttonSetUser;
        private Button buttonDisplayError;
        private ToolTip toolTip1;
        /// <summary>
        /// Edited in place by nearly every handler, so callers see changes even before OK is
        /// pressed.
        /// </summary>
        internal ParameterModel myPM;
        /// <summary>
        /// Opened by Load and ChangeDatabaseName and closed in buttonOK_Click; it supplies the
        /// type, table and column lists shown here.
        /// </summary>
        internal DataManager myDM;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components owns toolTip1, so it is disposed only on an explicit Dispose, not from a
            // finalizer.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataForm));
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBoxDataSource = new System.Windows.Forms.GroupBox();
            this.buttonDisplayError = new System.Windows.Forms.Button();
            this.buttonSetUser = new System.Windows.Forms.Button();
            this.checkBoxSetUserPassword = new System.Windows.Forms.CheckBox();
            this.lblFileStatus = new System.Windows.Forms.Label();
            this.buttonDSFile = new System.Windows.Forms.Button();
            this.textBoxDataSource = new System.Windows.Forms.TextBox();
            this.lblSource = new System.Windows.Forms.Label();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.groupBoxTable = new System.Windows.Forms.GroupBox();
            this.lblTable = new System.Windows.Forms.Label();
            this.comboBoxTable = new System.Windows.Forms.ComboBox();
            this.checkBoxHeader = new System.Windows.Forms.CheckBox();
            this.groupBoxInputColumns = new System.Windows.Forms.GroupBox();
            this.lblEnd = new System.Windows.Forms.Label();
            this.comboBoxEnd = new System.Windows.Forms.ComboBox();
            this.lblStart = new System.Windows.Forms.Label();
            this.comboBoxStart = new System.Windows.Forms.ComboBox();
            this.groupBoxOutputColumns = new System.Windows.Forms.GroupBox();
            this.lblError = new System.Windows.Forms.Label();
            this.lblCost = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblDistance = new System.Windows.Forms.Label();
            this.comboBoxError = new System.Windows.Forms.ComboBox();
            this.comboBoxCost = new System.Windows.Forms.ComboBox();
            this.comboBoxTime = new System.Windows.Forms.ComboBox();
            this.comboBoxDistance = new System.Windows.Forms.ComboBox();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.groupBoxRowSelect = new System.Windows.Forms.GroupBox();
            this.cbCalcField = new System.Windows.Forms.ComboBox();
            this.cbCalcSelector = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblRowSelect = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxDataSource.SuspendLayout();
            this.groupBoxTable.SuspendLayout();
            this.groupBoxInputColumns.SuspendLayout();
            this.groupBoxOutputColumns.SuspendLayout();
            this.groupBoxRowSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(70, 462);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 16;
            this.buttonOK.Text = "&OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupBoxDataSource
            // 
            this.groupBoxDataSource.Controls.Add(this.buttonDisplayError);
            this.groupBoxDataSource.Controls.Add(this.buttonSetUser);
            this.groupBoxDataSource.Controls.Add(this.checkBoxSetUserPassword);
            this.groupBoxDataSource.Controls.Add(this.lblFileStatus);
            this.groupBoxDataSource.Controls.Add(this.buttonDSFile);
            this.groupBoxDataSource.Controls.Add(this.textBoxDataSource);
            this.groupBoxDataSource.Controls.Add(this.lblSource);
            this.groupBoxDataSource.Controls.Add(this.comboBoxType);
            this.groupBoxDataSource.Controls.Add(this.lblType);
            this.groupBoxDataSource.Location = new System.Drawing.Point(10, 10);
            this.groupBoxDataSource.Name = "groupBoxDataSource";
            this.groupBoxDataSource.Size = new System.Drawing.Size(413, 157);
            this.groupBoxDataSource.TabIndex = 15;
            this.groupBoxDataSource.TabStop = false;
            this.groupBoxDataSource.Text = "Data Source";
            // 
            // buttonDisplayError
            // 
            this.buttonDisplayError.Location = new System.Drawing.Point(325, 121);
            this.buttonDisplayError.Name = "buttonDisplayError";
            this.buttonDisplayError.Size = new System.Drawing.Size(75, 23);
            this.buttonDisplayError.TabIndex = 5;
            this.buttonDisplayError.Text = "Details";
            this.toolTip1.SetToolTip(this.buttonDisplayError, "Press to see details of the ODBC connection error.");
            this.buttonDisplayError.UseVisualStyleBackColor = true;
            this.buttonDisplayError.Click += new System.EventHandler(this.buttonDisplayError_Click);
            // 
            // buttonSetUser
            // 
            this.buttonSetUser.Location = new System.Drawing.Point(294, 80);
            this.buttonSetUser.Name = "buttonSetUser";
            this.buttonSetUser.Size = new System.Drawing.Size(75, 23);
            this.buttonSetUser.TabIndex = 4;
            this.buttonSetUser.Text = "&Set User";
            this.toolTip1.SetToolTip(this.buttonSetUser, "Press this to set the username and password for this ODBC connection.");
            this.buttonSetUser.UseVisualStyleBackColor = true;
            this.buttonSetUser.Click += new System.EventHandler(this.buttonSetUser_Click);
            // 
            // checkBoxSetUserPassword
            // 
            this.checkBoxSetUserPassword.AutoSize = true;
            this.checkBoxSetUserPassword.Location = new System.Drawing.Point(83, 84);
            this.checkBoxSetUserPassword.Name = "checkBoxSetUserPassword";
            this.checkBoxSetUserPassword.Size = new System.Drawing.Size(121, 17);
            this.checkBoxSetUserPassword.TabIndex = 3;
            this.checkBoxSetUserPassword.Text = "Set user to: (not set)";
            this.toolTip1.SetToolTip(this.checkBoxSetUserPassword, "Set this checkbox to override the username and password for the ODBC connection.");
            this.checkBoxSetUserPassword.UseVisualStyleBackColor = true;
            this.checkBoxSetUserPassword.CheckedChanged += new System.EventHandler(this.checkBoxSetUserPassword_CheckedChanged);
            // 
            // lblFileStatus
            // 
            this.lblFileStatus.Location = new System.Drawing.Point(16, 124);
            this.lblFileStatus.Name = "lblFileStatus";
            this.lblFileStatus.Size = new System.Drawing.Size(383, 20);
            this.lblFileStatus.TabIndex = 5;
            // 
            // buttonDSFile
            // 
            this.buttonDSFile.Location = new System.Drawing.Point(375, 53);
            this.buttonDSFile.Name = "buttonDSFile";
            this.buttonDSFile.Size = new System.Drawing.Size(26, 20);
            this.buttonDSFile.TabIndex = 2;
            this.buttonDSFile.Text = "...";
            this.toolTip1.SetToolTip(this.buttonDSFile, "Press to select the data source (file or DSN)");
            this.buttonDSFile.UseVisualStyleBackColor = true;
            this.buttonDSFile.Click += new System.EventHandler(this.buttonDSFile_Click);
            // 
            // textBoxDataSource
            // 
            this.textBoxDataSource.Location = new System.Drawing.Point(83, 53);
            this.textBoxDataSource.Name = "textBoxDataSource";
            this.textBoxDataSource.Size = new System.Drawing.Size(286, 20);
            this.textBoxDataSource.TabIndex = 1;
            this.toolTip1.SetToolTip(this.textBoxDataSource, "Enter the data source (file or DSN)");
            this.textBoxDataSource.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxDataSource_KeyDown);
            this.textBoxDataSource.Leave += new System.EventHandler(this.textBoxDataSource_Leave);
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(9, 57);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(70, 13);
            this.lblSource.TabIndex = 2;
            this.lblSource.Text = "Data Source:";
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Location = new System.Drawing.Point(83, 20);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(186, 21);
            this.comboBoxType.TabIndex = 0;
            this.toolTip1.SetToolTip(this.comboBoxType, "Select the type of data source");
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(9, 22);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(34, 13);
            this.lblType.TabIndex = 0;
            this.lblType.Text = "Type:";
            // 
            // groupBoxTable
            // 
            this.groupBoxTable.Controls.Add(this.lblTable);
            this.groupBoxTable.Controls.Add(this.comboBoxTable);
            this.groupBoxTable.Controls.Add(this.checkBoxHeader);
            this.groupBoxTable.Location = new System.Drawing.Point(12, 177);
            this.groupBoxTable.Name = "groupBoxTable";
            this.groupBoxTable.Size = new System.Drawing.Size(413, 52);
            this.groupBoxTable.TabIndex = 16;
            this.groupBoxTable.TabStop = false;
            this.groupBoxTable.Text = "Table";
            // 
            // lblTable
            // 
            this.lblTable.AutoSize = true;
            this.lblTable.Location = new System.Drawing.Point(10, 19);
            this.lblTable.Name = "lblTable";
            this.lblTable.Size = new System.Drawing.Size(37, 13);
            this.lblTable.TabIndex = 8;
            this.lblTable.Text = "Table:";
            // 
            // comboBoxTable
            // 
            this.comboBoxTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTable.FormattingEnabled = true;
            this.comboBoxTable.Location = new System.Drawing.Point(58, 16);
            this.comboBoxTable.Name = "comboBoxTable";
            this.comboBoxTable.Size = new System.Drawing.Size(127, 21);
            this.comboBoxTable.TabIndex = 6;
            this.toolTip1.SetToolTip(this.comboBoxTable, "Select the database table to use.");
            this.comboBoxTable.SelectedIndexChanged += new System.EventHandler(this.comboBoxTable_SelectedIndexChanged);
            // 
            // checkBoxHeader
            // 
            this.checkBoxHeader.AutoSize = true;
            this.checkBoxHeader.Location = new System.Drawing.Point(217, 17);
            this.checkBoxHeader.Name = "checkBoxHeader";
            this.checkBoxHeader.Size = new System.Drawing.Size(139, 17);
            this.checkBoxHeader.TabIndex = 7;
            this.checkBoxHeader.Text = "Contains a Header Row";
            this.toolTip1.SetToolTip(this.checkBoxHeader, "Does this Excel worksheet table contain a header row at the top?");
            this.checkBoxHeader.UseVisualStyleBackColor = true;
            this.checkBoxHeader.CheckedChanged += new System.EventHandler(this.checkBoxHeader_CheckedChanged);
            // 
            // groupBoxInputColumns
            // 
            this.groupBoxInputColumns.Controls.Add(this.lblEnd);
            this.groupBoxInputColumns.Controls.Add(this.comboBoxEnd);
            this.groupBoxInputColumns.Controls.Add(this.lblStart);
            this.groupBoxInputColumns.Controls.Add(this.comboBoxStart);
            this.groupBoxInputColumns.Location = new System.Drawing.Point(13, 235);
            this.groupBoxInputColumns.Name = "groupBoxInputColumns";
            this.groupBoxInputColumns.Size = new System.Drawing.Size(207, 135);
            this.groupBoxInputColumns.TabIndex = 17;
            this.groupBoxInputColumns.TabStop = false;
            this.groupBoxInputColumns.Text = "Input Columns";
            // 
            // lblEnd
            // 
            this.lblEnd.AutoSize = true;
            this.lblEnd.Location = new System.Drawing.Point(10, 52);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(78, 13);
            this.lblEnd.TabIndex = 3;
            this.lblEnd.Text = "End Locations:";
            // 
            // comboBoxEnd
            // 
            this.comboBoxEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEnd.FormattingEnabled = true;
            this.comboBoxEnd.Location = new System.Drawing.Point(92, 49);
            this.comboBoxEnd.Name = "comboBoxEnd";
            this.comboBoxEnd.Size = new System.Drawing.Size(101, 21);
            this.comboBoxEnd.TabIndex = 9;
            this.toolTip1.SetToolTip(this.comboBoxEnd, "Select the column that contains the names of the end locations.");
            this.comboBoxEnd.SelectedIndexChanged += new System.EventHandler(this.comboBoxEnd_SelectedIndexChanged);
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.Location = new System.Drawing.Point(8, 21);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(81, 13);
            this.lblStart.TabIndex = 1;
            this.lblStart.Text = "Start Locations:";
            // 
            // comboBoxStart
            // 
            this.comboBoxStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStart.FormattingEnabled = true;
            this.comboBoxStart.Location = new System.Drawing.Point(92, 18);
            this.comboBoxStart.Name = "comboBoxStart";
            this.comboBoxStart.Size = new System.Drawing.Size(101, 21);
            this.comboBoxStart.TabIndex = 8;
            this.toolTip1.SetToolTip(this.comboBoxStart, "Select the column that contains the names of the start locations.");
            this.comboBoxStart.SelectedIndexChanged += new System.EventHandler(this.comboBoxStart_SelectedIndexChanged);
            // 
            // groupBoxOutputColumns
            // 
            this.groupBoxOutputColumns.Controls.Add(this.lblError);
            this.groupBoxOutputColumns.Controls.Add(this.lblCost);
            this.groupBoxOutputColumns.Controls.Add(this.lblTime);
            this.groupBoxOutputColumns.Controls.Add(this.lblDistance);
            this.groupBoxOutputColumns.Controls.Add(this.comboBoxError);
            this.groupBoxOutputColumns.Controls.Add(this.comboBoxCost);
            this.groupBoxOutputColumns.Controls.Add(this.comboBoxTime);
            this.groupBoxOutputColumns.Controls.Add(this.comboBoxDistance);
            this.groupBoxOutputColumns.Location = new System.Drawing.Point(233, 235);
            this.groupBoxOutputColumns.Name = "groupBoxOutputColumns";
            this.groupBoxOutputColumns.Size = new System.Drawing.Size(192, 135);
            this.groupBoxOutputColumns.TabIndex = 18;
            this.groupBoxOutputColumns.TabStop = false;
            this.groupBoxOutputColumns.Text = "Output Columns";
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.Location = new System.Drawing.Point(16, 105);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(37, 13);
            this.lblError.TabIndex = 12;
            this.lblError.Text = "Errors:";
            // 
            // lblCost
            // 
            this.lblCost.AutoSize = true;
            this.lblCost.Location = new System.Drawing.Point(16, 78);
            this.lblCost.Name = "lblCost";
            this.lblCost.Size = new System.Drawing.Size(36, 13);
            this.lblCost.TabIndex = 11;
            this.lblCost.Text = "Costs:";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(16, 51);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(38, 13);
            this.lblTime.TabIndex = 10;
            this.lblTime.Text = "Times:";
            // 
            // lblDistance
            // 
            this.lblDistance.AutoSize = true;
            this.lblDistance.Location = new System.Drawing.Point(16, 24);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(57, 13);
            this.lblDistance.TabIndex = 9;
            this.lblDistance.Text = "Distances:";
            // 
            // comboBoxError
            // 
            this.comboBoxError.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxError.FormattingEnabled = true;
            this.comboBoxError.Location = new System.Drawing.Point(76, 101);
            this.comboBoxError.Name = "comboBoxError";
            this.comboBoxError.Size = new System.Drawing.Size(101, 21);
            this.comboBoxError.TabIndex = 13;
            this.toolTip1.SetToolTip(this.comboBoxError, "Select the column (if any) that will store the status/error results.");
            this.comboBoxError.SelectedIndexChanged += new System.EventHandler(this.comboBoxError_SelectedIndexChanged);
            // 
            // comboBoxCost
            // 
            this.comboBoxCost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCost.FormattingEnabled = true;
            this.comboBoxCost.Location = new System.Drawing.Point(76, 74);
            this.comboBoxCost.Name = "comboBoxCost";
            this.comboBoxCost.Size = new System.Drawing.Size(101, 21);
            this.comboBoxCost.TabIndex = 12;
            this.toolTip1.SetToolTip(this.comboBoxCost, "Select the column (if any) that will store the calculated route costs.");
            this.comboBoxCost.SelectedIndexChanged += new System.EventHandler(this.comboBoxCost_SelectedIndexChanged);
            // 
            // comboBoxTime
            // 
            this.comboBoxTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTime.FormattingEnabled = true;
            this.comboBoxTime.Location = new System.Drawing.Point(76, 47);
            this.comboBoxTime.Name = "comboBoxTime";
            this.comboBoxTime.Size = new System.Drawing.Size(101, 21);
            this.comboBoxTime.TabIndex = 11;
            this.toolTip1.SetToolTip(this.comboBoxTime, "Select the column (if any) that will store the calculated travel times.");
            this.comboBoxTime.SelectedIndexChanged += new System.EventHandler(this.comboBoxTime_SelectedIndexChanged);
            // 
            // comboBoxDistance
            // 
            this.comboBoxDistance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDistance.FormattingEnabled = true;
            this.comboBoxDistance.Location = new System.Drawing.Point(76, 20);
            this.comboBoxDistance.Name = "comboBoxDistance";
            this.comboBoxDistance.Size = new System.Drawing.Size(101, 21);
            this.comboBoxDistance.TabIndex = 10;
            this.toolTip1.SetToolTip(this.comboBoxDistance, "Select the column (if any) that will store the calculated distances.");
            this.comboBoxDistance.SelectedIndexChanged += new System.EventHandler(this.comboBoxDistance_SelectedIndexChanged);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(306, 462);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 17;
            this.buttonHelp.Text = "&Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // groupBoxRowSelect
            // 
            this.groupBoxRowSelect.Controls.Add(this.cbCalcField);
            this.groupBoxRowSelect.Controls.Add(this.cbCalcSelector);
            this.groupBoxRowSelect.Controls.Add(this.label1);
            this.groupBoxRowSelect.Controls.Add(this.lblRowSelect);
            this.groupBoxRowSelect.Location = new System.Drawing.Point(14, 376);
            this.groupBoxRowSelect.Name = "groupBoxRowSelect";
            this.groupBoxRowSelect.Size = new System.Drawing.Size(411, 70);
            this.groupBoxRowSelect.TabIndex = 19;
            this.groupBoxRowSelect.TabStop = false;
            this.groupBoxRowSelect.Text = "Row Selection";
            // 
            // cbCalcField
            // 
            this.cbCalcField.FormattingEnabled = true;
            this.cbCalcField.Location = new System.Drawing.Point(231, 35);
            this.cbCalcField.Name = "cbCalcField";
            this.cbCalcField.Size = new System.Drawing.Size(121, 21);
            this.cbCalcField.TabIndex = 15;
            this.toolTip1.SetToolTip(this.cbCalcField, "Rows will be chosen or excluded according to this value in the Error column.");
            this.cbCalcField.SelectedIndexChanged += new System.EventHandler(this.cbCalcField_SelectedIndexChanged);
            // 
            // cbCalcSelector
            // 
            this.cbCalcSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCalcSelector.FormattingEnabled = true;
            this.cbCalcSelector.Items.AddRange(new object[] {
            "all rows",
            "rows marked as",
            "rows not marked as "});
            this.cbCalcSelector.Location = new System.Drawing.Point(93, 35);
            this.cbCalcSelector.Name = "cbCalcSelector";
            this.cbCalcSelector.Size = new System.Drawing.Size(121, 21);
            this.cbCalcSelector.TabIndex = 14;
            this.toolTip1.SetToolTip(this.cbCalcSelector, "Select how the rows will be selected.");
            this.cbCalcSelector.SelectedIndexChanged += new System.EventHandler(this.cbCalcSelector_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(47, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select ";
            // 
            // lblRowSelect
            // 
            this.lblRowSelect.AutoSize = true;
            this.lblRowSelect.Location = new System.Drawing.Point(9, 16);
            this.lblRowSelect.Name = "lblRowSelect";
            this.lblRowSelect.Size = new System.Drawing.Size(253, 13);
            this.lblRowSelect.TabIndex = 0;
            this.lblRowSelect.Text = "Specific rows can be selected with the error column.";
            // 
            // DataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(436, 496);
            this.ControlBox = false;
            this.Controls.Add(this.groupBoxRowSelect);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.groupBoxOutputColumns);
            this.Controls.Add(this.groupBoxInputColumns);
            this.Controls.Add(this.groupBoxTable);
            this.Controls.Add(this.groupBoxDataSource);
            this.Controls.Add(this.buttonOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DataForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "MPMileage: Database Parameters";
            this.Load += new System.EventHandler(this.DataForm_OnLoad);
            this.groupBoxDataSource.ResumeLayout(false);
            this.groupBoxDataSource.PerformLayout();
            this.groupBoxTable.ResumeLayout(false);
            this.groupBoxTable.PerformLayout();
            this.groupBoxInputColumns.ResumeLayout(false);
            this.groupBoxInputColumns.PerformLayout();
            this.groupBoxOutputColumns.ResumeLayout(false);
            this.groupBoxOutputColumns.PerformLayout();
            this.groupBoxRowSelect.ResumeLayout(false);
            this.groupBoxRowSelect.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Only stores the two references; nothing is opened until the Load event.
        /// </summary>
        internal DataForm(ParameterModel pm, DataManager dm)
        {
            InitializeComponent();
            myPM = pm;
            myDM = dm;
        }

        /// <summary>
        /// An empty ODBC_User is shown as "(not set)", giving "Set user to : (not set)".
        /// </summary>
        private void SetUserCheckBoxText()
        {
            string theUser = myPM.ODBC_User;
            if (theUser.Length == 0)
            {
                theUser = "(not set)";
            }
            checkBoxSetUserPassword.Text = "Set user to : " + theUser;
        }

        /// <summary>
        /// Recomputes visibility and enabling from the current model and DataManager state; the
        /// ODBC user controls appear only for ODBC sources, and Details only while the DataManager
        /// holds an ODBC error.
        /// </summary>
        private void SetGUI()
        {
            buttonSetUser.Enabled = myPM.ODBC_SetUser;
            buttonSetUser.Visible = (myDM.IsODBC(myPM.DataSource));
            checkBoxSetUserPassword.Visible = (myDM.IsODBC(myPM.DataSource));
            if (myDM.IsODBC(myPM.DataSource))
            {
                SetUserCheckBoxText();
            }
            buttonDisplayError.Visible = myDM.HaveODBCError;
            checkBoxHeader.Visible = DataManager.OptionalHeader(myPM.DataSource);
            buttonDSFile.Visible = (comboBoxType.SelectedIndex >= 0);
            _bGotTableList = (myDM.NumberOfTables > 0);
            comboBoxTable.Enabled = _bGotTableList;
            lblTable.Enabled = _bGotTableList;
            checkBoxHeader.Enabled = _bGotTableList;
            buttonDSFile.Enabled = true;
            // The table list is rebuilt only when the DataManager reports a change. Setting
            // SelectedIndex on the refilled list fires comboBoxTable_SelectedIndexChanged, which
            // loads that table's columns.
            if (myDM.TableListChanged)
            {
                comboBoxTable.Items.Clear();
                if (_bGotTableList)
                {
                    int iCur = -1;
                    for (int i = 0; i < myDM.NumberOfTables; ++i)
                    {
                        comboBoxTable.Items.Add(myDM.GetTable(i));
                        if (myDM.GetTable(i) == myPM.Table)
                        {
                            iCur = i;
                        }
                    }
                    // When the saved table is not in the new list, the first table is chosen and
                    // written back to the model; for tables "A","B" and a saved "C", index 0 and
                    // Table "A" result.
                    if (iCur == -1)
                    {
                        iCur = 0;
                        myPM.Table = myDM.GetTable(iCur);
                    }
                    comboBoxTable.SelectedIndex = iCur;
                }
            }
            // Row selection reads the error column, so without one the selector is forced to "all
            // rows". When that changes the index, cbCalcSelector_SelectedIndexChanged stores the
            // mode and runs SetGUI again, which then finds index 0 already set.
            if (myPM.ErrorRequested)
            {
                cbCalcSelector.Enabled = true;
                cbCalcField.Enabled = !(cbCalcSelector.SelectedIndex == 0);
            } else
            {
                cbCalcSelector.SelectedIndex = 0;
                cbCalcField.Enabled = false;
                cbCalcSelector.Enabled = false;
            }
        }
        /// <summary>
        /// Stores the new name first so the model and the opened source agree, then reports the
        /// open result and refreshes the controls.
        /// </summary>
        private void ChangeDatabaseName(string newName)
        {
            Cursor = Cursors.WaitCursor;
            myPM.DataSourceFile = newName;
            if (myDM.Open(myPM.DataSource, newName, true))
            {
                lblFileStatus.Text = "Data source has been opened successfully.";
            }
            else
            {
                lblFileStatus.Text = "Cannot open data source.";
            }
            SetGUI();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// cbCalcField is an editable drop-down, and typed text raises no SelectedIndexChanged, so
        /// its text is read here. The DataManager is closed before the form closes.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            myPM.RowSelectionValue = cbCalcField.Text;
            myDM.Close();
            Cursor = Cursors.Default;
            Close();
        }

        /// <summary>
        /// The source is opened before the type list is filled so SetGUI can find tables. Assigning
        /// the type, the check boxes and the selector can fire their handlers, which may reopen the
        /// source. The closing RepopulateCBCalcField and SetGUI calls cover assignments that left a
        /// value unchanged and raised no event.
        /// </summary>
        private void DataForm_OnLoad(object sender, EventArgs e)
        {
            textBoxDataSource.Text = myPM.DataSourceFile;
            Cursor = Cursors.WaitCursor;
            if (myDM.Open(myPM.DataSource, myPM.DataSourceFile, true))
            {
                lblFileStatus.Text = "Data source has been opened successfully.";
            }
            else
            {
                lblFileStatus.Text = "Cannot open data source.";
            }
            comboBoxType.Items.Clear();
            for (int i = 0; i < myDM.NumberOfAvailableTypes; ++i)
            {
                comboBoxType.Items.Add(myDM.GetAvailableName(i));
            }
            // When this changes the index it fires comboBoxType_SelectedIndexChanged, which opens
            // the source again for that type.
            comboBoxType.SelectedIndex = myDM.FindIndexForType(myPM.DataSource);
            checkBoxHeader.Checked = myPM.HeaderPresent;
            checkBoxSetUserPassword.Checked = myPM.ODBC_SetUser;
            // The cast relies on the enum values matching the item order: 0 "all rows", 1 "rows
            // marked as", 2 "rows not marked as".
            cbCalcSelector.SelectedIndex = (int) myPM.RowSelectionMode;
            RepopulateCBCalcField();
            SetGUI();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// DataSourceFile is read after DataSource is set, so the text box shows whatever the model
        /// returns for the newly chosen type.
        /// </summary>
        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            myPM.DataSource = myDM.GetAvailableType(comboBoxType.SelectedIndex);
            textBoxDataSource.Text = myPM.DataSourceFile;
            if (myDM.Open(myPM.DataSource, textBoxDataSource.Text, true))
            {
                lblFileStatus.Text = "Data source has been opened successfully.";
            }
            else
            {
                lblFileStatus.Text = "Cannot open data source.";
            }
            SetGUI();
            Cursor = Cursors.Default;
        }

        private void checkBoxHeader_CheckedChanged(object sender, EventArgs e)
        {
            myPM.HeaderPresent = checkBoxHeader.Checked;
        }

        /// <summary>
        /// User DSNs and system DSNs share one selection form and differ only by its last argument.
        /// Any other type uses a file dialog whose filter and title come from the type's row.
        /// </summary>
        private void buttonDSFile_Click(object sender, EventArgs e)
        {
// GET THE NAME
            if (myPM.DataSource == DataSourceEnum.ODBC)
            {
                DSNSelectionForm DSNForm = new DSNSelectionForm(myDM, textBoxDataSource.Text.Trim(), true);
                if (DSNForm.ShowDialog() == DialogResult.OK)
                {
                    textBoxDataSource.Text = DSNForm.UserDSN;
                    ChangeDatabaseName(DSNForm.UserDSN);
                }
                DSNForm.Dispose();
            }
            else if (myPM.DataSource == DataSourceEnum.ODBCSystem)
            {
                DSNSelectionForm DSNForm = new DSNSelectionForm(myDM, textBoxDataSource.Text.Trim(), false);
                if (DSNForm.ShowDialog() == DialogResult.OK)
                {
                    textBoxDataSource.Text = DSNForm.UserDSN;
                    ChangeDatabaseName(DSNForm.UserDSN);
                }
                DSNForm.Dispose();
            }
            else
            {
                using (OpenFileDialog fileDialog = new OpenFileDialog())
                {
                    fileDialog.Filter = myDM.GetAvailableFilter(comboBoxType.SelectedIndex);
                    fileDialog.ShowReadOnly = false;
                    fileDialog.Multiselect = false;
                    fileDialog.CheckFileExists = true;
                    fileDialog.Title = myDM.GetAvailableDlgTitle(comboBoxType.SelectedIndex);
                    fileDialog.FilterIndex = 1;
                    string s = textBoxDataSource.Text.Trim();
                    if (s.Length > 0)
                    {
                        // A trailing backslash marks a folder: "C:\data\" becomes
                        // InitialDirectory, while "C:\data\x.mdb" is passed as FileName.
                        if (s[s.Length - 1] != '\\')
                        {
                            // might be a file or a folder
                            fileDialog.FileName = s;
                        }
                        else
                        {
                            fileDialog.InitialDirectory = s; // just a folder
                        }
                    }
                    else
                    {
                        // With an empty text box the dialog starts in the model's default
                        // directory.
                        fileDialog.InitialDirectory = myPM.DefaultDirectory;
                    }
                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        textBoxDataSource.Text = fileDialog.FileName;
                        ChangeDatabaseName(fileDialog.FileName);
                    }
                }
            }
        }

        /// <summary>
        /// GetColumnLists must run before the Available*Columns lists are read, because it fills
        /// them for this table.
        /// </summary>
        private void comboBoxTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            myPM.Table = myDM.GetTable(comboBoxTable.SelectedIndex);
            myDM.GetColumnLists(myPM.Table);

            comboBoxStart.Items.Clear();
            comboBoxEnd.Items.Clear();
            comboBoxDistance.Items.Clear();
            comboBoxTime.Items.Clear();
            comboBoxCost.Items.Clear();
            comboBoxError.Items.Clear();

            System.Collections.ArrayList alist;
            int i = -1;

            alist = myDM.AvailableLocationColumns;
            foreach (string s in alist)
            {
                ++i;
                comboBoxStart.Items.Add(s);
                comboBoxEnd.Items.Add(s);
                if (s == myPM.ColumnStart) { comboBoxStart.SelectedIndex = i; }
                if (s == myPM.ColumnEnd) { comboBoxEnd.SelectedIndex = i; }
            }

            alist = myDM.AvailableResultColumns;
            {
                bool bDistanceOk = false;
                bool bTimeOk = false;
                bool bCostOk = false;
                bool bErrorOk = false;
                i = 0;
                comboBoxDistance.Items.Add("<none>");
                comboBoxTime.Items.Add("<none>");
                comboBoxCost.Items.Add("<none>");
                foreach (string s in alist)
                {
                    ++i;
                    comboBoxDistance.Items.Add(s);
                    comboBoxTime.Items.Add(s);
                    comboBoxCost.Items.Add(s);
                    if (myPM.DistanceRequested && s == myPM.ColumnDistance) 
                    { 
                        comboBoxDistance.SelectedIndex = i;
                        bDistanceOk = true;
                    }
                    if (myPM.TimeRequested && s == myPM.ColumnTime) 
                    { 
                        comboBoxTime.SelectedIndex = i;
                        bTimeOk = true;
                    }
                    if (myPM.CostRequested && s == myPM.ColumnCost) 
                    { 
                        comboBoxCost.SelectedIndex = i;
                        bCostOk = true;
                    }
                }
                if (!bDistanceOk) comboBoxDistance.SelectedIndex = 0;
                if (!bTimeOk) comboBoxTime.SelectedIndex = 0;
                if (!bCostOk) comboBoxCost.SelectedIndex = 0;

                alist = myDM.AvailableErrorColumns;
                i = 0;
                comboBoxError.Items.Add("<none>");
                foreach (string s in alist)
                {
                    ++i;
                    comboBoxError.Items.Add(s);
                    if (myPM.ErrorRequested && s == myPM.ColumnError) 
                    { 
                        comboBoxError.SelectedIndex = i;
                        bErrorOk = true;
                    }
                }
                // The resulting selection fires comboBoxError_SelectedIndexChanged, which runs
                // SetGUI so row selection matches the error column.
                if (!bErrorOk) comboBoxError.SelectedIndex = 0;

                Cursor = Cursors.Default;
            }
        }

        private void comboBoxStart_SelectedIndexChanged(object sender, EventArgs e)
        {
            myPM.ColumnStart = (string) myDM.AvailableLocationColumns[comboBoxStart.SelectedIndex];
        }

        private void comboBoxEnd_SelectedIndexChanged(object sender, EventArgs e)
        {
            myPM.ColumnEnd = (string) myDM.AvailableLocationColumns[comboBoxEnd.SelectedIndex];
        }

        private void comboBoxDistance_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxDistance.SelectedIndex == 0)
            {
                myPM.ColumnDistance = ""; // not selected
            }
            else
            {
                myPM.ColumnDistance = (string) myDM.AvailableResultColumns[comboBoxDistance.SelectedIndex - 1];
            }
        }

        private void comboBoxTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxTime.SelectedIndex == 0)
            {
                myPM.ColumnTime = ""; // not selected
            }
            else
            {
                myPM.ColumnTime = (string) myDM.AvailableResultColumns[comboBoxTime.SelectedIndex - 1];
            }
        }

        private void comboBoxCost_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxCost.SelectedIndex == 0)
            {
                myPM.ColumnCost = ""; // not selected
            }
            else
            {
                myPM.ColumnCost = (string) myDM.AvailableResultColumns[comboBoxCost.SelectedIndex - 1];
            }
        }

        /// <summary>
        /// Also reruns SetGUI, because enabling row selection depends on whether an error column is
        /// chosen.
        /// </summary>
        private void comboBoxError_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxError.SelectedIndex == 0)
            {
                myPM.ColumnError = ""; // not selected
            }
            else
            {
                myPM.ColumnError = (string) myDM.AvailableErrorColumns[comboBoxError.SelectedIndex - 1];
            }
            SetGUI();
        }

        /// <summary>
        /// The help file is expected beside the running assembly; the topic is opened within it.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            string thePath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            Help.ShowHelp(this, thePath + @"\MPMileage.chm", HelpNavigator.Topic, "Setting_the_Database_Parameter.htm");
        }

        /// <summary>
        /// Fires only when an item is picked from the list; typed text is captured in
        /// buttonOK_Click.
        /// </summary>
        private void cbCalcField_SelectedIndexChanged(object sender, EventArgs e)
        {
            myPM.RowSelectionValue = cbCalcField.Text;
        }

        /// <summary>
        /// The index is cast straight to the enum, then the value suggestions and control states
        /// are refreshed.
        /// </summary>
        private void cbCalcSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            myPM.RowSelectionMode = (RowSelectionModeEnum)cbCalcSelector.SelectedIndex;
            RepopulateCBCalcField();
            SetGUI();
        }

        /// <summary>
        /// Builds at most two suggestions: a default word plus the previous value. Mode 1 offers
        /// "&lt;empty&gt;" and mode 2 offers "Okay". For mode 2 and a previous value "Failed", the
        /// items are "Okay","Failed" and index 1 is selected. Mode 0 leaves the list as it was.
        /// </summary>
        private void RepopulateCBCalcField()
        {
            if (cbCalcSelector.SelectedIndex > 0)
            {
                cbCalcField.Items.Clear();
                string original = myPM.RowSelectionValueGUI;
                if (cbCalcSelector.SelectedIndex == 2)
                {
                    cbCalcField.Items.Add("Okay");
                    if (original != "Okay")
                    {
                        cbCalcField.Items.Add(original);
                    }
                    cbCalcField.SelectedIndex = original == "Okay" ? 0 : 1;
                }
                else
                {
                    cbCalcField.Items.Add("<empty>");
                    if (original != "<empty>")
                    {
                        cbCalcField.Items.Add(original);
                    }
                    cbCalcField.SelectedIndex = original == "<empty>" ? 0 : 1;
                }
            }
        }

        /// <summary>
        /// Reopens the source with the typed text every time focus leaves, even when the text did
        /// not change.
        /// </summary>
        private void textBoxDataSource_Leave(object sender, EventArgs e)
        {
            ChangeDatabaseName(textBoxDataSource.Text);
        }

        private void textBoxDataSource_KeyDown(object sender, KeyEventArgs e)
        {
            // SuppressKeyPress keeps the key from reaching the text box. Leaving the box
            // afterwards opens the source a second time through the Leave handler.
            if (e.KeyCode == Keys.Enter)
            {
                ChangeDatabaseName(textBoxDataSource.Text);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Only an OK result refreshes the check box label and reopens the source with the new
        /// credentials; Cancel leaves the connection as it was.
        /// </summary>
        private void buttonSetUser_Click(object sender, EventArgs e)
        {
            UserPasswordForm form = new UserPasswordForm(myPM);
            if(form.ShowDialog() == DialogResult.OK)
            {
                SetGUI();
                ChangeDatabaseName(myPM.DataSourceFile);
            }
            form.Dispose();
        }

        /// <summary>
        /// Reopens the source so the connection takes up or drops the user override at once.
        /// </summary>
        private void checkBoxSetUserPassword_CheckedChanged(object sender, EventArgs e)
        {
            myPM.ODBC_SetUser = checkBoxSetUserPassword.Checked;
            buttonSetUser.Enabled = myPM.ODBC_SetUser;
            ChangeDatabaseName(myPM.DataSourceFile);
        }

        /// <summary>
        /// The Details button is shown only while the DataManager reports an ODBC error.
        /// </summary>
        private void buttonDisplayError_Click(object sender, EventArgs e)
        {
            myDM.DisplayODBCError();
        }
        /// <summary>
        /// Written only by SetGUI: true when the DataManager lists at least one table, and it gates
        /// the table controls.
        /// </summary>
        bool _bGotTableList;
    }
}
