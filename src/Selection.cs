/*
 * Turns a chosen folder into one backup plan folder and runs the restore. GoNextPage checks the
 * source text and maps the backup root, a plan, or a folder below a plan to one plan path. It asks
 * through SelectBackupPlan or SubFolderConfirm when that is not clear. It then checks the
 * destination, runs a Restorer synchronously and stores the results in the frame's Hashtable
 * before showing Complete. A failed check shows a warning through Warn and leaves this page
 * showing.
 */
namespace OneClickRestore
{
	using System;
	using System.IO;
	using System.Collections;
	using System.Configuration;
	using System.Reflection;
	using System.Resources;
	using System.Windows.Forms;
	using BackupRestore;

	/// <summary>
	/// The wizard's home page: the folder to restore from, and where to restore it to.
	/// </summary>
	public class Selection : Page
	{
		private System.Windows.Forms.Label mTitleLabel;
		private System.Windows.Forms.Label mRestoreFromLabel;
		private System.Windows.Forms.TextBox mRestoreFromTextBox;
		private System.Windows.Forms.Button mRestoreFromBrowseButton;
		private System.Windows.Forms.Label mRestoreToLabel;
		private System.Windows.Forms.RadioButton mOriginalLocationRadioButton;
		private System.Windows.Forms.RadioButton mFolderRadioButton;
		private System.Windows.Forms.TextBox mRestoreToTextBox;
		private System.Windows.Forms.Button mRestoreToBrowseButton;
		private System.Windows.Forms.FolderBrowserDialog mFolderBrowserDialog;
		private System.Resources.ResourceManager resourcesFormStrings =
			new ResourceManager("OneClickRestore.FormStrings", System.Reflection.Assembly.GetExecutingAssembly());

		private string mSelectedPath = string.Empty;

		/// <summary>
		/// The backup folder to restore: a backup plan's folder or a folder below it.
		/// </summary>
		public string SelectedPath {
			get { return mSelectedPath; }
			set { mSelectedPath = value; }
		}

		public Selection()
		{
			// Set before InitializeComponent so that ApplyResources and resourcesFormStrings pick
			// the configured culture's texts; it changes the culture of the whole UI thread.
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(ConfigurationSettings.AppSettings["CurrentUICulture"]);
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary>
		/// Texts, sizes and places come from the resources keyed by control name; the Name values
		/// are also what the tests find controls by, and the original-location option starts
		/// checked.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( Selection ) );
			this.mTitleLabel = new System.Windows.Forms.Label();
			this.mRestoreFromLabel = new System.Windows.Forms.Label();
			this.mRestoreFromTextBox = new System.Windows.Forms.TextBox();
			this.mRestoreFromBrowseButton = new System.Windows.Forms.Button();
			this.mRestoreToLabel = new System.Windows.Forms.Label();
			this.mOriginalLocationRadioButton = new System.Windows.Forms.RadioButton();
			this.mFolderRadioButton = new System.Windows.Forms.RadioButton();
			this.mRestoreToTextBox = new System.Windows.Forms.TextBox();
			this.mRestoreToBrowseButton = new System.Windows.Forms.Button();
			this.mFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			resources.ApplyResources( this.mTitleLabel, "mTitleLabel" );
			this.mTitleLabel.Name = "mTitleLabel";
			resources.ApplyResources( this.mRestoreFromLabel, "mRestoreFromLabel" );
			this.mRestoreFromLabel.Name = "mRestoreFromLabel";
			resources.ApplyResources( this.mRestoreFromTextBox, "mRestoreFromTextBox" );
			this.mRestoreFromTextBox.Name = "mRestoreFromTextBox";
			resources.ApplyResources( this.mRestoreFromBrowseButton, "mRestoreFromBrowseButton" );
			this.mRestoreFromBrowseButton.Name = "mRestoreFromBrowseButton";
			this.mRestoreFromBrowseButton.Click += new System.EventHandler( this.mRestoreFromBrowseButton_Click );
			resources.ApplyResources( this.mRestoreToLabel, "mRestoreToLabel" );
			this.mRestoreToLabel.Name = "mRestoreToLabel";
			resources.ApplyResources( this.mOriginalLocationRadioButton, "mOriginalLocationRadioButton" );
			this.mOriginalLocationRadioButton.Checked = true;
			this.mOriginalLocationRadioButton.Name = "mOriginalLocationRadioButton";
			resources.ApplyResources( this.mFolderRadioButton, "mFolderRadioButton" );
			this.mFolderRadioButton.Name = "mFolderRadioButton";
			resources.ApplyResources( this.mRestoreToTextBox, "mRestoreToTextBox" );
			this.mRestoreToTextBox.Name = "mRestoreToTextBox";
			resources.ApplyResources( this.mRestoreToBrowseButton, "mRestoreToBrowseButton" );
			this.mRestoreToBrowseButton.Name = "mRestoreToBrowseButton";
			this.mRestoreToBrowseButton.Click += new System.EventHandler( this.mRestoreToBrowseButton_Click );
			resources.ApplyResources( this.mFolderBrowserDialog, "mFolderBrowserDialog" );
			resources.ApplyResources( this, "$this" );
			this.Controls.Add( this.mTitleLabel );
			this.Controls.Add( this.mRestoreFromLabel );
			this.Controls.Add( this.mRestoreFromTextBox );
			this.Controls.Add( this.mRestoreFromBrowseButton );
			this.Controls.Add( this.mRestoreToLabel );
			this.Controls.Add( this.mOriginalLocationRadioButton );
			this.Controls.Add( this.mFolderRadioButton );
			this.Controls.Add( this.mRestoreToTextBox );
			this.Controls.Add( this.mRestoreToBrowseButton );
			this.Name = "Selection";
			this.ResumeLayout( false );
		}
		#endregion

		private void mRestoreFromBrowseButton_Click(object sender, System.EventArgs e) {
			if( mFolderBrowserDialog.ShowDialog(this) == DialogResult.OK ) {
				mRestoreFromTextBox.Text = mFolderBrowserDialog.SelectedPath;
			}
		}

		private void mRestoreToBrowseButton_Click(object sender, System.EventArgs e) {
			if( mFolderBrowserDialog.ShowDialog(this) == DialogResult.OK ) {
				mRestoreToTextBox.Text = mFolderBrowserDialog.SelectedPath;
				// A browsed destination also selects the folder option, since GoNextPage reads
				// this text box only when that button is checked.
				mFolderRadioButton.Checked = true;
			}
		}

		/// <summary>
		/// Finds the backup plan folder to restore, restores it and shows the Complete page.
		/// Returns false, and stays on this page, when there is nothing to restore yet.
		/// </summary>
		public override bool GoNextPage() {
			string folder = mRestoreFromTextBox.Text.Trim();
			if( folder.Length == 0 ) {
				return Warn("RestoreFromMissing.Text", folder);
			}
			if( !Directory.Exists(folder) ) {
				return Warn("RestoreFromNotFound.Text", folder);
			}
			DirectoryInfo dir = new DirectoryInfo(Path.GetFullPath(folder));
			if( dir.Name == SubFolderConfirm.GartelixFolder ) {
				DirectoryInfo[] plans = dir.GetDirectories();
				if( plans.Length == 0 ) {
					return Warn("NoBackupPlans.Text", dir.FullName);
				}
				if( plans.Length == 1 ) {
					SelectedPath = plans[0].FullName;
				} else {
					ArrayList planPaths = new ArrayList();
					foreach( DirectoryInfo plan in plans ) {
						planPaths.Add(plan.FullName);
					}
					SelectBackupPlan planDialog = new SelectBackupPlan(planPaths);
					if( planDialog.ShowDialog(this) != DialogResult.OK ) {
						return false;
					}
					SelectedPath = planDialog.SelectedPlan;
				}
			} else {
				// The plan folder is the nearest folder, this one or above, whose parent is the
				// backup folder.
				DirectoryInfo planDir = dir;
				// Example: for Root/Home/docs the loop moves from docs to Home, whose parent has
				// the root's name, and stops there; for Root/Home it does not move at all. Only
				// names are compared, so any ancestor with that name ends the walk.
				while( planDir.Parent != null && planDir.Parent.Name != SubFolderConfirm.GartelixFolder ) {
					planDir = planDir.Parent;
				}
				// The walk reached a drive root without meeting the root's name, as for a folder
				// outside any backup.
				if( planDir.Parent == null ) {
					return Warn("NotBackupFolder.Text", dir.FullName);
				}
				if( planDir.FullName == dir.FullName ) {
					SelectedPath = dir.FullName;
				} else {
					// Either of the dialog's buttons sets SelectedPath; closing it leaves it empty.
					SelectedPath = string.Empty;
					new SubFolderConfirm(this, dir.FullName, planDir.FullName).ShowDialog(this);
					if( SelectedPath.Length == 0 ) {
						return false;
					}
				}
			}

			// Empty means each file goes back to its original path; this check comes only after
			// any plan dialog has been answered.
			string destination = string.Empty;
			if( mFolderRadioButton.Checked ) {
				destination = mRestoreToTextBox.Text.Trim();
				if( destination.Length == 0 ) {
					return Warn("RestoreToMissing.Text", destination);
				}
			}

			Restorer restorer = new Restorer(SelectedPath, destination);
			restorer.Run();
			// Frame.Tag must hold the Hashtable; Complete is shown from these four keys, which
			// WizardTest's ShowComplete also fills.
			Hashtable userData = (Hashtable)Frame.Tag;
			userData["destination_folder"] = destination;
			userData["user_cancelled"] = restorer.UserCancelled;
			userData["restore_errors"] = restorer.Errors;
			userData["restore_msg"] = restorer.Messages;
			Frame.GoToPage(typeof(Complete));
			return true;
		}

		/// <summary>
		/// Puts the folder into the message's {0} and always returns false, so a check can return
		/// its result and leave the page showing.
		/// </summary>
		private bool Warn(string messageKey, string folder) {
			MessageBox.Show(
				this,
				String.Format(resourcesFormStrings.GetString(messageKey), folder),
				resourcesFormStrings.GetString("RestoreWarningCaption.Text"),
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning);
			return false;
		}
	}
}
