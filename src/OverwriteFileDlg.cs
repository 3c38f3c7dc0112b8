/*
 * A modal dialog that asks whether an existing file should be overwritten. The caller passes the
 * file name to the constructor, and the Load handler formats it into the prompt. Each click
 * handler stores a text token that the caller reads through Result once ShowDialog returns. Yes,
 * Yes to All and No close with DialogResult.OK, while No to All closes with Cancel.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Configuration;
using System.Resources;
using System.Reflection;

namespace OneClickRestore
{
	public class OverwriteFileDlg :  System.Windows.Forms.Form
	{
		#region Variables

		#region Designer Variables
		private System.Windows.Forms.Button mYesButton;
		private System.Windows.Forms.Button mYesToAllButton;
		private System.Windows.Forms.Button mNoToAllButton;
		private System.Windows.Forms.Button mNoButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox mLogoPic;
		#endregion

		#region Data Variables
		private string		dlgFileName = string.Empty;
		/// <summary>
		/// Holds "Yes", "YesToAll" or "No" from the click handlers, and stays empty when the dialog
		/// closes any other way, such as through No to All.
		/// </summary>
		private string		mResult = string.Empty;
		#endregion

		#region Resource Variables
		private ResourceManager resourcesFormStrings = new ResourceManager("OneClickRestore.FormStrings", Assembly.GetExecutingAssembly());
		#endregion

		#region Load Variables
		private System.ComponentModel.Container components = null;
		#endregion

		#endregion
		
		#region Constructor/Load
		public OverwriteFileDlg()
		{
			// The culture is set before InitializeComponent so the localized resource lookups
			// there use it; the CultureInfo constructor throws if the setting is missing or not a
			// valid culture name.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(ConfigurationSettings.AppSettings["CurrentUICulture"]);
			
			InitializeComponent();
		}

		public OverwriteFileDlg(string dlgFName)
		{
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(ConfigurationSettings.AppSettings["CurrentUICulture"]);
			
			InitializeComponent();

			// Stored after InitializeComponent but read only by the Load handler, so it still
			// reaches the prompt before the form is shown.
			dlgFileName = dlgFName;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(OverwriteFileDlg));
			this.mYesButton = new System.Windows.Forms.Button();
			this.mYesToAllButton = new System.Windows.Forms.Button();
			this.mNoToAllButton = new System.Windows.Forms.Button();
			this.mNoButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.mLogoPic = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// mYesButton
			// 
			this.mYesButton.AccessibleDescription = resources.GetString("mYesButton.AccessibleDescription");
			this.mYesButton.AccessibleName = resources.GetString("mYesButton.AccessibleName");
			this.mYesButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mYesButton.Anchor")));
			this.mYesButton.BackColor = System.Drawing.Color.Transparent;
			this.mYesButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mYesButton.BackgroundImage")));
			this.mYesButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mYesButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mYesButton.Dock")));
			this.mYesButton.Enabled = ((bool)(resources.GetObject("mYesButton.Enabled")));
			this.mYesButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mYesButton.FlatStyle")));
			this.mYesButton.Font = ((System.Drawing.Font)(resources.GetObject("mYesButton.Font")));
			this.mYesButton.ForeColor = System.Drawing.Color.White;
			this.mYesButton.Image = ((System.Drawing.Image)(resources.GetObject("mYesButton.Image")));
			this.mYesButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mYesButton.ImageAlign")));
			this.mYesButton.ImageIndex = ((int)(resources.GetObject("mYesButton.ImageIndex")));
			this.mYesButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mYesButton.ImeMode")));
			this.mYesButton.Location = ((System.Drawing.Point)(resources.GetObject("mYesButton.Location")));
			this.mYesButton.Name = "mYesButton";
			this.mYesButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mYesButton.RightToLeft")));
			this.mYesButton.Size = ((System.Drawing.Size)(resources.GetObject("mYesButton.Size")));
			this.mYesButton.TabIndex = ((int)(resources.GetObject("mYesButton.TabIndex")));
			this.mYesButton.Text = resources.GetString("mYesButton.Text");
			this.mYesButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mYesButton.TextAlign")));
			this.mYesButton.Visible = ((bool)(resources.GetObject("mYesButton.Visible")));
			this.mYesButton.Click += new System.EventHandler(this.mYesButton_Click);
			// 
			// mYesToAllButton
			// 
			this.mYesToAllButton.AccessibleDescription = resources.GetString("mYesToAllButton.AccessibleDescription");
			this.mYesToAllButton.AccessibleName = resources.GetString("mYesToAllButton.AccessibleName");
			this.mYesToAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mYesToAllButton.Anchor")));
			this.mYesToAllButton.BackColor = System.Drawing.Color.Transparent;
			this.mYesToAllButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mYesToAllButton.BackgroundImage")));
			this.mYesToAllButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mYesToAllButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mYesToAllButton.Dock")));
			this.mYesToAllButton.Enabled = ((bool)(resources.GetObject("mYesToAllButton.Enabled")));
			this.mYesToAllButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mYesToAllButton.FlatStyle")));
			this.mYesToAllButton.Font = ((System.Drawing.Font)(resources.GetObject("mYesToAllButton.Font")));
			this.mYesToAllButton.ForeColor = System.Drawing.Color.White;
			this.mYesToAllButton.Image = ((System.Drawing.Image)(resources.GetObject("mYesToAllButton.Image")));
			this.mYesToAllButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mYesToAllButton.ImageAlign")));
			this.mYesToAllButton.ImageIndex = ((int)(resources.GetObject("mYesToAllButton.ImageIndex")));
			this.mYesToAllButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mYesToAllButton.ImeMode")));
			this.mYesToAllButton.Location = ((System.Drawing.Point)(resources.GetObject("mYesToAllButton.Location")));
			this.mYesToAllButton.Name = "mYesToAllButton";
			this.mYesToAllButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mYesToAllButton.RightToLeft")));
			this.mYesToAllButton.Size = ((System.Drawing.Size)(resources.GetObject("mYesToAllButton.Size")));
			this.mYesToAllButton.TabIndex = ((int)(resources.GetObject("mYesToAllButton.TabIndex")));
			this.mYesToAllButton.Text = resources.GetString("mYesToAllButton.Text");
			this.mYesToAllButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mYesToAllButton.TextAlign")));
			this.mYesToAllButton.Visible = ((bool)(resources.GetObject("mYesToAllButton.Visible")));
			this.mYesToAllButton.Click += new System.EventHandler(this.mYesToAllButton_Click);
			// 
			// mNoToAllButton
			// 
			this.mNoToAllButton.AccessibleDescription = resources.GetString("mNoToAllButton.AccessibleDescription");
			this.mNoToAllButton.AccessibleName = resources.GetString("mNoToAllButton.AccessibleName");
			this.mNoToAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mNoToAllButton.Anchor")));
			this.mNoToAllButton.BackColor = System.Drawing.Color.Transparent;
			this.mNoToAllButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mNoToAllButton.BackgroundImage")));
			this.mNoToAllButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mNoToAllButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mNoToAllButton.Dock")));
			this.mNoToAllButton.Enabled = ((bool)(resources.GetObject("mNoToAllButton.Enabled")));
			this.mNoToAllButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mNoToAllButton.FlatStyle")));
			this.mNoToAllButton.Font = ((System.Drawing.Font)(resources.GetObject("mNoToAllButton.Font")));
			this.mNoToAllButton.ForeColor = System.Drawing.Color.White;
			this.mNoToAllButton.Image = ((System.Drawing.Image)(resources.GetObject("mNoToAllButton.Image")));
			this.mNoToAllButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mNoToAllButton.ImageAlign")));
			this.mNoToAllButton.ImageIndex = ((int)(resources.GetObject("mNoToAllButton.ImageIndex")));
			this.mNoToAllButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mNoToAllButton.ImeMode")));
			this.mNoToAllButton.Location = ((System.Drawing.Point)(resources.GetObject("mNoToAllButton.Location")));
			this.mNoToAllButton.Name = "mNoToAllButton";
			this.mNoToAllButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mNoToAllButton.RightToLeft")));
			this.mNoToAllButton.Size = ((System.Drawing.Size)(resources.GetObject("mNoToAllButton.Size")));
			this.mNoToAllButton.TabIndex = ((int)(resources.GetObject("mNoToAllButton.TabIndex")));
			this.mNoToAllButton.Text = resources.GetString("mNoToAllButton.Text");
			this.mNoToAllButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mNoToAllButton.TextAlign")));
			this.mNoToAllButton.Visible = ((bool)(resources.GetObject("mNoToAllButton.Visible")));
			// 
			// mNoButton
			// 
			this.mNoButton.AccessibleDescription = resources.GetString("mNoButton.AccessibleDescription");
			this.mNoButton.AccessibleName = resources.GetString("mNoButton.AccessibleName");
			this.mNoButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mNoButton.Anchor")));
			this.mNoButton.BackColor = System.Drawing.Color.Transparent;
			this.mNoButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mNoButton.BackgroundImage")));
			this.mNoButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mNoButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mNoButton.Dock")));
			this.mNoButton.Enabled = ((bool)(resources.GetObject("mNoButton.Enabled")));
			this.mNoButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mNoButton.FlatStyle")));
			this.mNoButton.Font = ((System.Drawing.Font)(resources.GetObject("mNoButton.Font")));
			this.mNoButton.ForeColor = System.Drawing.Color.White;
			this.mNoButton.Image = ((System.Drawing.Image)(resources.GetObject("mNoButton.Image")));
			this.mNoButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mNoButton.ImageAlign")));
			this.mNoButton.ImageIndex = ((int)(resources.GetObject("mNoButton.ImageIndex")));
			this.mNoButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mNoButton.ImeMode")));
			this.mNoButton.Location = ((System.Drawing.Point)(resources.GetObject("mNoButton.Location")));
			this.mNoButton.Name = "mNoButton";
			this.mNoButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mNoButton.RightToLeft")));
			this.mNoButton.Size = ((System.Drawing.Size)(resources.GetObject("mNoButton.Size")));
			this.mNoButton.TabIndex = ((int)(resources.GetObject("mNoButton.TabIndex")));
			this.mNoButton.Text = resources.GetString("mNoButton.Text");
			this.mNoButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mNoButton.TextAlign")));
			this.mNoButton.Visible = ((bool)(resources.GetObject("mNoButton.Visible")));
			this.mNoButton.Click += new System.EventHandler(this.mNoButton_Click);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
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
			// OverwriteFileDlg
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.mLogoPic);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.mNoButton);
			this.Controls.Add(this.mNoToAllButton);
			this.Controls.Add(this.mYesToAllButton);
			this.Controls.Add(this.mYesButton);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "OverwriteFileDlg";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.OverwriteFileDlg_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		#region mYesButton_Click
		private void mYesButton_Click(object sender, System.EventArgs e)
		{
			mResult = "Yes";
		}
		#endregion

		#region mYesToAllButton_Click
		private void mYesToAllButton_Click(object sender, System.EventArgs e)
		{
			mResult = "YesToAll";
		}
		#endregion

		#region mNoButton_Click
		private void mNoButton_Click(object sender, System.EventArgs e)
		{
			mResult = "No";
		}
		#endregion

		#region OverwriteFileDlg_Load
		private void OverwriteFileDlg_Load(object sender, System.EventArgs e)
		{
			// The resource string is a format pattern that receives the file name; with the
			// parameterless constructor the name is empty.
			label1.Text = string.Format(resourcesFormStrings.GetString("FileExists.Text"), dlgFileName);
		}
		#endregion

		#endregion

		#region Public Properties
		public string Result
		{
			get {return mResult;}
		}

		/// <summary>
		/// Write-only; it replaces the designer-loaded logo and works only after construction,
		/// since mLogoPic exists once InitializeComponent has run.
		/// </summary>
		public Image LogoImage
		{
			set {mLogoPic.Image = value;}
		}
		#endregion
	}
}
