/*
 * Shows a small dialog with the program's name and version, read from the running assembly when
 * the form loads, and a licence line taken from the KeyVerifier given to the constructor; OK
 * closes it.
 */
using System.Reflection;
using System.Windows.Forms;

namespace MPMileage {
	/// <summary>
	/// AboutBox
	/// - shows the program's name, its version and the licence state
	/// </summary>
	internal class AboutBox : Form {
		KeyVerifier myKV;

		// designer
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblLicense;
		private System.Windows.Forms.ToolTip toolTip1;

		// constructor
		internal AboutBox( KeyVerifier kv ) {
			InitializeComponent();
			// Kept for OnLoad, which reads the licence state from it when the form loads.
			myKV = kv;
		}

		/// <summary>
		/// OK button handler
		/// </summary>
		private void buttonOK_Click( object sender, System.EventArgs e ) {
			Close();
		}

		/// <summary>
		/// OnLoad event handler
		/// - fill in the name and version from the assembly and the licence state from myKV
		/// </summary>
		private void OnLoad( object sender, System.EventArgs e ) {
			AssemblyName myName = Assembly.GetExecutingAssembly().GetName();
			this.Text = "About " + myName.Name;
			lblProduct.Text = myName.Name;
			lblVersion.Text = "Version " + myName.Version.ToString();

			// A registered licence shows the user name; only a trial is checked for expiry, and it
			// shows either that it expired or how many days remain.
			if (!myKV.TrialLicense)
				lblLicense.Text = "Registered to: " + myKV.UserName;
			else if (myKV.Expired)
				lblLicense.Text = "Trial license: expired";
			else
				lblLicense.Text = "Trial license: " + myKV.TrialDaysLeft.ToString() + " days left";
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
			this.buttonOK = new System.Windows.Forms.Button();
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblLicense = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(88, 96);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "&OK";
			this.toolTip1.SetToolTip(this.buttonOK, "Press this to close this dialog box.");
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// lblProduct
			// 
			this.lblProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.lblProduct.Location = new System.Drawing.Point(12, 12);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(226, 20);
			this.lblProduct.TabIndex = 1;
			this.lblProduct.Text = "MPMileage";
			this.lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(12, 40);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(226, 16);
			this.lblVersion.TabIndex = 2;
			this.lblVersion.Text = "Version";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblLicense
			// 
			this.lblLicense.Location = new System.Drawing.Point(12, 64);
			this.lblLicense.Name = "lblLicense";
			this.lblLicense.Size = new System.Drawing.Size(226, 16);
			this.lblLicense.TabIndex = 3;
			this.lblLicense.Text = "Trial license";
			this.lblLicense.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// AboutBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(250, 131);
			this.ControlBox = false;
			this.Controls.Add(this.lblLicense);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.buttonOK);
			this.Name = "AboutBox";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "About";
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
