/*
 * Shows a fixed-size dialog offering two restore targets: the selected subfolder or the backup
 * plan folder. The constructor builds the controls and fills both labels from localized format
 * strings. Each button stores its path in the parent's SelectedPath and closes the form; closing
 * the dialog any other way leaves SelectedPath unchanged.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Configuration;

namespace OneClickRestore {
	public class SubFolderConfirm : System.Windows.Forms.Form {
		private Selection mParent;
		/// <summary>
		/// This manager is separate from the local one in InitializeComponent and supplies the
		/// format strings that the constructor fills in.
		/// </summary>
		private ResourceManager resources = 
			new ResourceManager("OneClickRestore.SubFolderConfirm", Assembly.GetExecutingAssembly());
		private System.Windows.Forms.Button mRestoreSubFolderBtn;
		private System.Windows.Forms.Button mRestoreBackupPlan;
		private System.Windows.Forms.PictureBox mLogoPic;
		internal const string GartelixFolder = "Gartelix";
		private System.Windows.Forms.Label mBackupPlanLabel;
		private string mSelectedPath = String.Empty;
		private string mBackupPlanPath = String.Empty;
		private System.Windows.Forms.Label mSubFolderRestorePrompt;
		private System.ComponentModel.Container components = null;

		public SubFolderConfirm(Selection parent, string selectedPath, string backupPath) {
			// The culture is set before any resource lookup so that InitializeComponent and the
			// label format strings load text for the configured culture.
			Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(ConfigurationSettings.AppSettings["CurrentUICulture"]);
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			mParent = parent;
			mSelectedPath = selectedPath;
			mBackupPlanPath = backupPath;

			// Only the last path component is shown; for example, a backup path of
			// C:\Backups\Plan1 puts Plan1 into the format string.
			mBackupPlanLabel.Text = String.Format(resources.GetString("mBackupPlanLabel.Text"), System.IO.Path.GetFileName(mBackupPlanPath));
			mSubFolderRestorePrompt.Text = String.Format(resources.GetString("mSubFolderRestorePrompt.Text"), mSelectedPath);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SubFolderConfirm));
			this.mBackupPlanLabel = new System.Windows.Forms.Label();
			this.mRestoreSubFolderBtn = new System.Windows.Forms.Button();
			this.mRestoreBackupPlan = new System.Windows.Forms.Button();
			this.mLogoPic = new System.Windows.Forms.PictureBox();
			this.mSubFolderRestorePrompt = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mBackupPlanLabel
			// 
			this.mBackupPlanLabel.AccessibleDescription = resources.GetString("mBackupPlanLabel.AccessibleDescription");
			this.mBackupPlanLabel.AccessibleName = resources.GetString("mBackupPlanLabel.AccessibleName");
			this.mBackupPlanLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mBackupPlanLabel.Anchor")));
			this.mBackupPlanLabel.AutoSize = ((bool)(resources.GetObject("mBackupPlanLabel.AutoSize")));
			this.mBackupPlanLabel.BackColor = System.Drawing.Color.Transparent;
			this.mBackupPlanLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mBackupPlanLabel.Dock")));
			this.mBackupPlanLabel.Enabled = ((bool)(resources.GetObject("mBackupPlanLabel.Enabled")));
			this.mBackupPlanLabel.Font = ((System.Drawing.Font)(resources.GetObject("mBackupPlanLabel.Font")));
			this.mBackupPlanLabel.ForeColor = System.Drawing.Color.Black;
			this.mBackupPlanLabel.Image = ((System.Drawing.Image)(resources.GetObject("mBackupPlanLabel.Image")));
			this.mBackupPlanLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mBackupPlanLabel.ImageAlign")));
			this.mBackupPlanLabel.ImageIndex = ((int)(resources.GetObject("mBackupPlanLabel.ImageIndex")));
			this.mBackupPlanLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mBackupPlanLabel.ImeMode")));
			this.mBackupPlanLabel.Location = ((System.Drawing.Point)(resources.GetObject("mBackupPlanLabel.Location")));
			this.mBackupPlanLabel.Name = "mBackupPlanLabel";
			this.mBackupPlanLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mBackupPlanLabel.RightToLeft")));
			this.mBackupPlanLabel.Size = ((System.Drawing.Size)(resources.GetObject("mBackupPlanLabel.Size")));
			this.mBackupPlanLabel.TabIndex = ((int)(resources.GetObject("mBackupPlanLabel.TabIndex")));
			this.mBackupPlanLabel.Text = resources.GetString("mBackupPlanLabel.Text");
			this.mBackupPlanLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mBackupPlanLabel.TextAlign")));
			this.mBackupPlanLabel.Visible = ((bool)(resources.GetObject("mBackupPlanLabel.Visible")));
			// 
			// mRestoreSubFolderBtn
			// 
			this.mRestoreSubFolderBtn.AccessibleDescription = resources.GetString("mRestoreSubFolderBtn.AccessibleDescription");
			this.mRestoreSubFolderBtn.AccessibleName = resources.GetString("mRestoreSubFolderBtn.AccessibleName");
			this.mRestoreSubFolderBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRestoreSubFolderBtn.Anchor")));
			this.mRestoreSubFolderBtn.BackColor = System.Drawing.SystemColors.Control;
			this.mRestoreSubFolderBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRestoreSubFolderBtn.BackgroundImage")));
			this.mRestoreSubFolderBtn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRestoreSubFolderBtn.Dock")));
			this.mRestoreSubFolderBtn.Enabled = ((bool)(resources.GetObject("mRestoreSubFolderBtn.Enabled")));
			this.mRestoreSubFolderBtn.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mRestoreSubFolderBtn.FlatStyle")));
			this.mRestoreSubFolderBtn.Font = ((System.Drawing.Font)(resources.GetObject("mRestoreSubFolderBtn.Font")));
			this.mRestoreSubFolderBtn.ForeColor = System.Drawing.Color.Black;
			this.mRestoreSubFolderBtn.Image = ((System.Drawing.Image)(resources.GetObject("mRestoreSubFolderBtn.Image")));
			this.mRestoreSubFolderBtn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRestoreSubFolderBtn.ImageAlign")));
			this.mRestoreSubFolderBtn.ImageIndex = ((int)(resources.GetObject("mRestoreSubFolderBtn.ImageIndex")));
			this.mRestoreSubFolderBtn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRestoreSubFolderBtn.ImeMode")));
			this.mRestoreSubFolderBtn.Location = ((System.Drawing.Point)(resources.GetObject("mRestoreSubFolderBtn.Location")));
			this.mRestoreSubFolderBtn.Name = "mRestoreSubFolderBtn";
			this.mRestoreSubFolderBtn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRestoreSubFolderBtn.RightToLeft")));
			this.mRestoreSubFolderBtn.Size = ((System.Drawing.Size)(resources.GetObject("mRestoreSubFolderBtn.Size")));
			this.mRestoreSubFolderBtn.TabIndex = ((int)(resources.GetObject("mRestoreSubFolderBtn.TabIndex")));
			this.mRestoreSubFolderBtn.Text = resources.GetString("mRestoreSubFolderBtn.Text");
			this.mRestoreSubFolderBtn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRestoreSubFolderBtn.TextAlign")));
			this.mRestoreSubFolderBtn.Visible = ((bool)(resources.GetObject("mRestoreSubFolderBtn.Visible")));
			this.mRestoreSubFolderBtn.Click += new System.EventHandler(this.mRestoreSubFolderBtn_Click);
			// 
			// mRestoreBackupPlan
			// 
			this.mRestoreBackupPlan.AccessibleDescription = resources.GetString("mRestoreBackupPlan.AccessibleDescription");
			this.mRestoreBackupPlan.AccessibleName = resources.GetString("mRestoreBackupPlan.AccessibleName");
			this.mRestoreBackupPlan.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRestoreBackupPlan.Anchor")));
			this.mRestoreBackupPlan.BackColor = System.Drawing.SystemColors.Control;
			this.mRestoreBackupPlan.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRestoreBackupPlan.BackgroundImage")));
			this.mRestoreBackupPlan.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRestoreBackupPlan.Dock")));
			this.mRestoreBackupPlan.Enabled = ((bool)(resources.GetObject("mRestoreBackupPlan.Enabled")));
			this.mRestoreBackupPlan.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mRestoreBackupPlan.FlatStyle")));
			this.mRestoreBackupPlan.Font = ((System.Drawing.Font)(resources.GetObject("mRestoreBackupPlan.Font")));
			this.mRestoreBackupPlan.ForeColor = System.Drawing.Color.Black;
			this.mRestoreBackupPlan.Image = ((System.Drawing.Image)(resources.GetObject("mRestoreBackupPlan.Image")));
			this.mRestoreBackupPlan.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRestoreBackupPlan.ImageAlign")));
			this.mRestoreBackupPlan.ImageIndex = ((int)(resources.GetObject("mRestoreBackupPlan.ImageIndex")));
			this.mRestoreBackupPlan.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRestoreBackupPlan.ImeMode")));
			this.mRestoreBackupPlan.Location = ((System.Drawing.Point)(resources.GetObject("mRestoreBackupPlan.Location")));
			this.mRestoreBackupPlan.Name = "mRestoreBackupPlan";
			this.mRestoreBackupPlan.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRestoreBackupPlan.RightToLeft")));
			this.mRestoreBackupPlan.Size = ((System.Drawing.Size)(resources.GetObject("mRestoreBackupPlan.Size")));
			this.mRestoreBackupPlan.TabIndex = ((int)(resources.GetObject("mRestoreBackupPlan.TabIndex")));
			this.mRestoreBackupPlan.Text = resources.GetString("mRestoreBackupPlan.Text");
			this.mRestoreBackupPlan.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRestoreBackupPlan.TextAlign")));
			this.mRestoreBackupPlan.Visible = ((bool)(resources.GetObject("mRestoreBackupPlan.Visible")));
			this.mRestoreBackupPlan.Click += new System.EventHandler(this.mRestoreBackupPlan_Click);
			// 
			// mLogoPic
			// 
			this.mLogoPic.AccessibleDescription = resources.GetString("mLogoPic.AccessibleDescription");
			this.mLogoPic.AccessibleName = resources.GetString("mLogoPic.AccessibleName");
			this.mLogoPic.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLogoPic.Anchor")));
			this.mLogoPic.BackColor = System.Drawing.Color.Transparent;
			this.mLogoPic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mLogoPic.BackgroundImage")));
			this.mLogoPic.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLogoPic.Dock")));
			this.mLogoPic.Enabled = ((bool)(resources.GetObject("mLogoPic.Enabled")));
			this.mLogoPic.Font = ((System.Drawing.Font)(resources.GetObject("mLogoPic.Font")));
			this.mLogoPic.Image = ((System.Drawing.Image)(resources.GetObject("mLogoPic.Image")));
			this.mLogoPic.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLogoPic.ImeMode")));
			this.mLogoPic.Location = ((System.Drawing.Point)(resources.GetObject("mLogoPic.Location")));
			this.mLogoPic.Name = "mLogoPic";
			this.mLogoPic.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLogoPic.RightToLeft")));
			this.mLogoPic.Size = ((System.Drawing.Size)(resources.GetObject("mLogoPic.Size")));
			this.mLogoPic.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("mLogoPic.SizeMode")));
			this.mLogoPic.TabIndex = ((int)(resources.GetObject("mLogoPic.TabIndex")));
			this.mLogoPic.TabStop = false;
			this.mLogoPic.Text = resources.GetString("mLogoPic.Text");
			this.mLogoPic.Visible = ((bool)(resources.GetObject("mLogoPic.Visible")));
			// 
			// mSubFolderRestorePrompt
			// 
			this.mSubFolderRestorePrompt.AccessibleDescription = resources.GetString("mSubFolderRestorePrompt.AccessibleDescription");
			this.mSubFolderRestorePrompt.AccessibleName = resources.GetString("mSubFolderRestorePrompt.AccessibleName");
			this.mSubFolderRestorePrompt.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mSubFolderRestorePrompt.Anchor")));
			this.mSubFolderRestorePrompt.AutoSize = ((bool)(resources.GetObject("mSubFolderRestorePrompt.AutoSize")));
			this.mSubFolderRestorePrompt.BackColor = System.Drawing.Color.Transparent;
			this.mSubFolderRestorePrompt.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mSubFolderRestorePrompt.Dock")));
			this.mSubFolderRestorePrompt.Enabled = ((bool)(resources.GetObject("mSubFolderRestorePrompt.Enabled")));
			this.mSubFolderRestorePrompt.Font = ((System.Drawing.Font)(resources.GetObject("mSubFolderRestorePrompt.Font")));
			this.mSubFolderRestorePrompt.ForeColor = System.Drawing.Color.Black;
			this.mSubFolderRestorePrompt.Image = ((System.Drawing.Image)(resources.GetObject("mSubFolderRestorePrompt.Image")));
			this.mSubFolderRestorePrompt.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mSubFolderRestorePrompt.ImageAlign")));
			this.mSubFolderRestorePrompt.ImageIndex = ((int)(resources.GetObject("mSubFolderRestorePrompt.ImageIndex")));
			this.mSubFolderRestorePrompt.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mSubFolderRestorePrompt.ImeMode")));
			this.mSubFolderRestorePrompt.Location = ((System.Drawing.Point)(resources.GetObject("mSubFolderRestorePrompt.Location")));
			this.mSubFolderRestorePrompt.Name = "mSubFolderRestorePrompt";
			this.mSubFolderRestorePrompt.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mSubFolderRestorePrompt.RightToLeft")));
			this.mSubFolderRestorePrompt.Size = ((System.Drawing.Size)(resources.GetObject("mSubFolderRestorePrompt.Size")));
			this.mSubFolderRestorePrompt.TabIndex = ((int)(resources.GetObject("mSubFolderRestorePrompt.TabIndex")));
			this.mSubFolderRestorePrompt.Text = resources.GetString("mSubFolderRestorePrompt.Text");
			this.mSubFolderRestorePrompt.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mSubFolderRestorePrompt.TextAlign")));
			this.mSubFolderRestorePrompt.Visible = ((bool)(resources.GetObject("mSubFolderRestorePrompt.Visible")));
			// 
			// SubFolderConfirm
			// 
			this.AcceptButton = this.mRestoreSubFolderBtn;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.mSubFolderRestorePrompt);
			this.Controls.Add(this.mLogoPic);
			this.Controls.Add(this.mRestoreBackupPlan);
			this.Controls.Add(this.mRestoreSubFolderBtn);
			this.Controls.Add(this.mBackupPlanLabel);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "SubFolderConfirm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}
		#endregion

		private void mRestoreBackupPlan_Click(object sender, System.EventArgs e) {
			mParent.SelectedPath = mBackupPlanPath;
			this.Close();
		}

		private void mRestoreSubFolderBtn_Click(object sender, System.EventArgs e) {
			mParent.SelectedPath = mSelectedPath;
			this.Close();
		}
	}
}
