/*
 * Holds a dialog that edits five road speeds on a ParameterModel, plus the types used to queue and
 * record routing jobs. RoadSpeedForm copies the model's speeds into its spinners when it loads,
 * lets the user edit or reset them, and writes them back only on OK. Each WorkUnit carries a start
 * and end name and, once completed, either a distance, time and cost from Save or an error from
 * SetError. WorkQueue passes WorkUnits between threads and keeps its own count under the queue's
 * lock. Two constant classes hold conversion factors.
 */
using System;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace MPMileage {
	class RoadSpeedForm : Form {
		/// <summary>
		/// Model that OnLoad reads and only the OK handler writes; Cancel leaves it untouched.
		/// </summary>
		ParameterModel myPM;

		// designer
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label lblArterial;
		private System.Windows.Forms.Label lblInterstate;
		private System.Windows.Forms.Label lblLimited;
		private System.Windows.Forms.Label lblOther;
		private System.Windows.Forms.Label lblStreet;
		private System.Windows.Forms.NumericUpDown numericUpDownArterial;
		private System.Windows.Forms.NumericUpDown numericUpDownStreet;
		private System.Windows.Forms.NumericUpDown numericUpDownOther;
		private System.Windows.Forms.NumericUpDown numericUpDownLimited;
		private System.Windows.Forms.NumericUpDown numericUpDownInterstate;
		private System.Windows.Forms.Label lblUnit1;
		private System.Windows.Forms.Label lblUnit5;
		private System.Windows.Forms.Label lblUnit4;
		private System.Windows.Forms.Label lblUnit3;
		private System.Windows.Forms.Label lblUnit2;
		private System.Windows.Forms.Button buttonReset;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.ToolTip toolTip1;

		// constructor
		internal RoadSpeedForm( ParameterModel p ) {
			InitializeComponent();
			myPM = p;
		}

		/// <summary>
		/// OK button handler
		/// - update the parameter model
		/// </summary>
		private void buttonOK_Click( object sender, System.EventArgs e ) {
			// The spinners are limited to 5 through 200, so every value written back lies in that
			// range.
			myPM.SpeedArterial   = (double) numericUpDownArterial.Value;
			myPM.SpeedInterstate = (double) numericUpDownInterstate.Value;
			myPM.SpeedLimited    = (double) numericUpDownLimited.Value;
			myPM.SpeedOther      = (double) numericUpDownOther.Value;
			myPM.SpeedStreet     = (double) numericUpDownStreet.Value;
			Close();
		}

		/// <summary>
		/// Cancel button handler
		/// </summary>
		private void buttonCancel_Click( object sender, System.EventArgs e ) {
			Close();
		}

		/// <summary>
		/// OnLoad event handler
		/// - initialize the different controls with the parameter model
		/// </summary>
		private void OnLoad( object sender, System.EventArgs e ) {
			// Any unit other than geoKm shows mph, the same text the labels get at design time.
			string units = (myPM.DistanceUnits == DistanceUnitsEnum.geoKm) ? "kph" : "mph";

			lblUnit1.Text = units;
			lblUnit2.Text = units;
			lblUnit3.Text = units;
			lblUnit4.Text = units;
			lblUnit5.Text = units;

			// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum to Maximum,
			// so the model's speeds must lie between 5 and 200 when the form loads.
			numericUpDownArterial.Value   = (decimal) myPM.SpeedArterial;
			numericUpDownInterstate.Value = (decimal) myPM.SpeedInterstate;
			numericUpDownLimited.Value    = (decimal) myPM.SpeedLimited;
			numericUpDownOther.Value      = (decimal) myPM.SpeedOther;
			numericUpDownStreet.Value     = (decimal) myPM.SpeedStreet;
		}

		/// <summary>
		/// Reset button handler
		/// - reset the road speeds back to their defaults
		/// </summary>
		private void buttonReset_Click(object sender, System.EventArgs e) {
			// Only the spinners change here; the model keeps its old speeds until OK is pressed.
			// Each km value is the mph value times 1.609344 with the fraction dropped, e.g. 35 mph
			// gives 56.3, so 56.
			if ( myPM.DistanceUnits == DistanceUnitsEnum.geoKm ) {
				numericUpDownArterial.Value   = 56;
				numericUpDownInterstate.Value = 104;
				numericUpDownLimited.Value    = 96;
				numericUpDownOther.Value      = 80;
				numericUpDownStreet.Value     = 32;
			} else {
				numericUpDownArterial.Value   = 35;
				numericUpDownInterstate.Value = 65;
				numericUpDownLimited.Value    = 60;
				numericUpDownOther.Value      = 50;
				numericUpDownStreet.Value     = 20;
			}
		}

		/// <summary>
		/// ShowHelp topic for this window
		/// </summary>
		private void buttonHelp_Click(object sender, System.EventArgs e) {
			// The help file is looked for in the folder of the running assembly, not in the
			// working directory.
			string folder = System.IO.Path.GetDirectoryName( System.Reflection.Assembly.GetExecutingAssembly().Location );
			Help.ShowHelp( this, folder + @"\MPMileage.chm", HelpNavigator.Topic, @"Setting_the_Road_Speeds.htm" );
		}

		/// <summary>
		/// When called with disposing true, releases the container that owns the tooltip, then lets
		/// Form release its controls.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and places the controls, limits every spinner to 5 through 200 and starts each at
		/// the mph value Reset also uses, though OnLoad then replaces these values and the unit
		/// labels from the model.
		/// </summary>
		private void InitializeComponent(){ 
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof(RoadSpeedForm) );
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.lblArterial = new System.Windows.Forms.Label();
			this.lblInterstate = new System.Windows.Forms.Label();
			this.lblLimited = new System.Windows.Forms.Label();
			this.lblOther = new System.Windows.Forms.Label();
			this.lblStreet = new System.Windows.Forms.Label();
			this.numericUpDownArterial = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownStreet = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownOther = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownLimited = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownInterstate = new System.Windows.Forms.NumericUpDown();
			this.lblUnit1 = new System.Windows.Forms.Label();
			this.lblUnit5 = new System.Windows.Forms.Label();
			this.lblUnit4 = new System.Windows.Forms.Label();
			this.lblUnit3 = new System.Windows.Forms.Label();
			this.lblUnit2 = new System.Windows.Forms.Label();
			this.buttonReset = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownArterial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStreet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOther)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLimited)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterstate)).BeginInit();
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
			// lblArterial
			// 
			this.lblArterial.AutoSize = true;
			this.lblArterial.Location = new System.Drawing.Point(18, 102);
			this.lblArterial.Name = "lblArterial";
			this.lblArterial.Size = new System.Drawing.Size(105, 13);
			this.lblArterial.TabIndex = 11;
			this.lblArterial.Text = "Arterial (minor) roads:";
			// 
			// lblInterstate
			// 
			this.lblInterstate.AutoSize = true;
			this.lblInterstate.Location = new System.Drawing.Point(18, 15);
			this.lblInterstate.Name = "lblInterstate";
			this.lblInterstate.Size = new System.Drawing.Size(118, 13);
			this.lblInterstate.TabIndex = 12;
			this.lblInterstate.Text = "Interstates (motorways):";
			// 
			// lblLimited
			// 
			this.lblLimited.AutoSize = true;
			this.lblLimited.Location = new System.Drawing.Point(18, 44);
			this.lblLimited.Name = "lblLimited";
			this.lblLimited.Size = new System.Drawing.Size(109, 13);
			this.lblLimited.TabIndex = 13;
			this.lblLimited.Text = "Limited access roads:";
			// 
			// lblOther
			// 
			this.lblOther.AutoSize = true;
			this.lblOther.Location = new System.Drawing.Point(18, 73);
			this.lblOther.Name = "lblOther";
			this.lblOther.Size = new System.Drawing.Size(99, 13);
			this.lblOther.TabIndex = 14;
			this.lblOther.Text = "Other (major) roads:";
			// 
			// lblStreet
			// 
			this.lblStreet.AutoSize = true;
			this.lblStreet.Location = new System.Drawing.Point(19, 131);
			this.lblStreet.Name = "lblStreet";
			this.lblStreet.Size = new System.Drawing.Size(43, 13);
			this.lblStreet.TabIndex = 15;
			this.lblStreet.Text = "Streets:";
			// 
			// numericUpDownArterial
			// 
			this.numericUpDownArterial.Location = new System.Drawing.Point(138, 98);
			this.numericUpDownArterial.Maximum = new decimal(new int[] {
			200,
			0,
			0,
			0});
			this.numericUpDownArterial.Minimum = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.numericUpDownArterial.Name = "numericUpDownArterial";
			this.numericUpDownArterial.Size = new System.Drawing.Size(49, 20);
			this.numericUpDownArterial.TabIndex = 3;
			this.numericUpDownArterial.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip1.SetToolTip(this.numericUpDownArterial, "Set the road speed for arterial and other minor roads.");
			this.numericUpDownArterial.Value = new decimal(new int[] {
			35,
			0,
			0,
			0});
			// 
			// numericUpDownStreet
			// 
			this.numericUpDownStreet.Location = new System.Drawing.Point(139, 126);
			this.numericUpDownStreet.Maximum = new decimal(new int[] {
			200,
			0,
			0,
			0});
			this.numericUpDownStreet.Minimum = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.numericUpDownStreet.Name = "numericUpDownStreet";
			this.numericUpDownStreet.Size = new System.Drawing.Size(49, 20);
			this.numericUpDownStreet.TabIndex = 4;
			this.numericUpDownStreet.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip1.SetToolTip(this.numericUpDownStreet, "Set the road speed for town streets.");
			this.numericUpDownStreet.Value = new decimal(new int[] {
			20,
			0,
			0,
			0});
			// 
			// numericUpDownOther
			// 
			this.numericUpDownOther.Location = new System.Drawing.Point(138, 70);
			this.numericUpDownOther.Maximum = new decimal(new int[] {
			200,
			0,
			0,
			0});
			this.numericUpDownOther.Minimum = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.numericUpDownOther.Name = "numericUpDownOther";
			this.numericUpDownOther.Size = new System.Drawing.Size(49, 20);
			this.numericUpDownOther.TabIndex = 2;
			this.numericUpDownOther.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip1.SetToolTip(this.numericUpDownOther, "Set the road speed for other major roads.");
			this.numericUpDownOther.Value = new decimal(new int[] {
			50,
			0,
			0,
			0});
			// 
			// numericUpDownLimited
			// 
			this.numericUpDownLimited.Location = new System.Drawing.Point(138, 42);
			this.numericUpDownLimited.Maximum = new decimal(new int[] {
			200,
			0,
			0,
			0});
			this.numericUpDownLimited.Minimum = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.numericUpDownLimited.Name = "numericUpDownLimited";
			this.numericUpDownLimited.Size = new System.Drawing.Size(49, 20);
			this.numericUpDownLimited.TabIndex = 1;
			this.numericUpDownLimited.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip1.SetToolTip(this.numericUpDownLimited, "Set the road speed for limited access roads.");
			this.numericUpDownLimited.Value = new decimal(new int[] {
			60,
			0,
			0,
			0});
			// 
			// numericUpDownInterstate
			// 
			this.numericUpDownInterstate.Location = new System.Drawing.Point(138, 14);
			this.numericUpDownInterstate.Maximum = new decimal(new int[] {
			200,
			0,
			0,
			0});
			this.numericUpDownInterstate.Minimum = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.numericUpDownInterstate.Name = "numericUpDownInterstate";
			this.numericUpDownInterstate.Size = new System.Drawing.Size(49, 20);
			this.numericUpDownInterstate.TabIndex = 0;
			this.numericUpDownInterstate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip1.SetToolTip(this.numericUpDownInterstate, "Set the road speed for interstates and motorways.");
			this.numericUpDownInterstate.Value = new decimal(new int[] {
			65,
			0,
			0,
			0});
			// 
			// lblUnit1
			// 
			this.lblUnit1.AutoSize = true;
			this.lblUnit1.Location = new System.Drawing.Point(195, 100);
			this.lblUnit1.Name = "lblUnit1";
			this.lblUnit1.Size = new System.Drawing.Size(27, 13);
			this.lblUnit1.TabIndex = 21;
			this.lblUnit1.Text = "mph";
			// 
			// lblUnit5
			// 
			this.lblUnit5.AutoSize = true;
			this.lblUnit5.Location = new System.Drawing.Point(196, 128);
			this.lblUnit5.Name = "lblUnit5";
			this.lblUnit5.Size = new System.Drawing.Size(27, 13);
			this.lblUnit5.TabIndex = 22;
			this.lblUnit5.Text = "mph";
			// 
			// lblUnit4
			// 
			this.lblUnit4.AutoSize = true;
			this.lblUnit4.Location = new System.Drawing.Point(195, 72);
			this.lblUnit4.Name = "lblUnit4";
			this.lblUnit4.Size = new System.Drawing.Size(27, 13);
			this.lblUnit4.TabIndex = 23;
			this.lblUnit4.Text = "mph";
			// 
			// lblUnit3
			// 
			this.lblUnit3.AutoSize = true;
			this.lblUnit3.Location = new System.Drawing.Point(195, 44);
			this.lblUnit3.Name = "lblUnit3";
			this.lblUnit3.Size = new System.Drawing.Size(27, 13);
			this.lblUnit3.TabIndex = 24;
			this.lblUnit3.Text = "mph";
			// 
			// lblUnit2
			// 
			this.lblUnit2.AutoSize = true;
			this.lblUnit2.Location = new System.Drawing.Point(195, 16);
			this.lblUnit2.Name = "lblUnit2";
			this.lblUnit2.Size = new System.Drawing.Size(27, 13);
			this.lblUnit2.TabIndex = 25;
			this.lblUnit2.Text = "mph";
			// 
			// buttonReset
			// 
			this.buttonReset.Location = new System.Drawing.Point(20, 189);
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.Size = new System.Drawing.Size(75, 23);
			this.buttonReset.TabIndex = 7;
			this.buttonReset.Text = "&Reset";
			this.toolTip1.SetToolTip(this.buttonReset, "Press this to reset the road speeds to their defaults.");
			this.buttonReset.UseVisualStyleBackColor = true;
			this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
			// 
			// buttonHelp
			// 
			this.buttonHelp.Location = new System.Drawing.Point(145, 189);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(75, 23);
			this.buttonHelp.TabIndex = 8;
			this.buttonHelp.Text = "&Help";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// RoadSpeedForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(240, 224);
			this.ControlBox = false;
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.buttonReset);
			this.Controls.Add(this.lblUnit2);
			this.Controls.Add(this.lblUnit3);
			this.Controls.Add(this.lblUnit4);
			this.Controls.Add(this.lblUnit5);
			this.Controls.Add(this.lblUnit1);
			this.Controls.Add(this.numericUpDownInterstate);
			this.Controls.Add(this.numericUpDownLimited);
			this.Controls.Add(this.numericUpDownOther);
			this.Controls.Add(this.numericUpDownStreet);
			this.Controls.Add(this.numericUpDownArterial);
			this.Controls.Add(this.lblStreet);
			this.Controls.Add(this.lblOther);
			this.Controls.Add(this.lblLimited);
			this.Controls.Add(this.lblInterstate);
			this.Controls.Add(this.lblArterial);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "RoadSpeedForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Road Speeds";
			this.Load += new System.EventHandler(this.OnLoad);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownArterial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStreet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOther)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLimited)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterstate)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}

	/// <summary>
	/// WorkUnit
	/// </summary>
	class WorkUnit {
		private string _sStart;
		private string _sEnd;
		/// <summary>
		/// Results stay 0 until Save; SetError and the SkipResult setter set them back to 0.
		/// </summary>
		private double _lfDistance;
		private double _lfTime;
		private double _lfCost;
		private bool _bCompleted;
		private bool _bSkipResult;
		private ErrorCode _eError;

		internal enum ErrorCode {
			Okay,
			BadStart,
			BadEnd,
			BadRoute,
		}

		/// <summary>
		/// Distance, time and cost keep their default of 0 here.
		/// </summary>
		internal WorkUnit() {
			_sStart = "";
			_sEnd = "";
			_bCompleted = false;
			_bSkipResult = false;
			_eError = ErrorCode.Okay;
		}

		internal WorkUnit( String start, String end ) {
			_sStart = start;
			_sEnd = end;
			_bCompleted = false;
			_bSkipResult = false;
			_eError = ErrorCode.Okay;
		}

		/// <summary>
		/// Save - store the results from the routing engine
		/// </summary>
		internal void Save( double dist, double time, double cost ) {
			_lfDistance = dist;
			_lfTime = time;
			_lfCost = cost;
			// Clears any earlier error code but leaves the skip flag as it was.
			_eError = ErrorCode.Okay;
			_bCompleted = true;
		}

		/// <summary>
		/// SetError - store the error code
		/// </summary>
		internal void SetError( ErrorCode err ) {
			_lfDistance = 0.0;
			_lfTime = 0.0;
			_lfCost = 0.0;
			_eError = err;
			_bCompleted = true; // WorkUnits with errors are also completed.
			// An error unit counts as both completed and skipped, so it reads the same as one
			// skipped by hand.
			_bSkipResult = true;
		}
	
		internal string Start {
			get { return _sStart; }
		}

		internal string End {
			get { return _sEnd; }
		}

		internal bool Completed {
			get { return _bCompleted; }
		}

		internal double Distance {
			get { return _lfDistance; }
		}

		internal double Time {
			get { return _lfTime; }
		}

		internal double Cost {
			get { return _lfCost; }
		}

		internal bool SkipResult {
			// Setting either true or false zeroes the results and marks the unit completed, so a
			// unit saved earlier loses its numbers.
			set {
				_bSkipResult = value;
				_lfDistance = 0.0;
				_lfTime = 0.0;
				_lfCost = 0.0;
				_bCompleted = true;
			}
			get { return _bSkipResult; }
		}

		internal ErrorCode ErrorValue {
			get { return _eError; }
		}

		internal string ErrorLabel {
			get {
				switch (_eError) {

					case ErrorCode.Okay:
						return "Okay";

					case ErrorCode.BadStart:
						return "Start not found";

					case ErrorCode.BadEnd:
						return "End not found";

					case ErrorCode.BadRoute:
						return "Route not found";

					// Reached only by an ErrorCode value outside the four named ones, such as one
					// made by a cast.
					default:
						return "Unknown Error";
				}
			}
		}

		/// <summary>
		/// True only for the two codes that point at a location; Okay and BadRoute give false.
		/// </summary>
		internal bool BadLocationError {
			get { return (_eError == ErrorCode.BadStart) || (_eError == ErrorCode.BadEnd); }
		}
		
		/// <summary>
		/// Gives the name that could not be found, or an empty string for Okay and BadRoute.
		/// </summary>
		internal string BadLocation {
			get {
				if (_eError == ErrorCode.BadStart)
					return _sStart;
				else if (_eError == ErrorCode.BadEnd)
					return _sEnd;
				else
					return "";
			}
		}
	}
	
	/// <summary>
	/// WorkQueue 
	/// </summary>
	class WorkQueue {
		/// <summary>
		/// Underlying queue; all access goes through the synchronized wrapper in _queue.
		/// </summary>
		private Queue _queueUnsafe;
		private Queue _queue;
		/// <summary>
		/// Changed only inside the SyncRoot lock, together with each enqueue or dequeue.
		/// </summary>
		private int _nSize;


		internal WorkQueue() {
			_queueUnsafe = new Queue();
			_queue = Queue.Synchronized(_queueUnsafe); // Thread safe.
			_nSize = 0;		
		}

		internal void AddToQueue( WorkUnit wu ) {
			// The queue's lock also guards the counter, so threads may add and take at once.
			lock (_queue.SyncRoot) {
				_queue.Enqueue(wu);
				_nSize++;
			}
			return;
		}

		/// <summary>
		/// GetNextWorkUnit
		/// </summary>
		internal WorkUnit GetNextWorkUnit() {
			// Queue.Dequeue throws InvalidOperationException when empty, so an empty queue gives
			// null instead. The check and the take hold the lock together.
			lock (_queue.SyncRoot) {
				// Empty reads the counter, which cannot change here because the lock is held.
				if (this.Empty)
					return null;
				WorkUnit res = (WorkUnit) _queue.Dequeue();
				_nSize--;
				return res;
			}
		}

		/// <summary>
		/// Size and Empty read the counter without taking the lock.
		/// </summary>
		internal int Size {
			get { return _nSize; }
		}
		internal bool Empty {
			get { return _nSize == 0; }
		}
	}

	/// <summary>
	/// GeoTimeConstants
	/// - conversion constants for routing engine
	/// </summary>
	class GeoTimeConstants {
		/// <summary>
		/// 1440 is 24 times 60, so the two factors differ by a factor of 60.
		/// </summary>
		internal const double geoOneHour   = 24.0;
		internal const double geoOneMinute = 1440.0;
	}

	/// <summary>
	/// GeoDistanceConstants
	/// - conversion constants for routing engine
	/// </summary>
	class GeoDistanceConstants {
		/// <summary>
		/// Km2Mile is 1 divided by Mile2Km: 1 / 1.609344 ≈ 0.621371192237.
		/// </summary>
		internal const double Km2Mile = 0.621371192237;
		internal const double Mile2Km = 1.609344;
	}
}
