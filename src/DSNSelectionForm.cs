/*
 * Lists the names of either the user or the system ODBC data sources, as chosen in the
 * constructor, and preselects the current name. OnLoad fills the list from DataManager.GetDSNList.
 * OK records the selected name for the caller to read from UserDSN, and Cancel leaves UserDSN at
 * the name passed in.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace MPMileage
{
    /// <summary>
    /// Lists the user or the system DSNs and lets the user choose one of them.
    /// </summary>
    internal class DSNSelectionForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.ListBox listBoxDSN;
        private System.Windows.Forms.ToolTip toolTip1;
        private DataManager myDM;
        /// <summary>
        /// true lists user DSNs and false system DSNs; it also picks the window title.
        /// </summary>
        private bool _bUserDSNs;
        private string _sDSN;

        internal DSNSelectionForm(DataManager dm, string current, bool userDSNs)
        {
            InitializeComponent();
            myDM = dm;
            _sDSN = current;
            _bUserDSNs = userDSNs;
        }

        /// <summary>
        /// The chosen DSN, or the current one when OK was pressed with nothing selected.
        /// </summary>
        internal string UserDSN
        {
            get
            {
                return _sDSN;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With no selection, for example when the current name was not listed, OK keeps the
            // name passed in.
            if (listBoxDSN.SelectedIndex >= 0)
            {
                _sDSN = (string)listBoxDSN.SelectedItem;
            }
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            Text = _bUserDSNs ? "Select a User DSN" : "Select a System DSN";
            // The same list fills the box and gives the current name's index, so the two indexes
            // agree.
            ArrayList names = myDM.GetDSNList(_bUserDSNs);
            listBoxDSN.Items.AddRange(names.ToArray());
            // IndexOf gives -1 for a name not in the list, which leaves nothing selected.
            listBoxDSN.SelectedIndex = names.IndexOf(_sDSN);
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
            this.listBoxDSN = new System.Windows.Forms.ListBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(145, 170);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Ca&ncel";
            this.toolTip1.SetToolTip(this.buttonCancel, "Press this to keep the current data source and to close this dialog box.");
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(20, 170);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "&OK";
            this.toolTip1.SetToolTip(this.buttonOK, "Press this to use the selected data source and to close this dialog box.");
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // listBoxDSN
            // 
            this.listBoxDSN.FormattingEnabled = true;
            this.listBoxDSN.Location = new System.Drawing.Point(20, 12);
            this.listBoxDSN.Name = "listBoxDSN";
            this.listBoxDSN.Size = new System.Drawing.Size(200, 147);
            this.listBoxDSN.TabIndex = 0;
            this.toolTip1.SetToolTip(this.listBoxDSN, "Select the ODBC data source name (DSN) to use.");
            // 
            // DSNSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(240, 206);
            this.ControlBox = false;
            this.Controls.Add(this.listBoxDSN);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Name = "DSNSelectionForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Select a DSN";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
