/*
 * Edits the owner's canvas size in a modal dialog. Load copies the owner's width and height into
 * two spinners limited to 1..10000, and OK passes their values back through setPictureSize before
 * closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelbevel.MyApp.NetProgramming
{
	/// <summary>
	/// frmPictureSize: sets the size of the owner's canvas
	/// </summary>
	public class frmPictureSize : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblWidth;
		private System.Windows.Forms.Label lblHeight;
		private System.Windows.Forms.NumericUpDown numWidth;
		private System.Windows.Forms.NumericUpDown numHeight;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmPictureSize()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblWidth = new System.Windows.Forms.Label();
			this.lblHeight = new System.Windows.Forms.Label();
			this.numWidth = new System.Windows.Forms.NumericUpDown();
			this.numHeight = new System.Windows.Forms.NumericUpDown();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHeight)).BeginInit();
			this.SuspendLayout();
			// 
			// lblWidth
			// 
			this.lblWidth.Location = new System.Drawing.Point(16, 18);
			this.lblWidth.Name = "lblWidth";
			this.lblWidth.Size = new System.Drawing.Size(56, 16);
			this.lblWidth.Text = "&Width";
			// 
			// numWidth
			// 
			this.numWidth.Location = new System.Drawing.Point(80, 16);
			this.numWidth.Maximum = new decimal(10000);
			this.numWidth.Minimum = new decimal(1);
			this.numWidth.Name = "numWidth";
			this.numWidth.Size = new System.Drawing.Size(96, 20);
			this.numWidth.TabIndex = 0;
			this.numWidth.Value = new decimal(1);
			// 
			// lblHeight
			// 
			this.lblHeight.Location = new System.Drawing.Point(16, 50);
			this.lblHeight.Name = "lblHeight";
			this.lblHeight.Size = new System.Drawing.Size(56, 16);
			this.lblHeight.Text = "&Height";
			// 
			// numHeight
			// 
			this.numHeight.Location = new System.Drawing.Point(80, 48);
			this.numHeight.Maximum = new decimal(10000);
			this.numHeight.Minimum = new decimal(1);
			this.numHeight.Name = "numHeight";
			this.numHeight.Size = new System.Drawing.Size(96, 20);
			this.numHeight.TabIndex = 1;
			this.numHeight.Value = new decimal(1);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(16, 88);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(101, 88);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// frmPictureSize
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(194, 126);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblWidth,
																		  this.numWidth,
																		  this.lblHeight,
																		  this.numHeight,
																		  this.btnOK,
																		  this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPictureSize";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Size";
			this.Load += new System.EventHandler(this.frmPictureSize_Load);
			((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHeight)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// show the current size of the owner's canvas
		/// </summary>
		private void frmPictureSize_Load(object sender, System.EventArgs e)
		{
			// Owner must be a Form1, set by showing the dialog with it, or the cast or the next
			// line throws.
			Form1 owner=(Form1)this.Owner;
			numWidth.Value=owner.PictureWidth;
			numHeight.Value=owner.PictureHeight;
		}

		/// <summary>
		/// apply the entered size to the owner's canvas
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			((Form1)this.Owner).setPictureSize((int)numWidth.Value,(int)numHeight.Value);
			// OK has no DialogResult of its own, so the dialog closes only here, after the size is
			// applied.
			this.DialogResult=DialogResult.OK;
		}
	}
}
