/*
 * Shows a name box and a key box; OK copies both texts into private fields and closes, while
 * Cancel closes without copying, so UserName and Key stay empty unless OK was pressed. Both
 * buttons also carry a DialogResult, so a caller using ShowDialog can tell which one closed the
 * form.
 */
using System.Windows.Forms;

namespace MPMileage {
	/// <summary>
	/// KeyEntry
	/// - asks for the user name and licence key; the caller checks them after OK
	/// </summary>
	internal class KeyEntry : Form {
		private string _sUserName;
		private string _sKey;

		// designer
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblKey;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.TextBox textBoxKey;
		private System.Windows.Forms.ToolTip toolTip1;

		// constructor
		internal KeyEntry() {
			InitializeComponent();
			// Start empty rather than null, so reading the properties after Cancel needs no null
			// check.
			_sUserName = "";
			_sKey = "";
		}

		internal string UserName {
			get { return _sUserName; }
		}

		internal string Key {
			get { return _sKey; }
		}

		/// <summary>
		/// OK button handler
		/// - keep the name and key as typed
		/// </summary>
		private void buttonOK_Click( object sender, System.EventArgs e ) {
			_sUserName = textBoxName.Text;
			_sKey = textBoxKey.Text;
			Close();
		}

		/// <summary>
		/// Cancel button handler
		/// </summary>
		private void buttonCancel_Click( object sender, System.EventArgs e ) {
			Close();
		}

		protected override void Dispose( bool disposing ) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent(){
			components = new System.ComponentModel.Container();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.lblName = new System.Windows.Forms.Label();
			this.lblKey = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.textBoxKey = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(165, 76);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Ca&ncel";
			this.toolTip1.SetToolTip(this.buttonCancel, "Press this to close this dialog box without registering.");
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(60, 76);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "&OK";
			this.toolTip1.SetToolTip(this.buttonOK, "Press this to check the name and license key and to close this dialog box.");
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(12, 15);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(38, 13);
			this.lblName.TabIndex = 4;
			this.lblName.Text = "Name:";
			// 
			// lblKey
			// 
			this.lblKey.AutoSize = true;
			this.lblKey.Location = new System.Drawing.Point(12, 44);
			this.lblKey.Name = "lblKey";
			this.lblKey.Size = new System.Drawing.Size(68, 13);
			this.lblKey.TabIndex = 5;
			this.lblKey.Text = "License key:";
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(90, 12);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(195, 20);
			this.textBoxName.TabIndex = 0;
			this.toolTip1.SetToolTip(this.textBoxName, "Enter the name exactly as it was given with the license key.");
			// 
			// textBoxKey
			// 
			this.textBoxKey.Location = new System.Drawing.Point(90, 41);
			this.textBoxKey.Name = "textBoxKey";
			this.textBoxKey.Size = new System.Drawing.Size(195, 20);
			this.textBoxKey.TabIndex = 1;
			this.toolTip1.SetToolTip(this.textBoxKey, "Enter the license key.");
			// 
			// KeyEntry
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(300, 112);
			this.ControlBox = false;
			this.Controls.Add(this.textBoxKey);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.lblKey);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Name = "KeyEntry";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Register";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
