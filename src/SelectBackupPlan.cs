/*
 * Shows a modal dialog where the user picks one backup plan from a list of file paths. The
 * constructor sets the UI culture from app settings, builds the controls, keeps the first path's
 * folder as the shared folder and lists only the file names, which the sorted list box shows
 * alphabetically. Pressing OK with nothing selected shows a warning and leaves the dialog open.
 * Otherwise the chosen name is stored and the dialog closes with OK, and SelectedPlan joins the
 * folder and name back into a full path.
 */
namespace OneClickRestore
{
	using System;
	using System.IO;
	using System.Drawing;
 	using System.Threading;
 	using System.Reflection; 
	using System.Net.Sockets;
	using System.Resources;
 	using System.ComponentModel;
 	using System.Configuration;
	using System.Windows.Forms;
	using System.Collections;
 
 	/// <summary>
	/// Summary description for SelectBackupPlan.
	/// </summary>
	public class SelectBackupPlan : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label mBackupPlanSelectionLabel;
		private System.Windows.Forms.Button mCancelButton;
		private System.Windows.Forms.Button mOKButton;
		private System.Resources.ResourceManager resourcesFormStrings = 
			new ResourceManager("OneClickRestore.FormStrings",System.Reflection.Assembly.GetExecutingAssembly());
		private System.Windows.Forms.PictureBox mLogoPic;
		private System.Windows.Forms.ListBox mBackupPlanListBox;

		private string mPlanPath = string.Empty;
		private string mSelectedPlan = string.Empty;

		/// <summary>
		/// With no selection mSelectedPlan stays empty, so this returns just the folder, or an
		/// empty string when no plans were given.
		/// </summary>
		public string SelectedPlan{get {return Path.Combine(mPlanPath,mSelectedPlan);}}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SelectBackupPlan(ArrayList backupPlans)
		{
			//
			// Required for Windows Form Designer support
			//
 			System.Threading.Thread.CurrentThread.CurrentUICulture =new System.Globalization.CultureInfo(ConfigurationSettings.AppSettings["CurrentUICulture"]);
 			InitializeComponent();

			// Every plan is taken to share the first plan's folder; for example, "C:\plans\a.xml"
			// gives "C:\plans".
			if(backupPlans.Count>0)mPlanPath = Path.GetDirectoryName(backupPlans[0].ToString());
			foreach(string s in backupPlans)
			{
				mBackupPlanListBox.Items.Add(Path.GetFileName(s));
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SelectBackupPlan ) );
			this.mBackupPlanSelectionLabel = new System.Windows.Forms.Label();
			this.mCancelButton = new System.Windows.Forms.Button();
			this.mOKButton = new System.Windows.Forms.Button();
			this.mLogoPic = new System.Windows.Forms.PictureBox();
			this.mBackupPlanListBox = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			resources.ApplyResources( this.mBackupPlanSelectionLabel, "mBackupPlanSelectionLabel" );
			this.mBackupPlanSelectionLabel.BackColor = System.Drawing.Color.Transparent;
			this.mBackupPlanSelectionLabel.ForeColor = System.Drawing.Color.Black;
			this.mBackupPlanSelectionLabel.Name = "mBackupPlanSelectionLabel";
			resources.ApplyResources( this.mCancelButton, "mCancelButton" );
			this.mCancelButton.BackColor = System.Drawing.SystemColors.Control;
			this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancelButton.ForeColor = System.Drawing.Color.Black;
			this.mCancelButton.Name = "mCancelButton";
			resources.ApplyResources( this.mOKButton, "mOKButton" );
			this.mOKButton.BackColor = System.Drawing.SystemColors.Control;
			this.mOKButton.ForeColor = System.Drawing.Color.Black;
			this.mOKButton.Name = "mOKButton";
			this.mOKButton.Click += new System.EventHandler( this.mOKButton_Click );
			resources.ApplyResources( this.mLogoPic, "mLogoPic" );
			this.mLogoPic.BackColor = System.Drawing.Color.Transparent;
			this.mLogoPic.Name = "mLogoPic";
			this.mLogoPic.TabStop = false;
			resources.ApplyResources( this.mBackupPlanListBox, "mBackupPlanListBox" );
			this.mBackupPlanListBox.Name = "mBackupPlanListBox";
			this.mBackupPlanListBox.Sorted = true;
			this.AcceptButton = this.mOKButton;
			resources.ApplyResources( this, "$this" );
			this.CancelButton = this.mCancelButton;
			this.Controls.Add( this.mBackupPlanListBox );
			this.Controls.Add( this.mBackupPlanSelectionLabel );
			this.Controls.Add( this.mCancelButton );
			this.Controls.Add( this.mOKButton );
			this.Controls.Add( this.mLogoPic );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectBackupPlan";
			this.ResumeLayout( false );
		}
		#endregion
		private void mOKButton_Click(object sender, System.EventArgs e)
		{
			if(mBackupPlanListBox.SelectedItem==null)
			{
				MessageBox.Show(
					this,
					this.resourcesFormStrings.GetString("NoBackupPlanSelectedMsg.Text"),
					this.resourcesFormStrings.GetString("NoBackupPlanSelectedCaption.Text"),  
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);  

				// The OK button has no DialogResult of its own, so the dialog stays open for another try.
				return;
			}
			else
				mSelectedPlan		= mBackupPlanListBox.SelectedItem.ToString();
			// Setting DialogResult on a modal form closes it and returns OK to the caller.
			this.DialogResult = DialogResult.OK;
		}
	}
}
