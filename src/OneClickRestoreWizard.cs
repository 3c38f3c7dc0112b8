/*
 * Runs a wizard window: a frame of pages sits between a top logo panel and a bottom bar with two
 * buttons and a help link. Main allows one running copy through a named semaphore, then starts the
 * form. The constructor sets the UI culture, builds the controls, attaches an empty Hashtable to
 * the frame's Tag and makes a Selection page the home page. On load the frame goes home. Each
 * button click then either moves between pages or closes the form, and FixupButtons relabels the
 * buttons to fit the new page.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Configuration;
using System.Diagnostics;

namespace OneClickRestore
{
	public class OneClickRestoreWizard : System.Windows.Forms.Form
	{
		private System.Resources.ResourceManager resources;
		/// <summary>
		/// useUserOverride is false, so the user's own regional settings do not change this
		/// culture.
		/// </summary>
		CultureInfo ci =  new CultureInfo(ConfigurationSettings.AppSettings["CurrentCulture"],false);
		private System.Windows.Forms.LinkLabel mHelpLinkLabel;
		private System.Windows.Forms.Panel mBottomPanel;
		public System.Windows.Forms.Button mButton2;
		public System.Windows.Forms.Button mButton1;
		private System.Windows.Forms.Panel mTopPanel;
		private System.Windows.Forms.PictureBox mGartelixLogo;
		private Frame mFrame;

		private System.ComponentModel.Container components = null;

		public OneClickRestoreWizard() {
			// Set before InitializeComponent so every resource lookup below resolves against the
			// configured UI culture.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(ConfigurationSettings.AppSettings["CurrentUICulture"]);
			InitializeComponent();
			Hashtable userData = new Hashtable();
			// Anything holding the frame can reach this table through Tag as shared state.
			mFrame.Tag = userData;
			mFrame.HomePage = new Selection();		
		}

		/// <summary>
		/// The IsDisposed check stops a second call from disposing twice. An exception from the
		/// base class is logged, not rethrown.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( !IsDisposed ) {
				try {
					if( disposing ) {
						if(components != null) {
							components.Dispose();
						}
					}
				} finally {
					try {
						base.Dispose( disposing );
					} catch(System.Exception e) {
						DBG.ERROR(e.ToString());
					}
				}
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OneClickRestoreWizard));
			this.mBottomPanel = new System.Windows.Forms.Panel();
			this.mButton1 = new System.Windows.Forms.Button();
			this.mButton2 = new System.Windows.Forms.Button();
			this.mHelpLinkLabel = new System.Windows.Forms.LinkLabel();
			this.mTopPanel = new System.Windows.Forms.Panel();
			this.mGartelixLogo = new System.Windows.Forms.PictureBox();
			this.mFrame = new OneClickRestore.Frame();
			this.mBottomPanel.SuspendLayout();
			this.mTopPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mBottomPanel
			// 
			this.mBottomPanel.AccessibleDescription = resources.GetString("mBottomPanel.AccessibleDescription");
			this.mBottomPanel.AccessibleName = resources.GetString("mBottomPanel.AccessibleName");
			this.mBottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mBottomPanel.Anchor")));
			this.mBottomPanel.AutoScroll = ((bool)(resources.GetObject("mBottomPanel.AutoScroll")));
			this.mBottomPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mBottomPanel.AutoScrollMargin")));
			this.mBottomPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mBottomPanel.AutoScrollMinSize")));
			this.mBottomPanel.BackColor = System.Drawing.Color.Transparent;
			this.mBottomPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mBottomPanel.BackgroundImage")));
			this.mBottomPanel.Controls.Add(this.mButton1);
			this.mBottomPanel.Controls.Add(this.mButton2);
			this.mBottomPanel.Controls.Add(this.mHelpLinkLabel);
			this.mBottomPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mBottomPanel.Dock")));
			this.mBottomPanel.Enabled = ((bool)(resources.GetObject("mBottomPanel.Enabled")));
			this.mBottomPanel.Font = ((System.Drawing.Font)(resources.GetObject("mBottomPanel.Font")));
			this.mBottomPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mBottomPanel.ImeMode")));
			this.mBottomPanel.Location = ((System.Drawing.Point)(resources.GetObject("mBottomPanel.Location")));
			this.mBottomPanel.Name = "mBottomPanel";
			this.mBottomPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mBottomPanel.RightToLeft")));
			this.mBottomPanel.Size = ((System.Drawing.Size)(resources.GetObject("mBottomPanel.Size")));
			this.mBottomPanel.TabIndex = ((int)(resources.GetObject("mBottomPanel.TabIndex")));
			this.mBottomPanel.Text = resources.GetString("mBottomPanel.Text");
			this.mBottomPanel.Visible = ((bool)(resources.GetObject("mBottomPanel.Visible")));
			// 
			// mButton1
			// 
			this.mButton1.AccessibleDescription = resources.GetString("mButton1.AccessibleDescription");
			this.mButton1.AccessibleName = resources.GetString("mButton1.AccessibleName");
			this.mButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mButton1.Anchor")));
			this.mButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mButton1.BackgroundImage")));
			this.mButton1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.mButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mButton1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mButton1.Dock")));
			this.mButton1.Enabled = ((bool)(resources.GetObject("mButton1.Enabled")));
			this.mButton1.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mButton1.FlatStyle")));
			this.mButton1.Font = ((System.Drawing.Font)(resources.GetObject("mButton1.Font")));
			this.mButton1.ForeColor = System.Drawing.Color.Black;
			this.mButton1.Image = ((System.Drawing.Image)(resources.GetObject("mButton1.Image")));
			this.mButton1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButton1.ImageAlign")));
			this.mButton1.ImageIndex = ((int)(resources.GetObject("mButton1.ImageIndex")));
			this.mButton1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mButton1.ImeMode")));
			this.mButton1.Location = ((System.Drawing.Point)(resources.GetObject("mButton1.Location")));
			this.mButton1.Name = "mButton1";
			this.mButton1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mButton1.RightToLeft")));
			this.mButton1.Size = ((System.Drawing.Size)(resources.GetObject("mButton1.Size")));
			this.mButton1.TabIndex = ((int)(resources.GetObject("mButton1.TabIndex")));
			this.mButton1.Text = resources.GetString("mButton1.Text");
			this.mButton1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButton1.TextAlign")));
			this.mButton1.Visible = ((bool)(resources.GetObject("mButton1.Visible")));
			this.mButton1.Click += new System.EventHandler(this.mButton1_Click);
			// 
			// mButton2
			// 
			this.mButton2.AccessibleDescription = resources.GetString("mButton2.AccessibleDescription");
			this.mButton2.AccessibleName = resources.GetString("mButton2.AccessibleName");
			this.mButton2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mButton2.Anchor")));
			this.mButton2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mButton2.BackgroundImage")));
			this.mButton2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.mButton2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mButton2.Dock")));
			this.mButton2.Enabled = ((bool)(resources.GetObject("mButton2.Enabled")));
			this.mButton2.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mButton2.FlatStyle")));
			this.mButton2.Font = ((System.Drawing.Font)(resources.GetObject("mButton2.Font")));
			this.mButton2.ForeColor = System.Drawing.Color.Black;
			this.mButton2.Image = ((System.Drawing.Image)(resources.GetObject("mButton2.Image")));
			this.mButton2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButton2.ImageAlign")));
			this.mButton2.ImageIndex = ((int)(resources.GetObject("mButton2.ImageIndex")));
			this.mButton2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mButton2.ImeMode")));
			this.mButton2.Location = ((System.Drawing.Point)(resources.GetObject("mButton2.Location")));
			this.mButton2.Name = "mButton2";
			this.mButton2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mButton2.RightToLeft")));
			this.mButton2.Size = ((System.Drawing.Size)(resources.GetObject("mButton2.Size")));
			this.mButton2.TabIndex = ((int)(resources.GetObject("mButton2.TabIndex")));
			this.mButton2.Text = resources.GetString("mButton2.Text");
			this.mButton2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButton2.TextAlign")));
			this.mButton2.Visible = ((bool)(resources.GetObject("mButton2.Visible")));
			this.mButton2.Click += new System.EventHandler(this.mButton2_Click);
			// 
			// mHelpLinkLabel
			// 
			this.mHelpLinkLabel.AccessibleDescription = resources.GetString("mHelpLinkLabel.AccessibleDescription");
			this.mHelpLinkLabel.AccessibleName = resources.GetString("mHelpLinkLabel.AccessibleName");
			this.mHelpLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mHelpLinkLabel.Anchor")));
			this.mHelpLinkLabel.AutoSize = ((bool)(resources.GetObject("mHelpLinkLabel.AutoSize")));
			this.mHelpLinkLabel.BackColor = System.Drawing.Color.Transparent;
			this.mHelpLinkLabel.Cursor = System.Windows.Forms.Cursors.Help;
			this.mHelpLinkLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mHelpLinkLabel.Dock")));
			this.mHelpLinkLabel.Enabled = ((bool)(resources.GetObject("mHelpLinkLabel.Enabled")));
			this.mHelpLinkLabel.Font = ((System.Drawing.Font)(resources.GetObject("mHelpLinkLabel.Font")));
			this.mHelpLinkLabel.Image = ((System.Drawing.Image)(resources.GetObject("mHelpLinkLabel.Image")));
			this.mHelpLinkLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mHelpLinkLabel.ImageAlign")));
			this.mHelpLinkLabel.ImageIndex = ((int)(resources.GetObject("mHelpLinkLabel.ImageIndex")));
			this.mHelpLinkLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mHelpLinkLabel.ImeMode")));
			this.mHelpLinkLabel.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("mHelpLinkLabel.LinkArea")));
			this.mHelpLinkLabel.Location = ((System.Drawing.Point)(resources.GetObject("mHelpLinkLabel.Location")));
			this.mHelpLinkLabel.Name = "mHelpLinkLabel";
			this.mHelpLinkLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mHelpLinkLabel.RightToLeft")));
			this.mHelpLinkLabel.Size = ((System.Drawing.Size)(resources.GetObject("mHelpLinkLabel.Size")));
			this.mHelpLinkLabel.TabIndex = ((int)(resources.GetObject("mHelpLinkLabel.TabIndex")));
			this.mHelpLinkLabel.TabStop = true;
			this.mHelpLinkLabel.Text = resources.GetString("mHelpLinkLabel.Text");
			this.mHelpLinkLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mHelpLinkLabel.TextAlign")));
			this.mHelpLinkLabel.Visible = ((bool)(resources.GetObject("mHelpLinkLabel.Visible")));
			this.mHelpLinkLabel.Click += new System.EventHandler(this.mHelpLinkLabel_Click);
			// 
			// mTopPanel
			// 
			this.mTopPanel.AccessibleDescription = resources.GetString("mTopPanel.AccessibleDescription");
			this.mTopPanel.AccessibleName = resources.GetString("mTopPanel.AccessibleName");
			this.mTopPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTopPanel.Anchor")));
			this.mTopPanel.AutoScroll = ((bool)(resources.GetObject("mTopPanel.AutoScroll")));
			this.mTopPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mTopPanel.AutoScrollMargin")));
			this.mTopPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mTopPanel.AutoScrollMinSize")));
			this.mTopPanel.BackColor = System.Drawing.Color.Transparent;
			this.mTopPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTopPanel.BackgroundImage")));
			this.mTopPanel.Controls.Add(this.mGartelixLogo);
			this.mTopPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTopPanel.Dock")));
			this.mTopPanel.Enabled = ((bool)(resources.GetObject("mTopPanel.Enabled")));
			this.mTopPanel.Font = ((System.Drawing.Font)(resources.GetObject("mTopPanel.Font")));
			this.mTopPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTopPanel.ImeMode")));
			this.mTopPanel.Location = ((System.Drawing.Point)(resources.GetObject("mTopPanel.Location")));
			this.mTopPanel.Name = "mTopPanel";
			this.mTopPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTopPanel.RightToLeft")));
			this.mTopPanel.Size = ((System.Drawing.Size)(resources.GetObject("mTopPanel.Size")));
			this.mTopPanel.TabIndex = ((int)(resources.GetObject("mTopPanel.TabIndex")));
			this.mTopPanel.Text = resources.GetString("mTopPanel.Text");
			this.mTopPanel.Visible = ((bool)(resources.GetObject("mTopPanel.Visible")));
			// 
			// mGartelixLogo
			// 
			this.mGartelixLogo.AccessibleDescription = resources.GetString("mGartelixLogo.AccessibleDescription");
			this.mGartelixLogo.AccessibleName = resources.GetString("mGartelixLogo.AccessibleName");
			this.mGartelixLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mGartelixLogo.Anchor")));
			this.mGartelixLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mGartelixLogo.BackgroundImage")));
			this.mGartelixLogo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mGartelixLogo.Dock")));
			this.mGartelixLogo.Enabled = ((bool)(resources.GetObject("mGartelixLogo.Enabled")));
			this.mGartelixLogo.Font = ((System.Drawing.Font)(resources.GetObject("mGartelixLogo.Font")));
			this.mGartelixLogo.Image = ((System.Drawing.Image)(resources.GetObject("mGartelixLogo.Image")));
			this.mGartelixLogo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mGartelixLogo.ImeMode")));
			this.mGartelixLogo.Location = ((System.Drawing.Point)(resources.GetObject("mGartelixLogo.Location")));
			this.mGartelixLogo.Name = "mGartelixLogo";
			this.mGartelixLogo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mGartelixLogo.RightToLeft")));
			this.mGartelixLogo.Size = ((System.Drawing.Size)(resources.GetObject("mGartelixLogo.Size")));
			this.mGartelixLogo.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("mGartelixLogo.SizeMode")));
			this.mGartelixLogo.TabIndex = ((int)(resources.GetObject("mGartelixLogo.TabIndex")));
			this.mGartelixLogo.TabStop = false;
			this.mGartelixLogo.Text = resources.GetString("mGartelixLogo.Text");
			this.mGartelixLogo.Visible = ((bool)(resources.GetObject("mGartelixLogo.Visible")));
			// 
			// mFrame
			// 
			this.mFrame.AccessibleDescription = resources.GetString("mFrame.AccessibleDescription");
			this.mFrame.AccessibleName = resources.GetString("mFrame.AccessibleName");
			this.mFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mFrame.Anchor")));
			this.mFrame.AutoScroll = ((bool)(resources.GetObject("mFrame.AutoScroll")));
			this.mFrame.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mFrame.AutoScrollMargin")));
			this.mFrame.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mFrame.AutoScrollMinSize")));
			this.mFrame.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mFrame.BackgroundImage")));
			this.mFrame.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mFrame.Dock")));
			this.mFrame.Enabled = ((bool)(resources.GetObject("mFrame.Enabled")));
			this.mFrame.Font = ((System.Drawing.Font)(resources.GetObject("mFrame.Font")));
			this.mFrame.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mFrame.ImeMode")));
			this.mFrame.Location = ((System.Drawing.Point)(resources.GetObject("mFrame.Location")));
			this.mFrame.Name = "mFrame";
			this.mFrame.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mFrame.RightToLeft")));
			this.mFrame.Size = ((System.Drawing.Size)(resources.GetObject("mFrame.Size")));
			this.mFrame.TabIndex = ((int)(resources.GetObject("mFrame.TabIndex")));
			this.mFrame.Visible = ((bool)(resources.GetObject("mFrame.Visible")));
			// 
			// OneClickRestoreWizard
			// 
			this.AcceptButton = this.mButton2;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.mFrame);
			this.Controls.Add(this.mBottomPanel);
			this.Controls.Add(this.mTopPanel);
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
			this.Name = "OneClickRestoreWizard";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.OneClickRestoreWizard_Load);
			this.mBottomPanel.ResumeLayout(false);
			this.mTopPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		[STAThread]
		static void Main() {
			DBG.AddListener( "VelviVo.exe.log" );
			DBG.Level = TraceLevel.Info;
			
			// If creating or taking the semaphore throws, Main returns and no form is shown.
			Semaphore s = null;
			try {
				s = new Semaphore( "VelviVo", 1 );
				s.take(0);
			} catch {
				s.close();
				return;
			}
			Application.Run( new OneClickRestoreWizard() );
		}

		#region Properties
		public Page HomePage {
			get {
				// Both accessors refuse use after disposal instead of touching a disposed frame.
				if (this.IsDisposed) throw new ObjectDisposedException("Object Disposed");
				return mFrame.HomePage;}
			set {
				if (this.IsDisposed) throw new ObjectDisposedException("Object Disposed");
				mFrame.HomePage = value;
			}
		}
		#endregion


		private void OneClickRestoreWizard_Load(object sender, System.EventArgs e) {
			// GoHome must come first: FixupButtons returns early while the frame has no current
			// page.
			mFrame.GoHome();
			FixupButtons();
		}

		private void mButton1_Click( object sender, System.EventArgs e ) {
			// On the last page or a Complete page, this button steps back. On any other page it
			// closes the wizard.
			if( ( mFrame.CurrentPage.IsLastPage )||(mFrame.CurrentPage.GetType() == typeof(Complete)) ) {
				mFrame.CurrentPage.GoBack();
				FixupButtons();
			} else {
				this.Close();
			}
		}

		private void mButton2_Click( object sender, System.EventArgs e ) {
			// This is the reverse of mButton1: it closes on the final page and advances everywhere
			// else.
			if( (mFrame.CurrentPage.IsLastPage)|| (mFrame.CurrentPage.GetType() == typeof(Complete))) { 
				this.Close();
			} else {
				mFrame.CurrentPage.GoNextPage();
				FixupButtons();
			}
		}
	
		private void FixupButtons() {

			if( mFrame.CurrentPage == null ) {
				return;
			}
			resources = new ResourceManager("OneClickRestore.FormStrings",Assembly.GetExecutingAssembly());
			// The home or Selection page gets Cancel/Restore, and the final page gets Back/Exit.
			// Any other page keeps whatever labels it had before.
			if ((mFrame.CurrentPage == this.HomePage)||(mFrame.CurrentPage.GetType() == typeof(Selection))) {	
				this.mButton1.Text = resources.GetString("Cancel.Text");
				this.mButton2.Text = resources.GetString("Restore.Text");				
			} else if( ( mFrame.CurrentPage.IsLastPage )||(mFrame.CurrentPage.GetType() == typeof(Complete)) ) {
				this.mButton1.Text = resources.GetString("Back.Text");
				this.mButton2.Text = resources.GetString("Exit.Text");
			}
		}

		private void mHelpLinkLabel_Click(object sender, System.EventArgs e)
		{
			try
			{
                // Builds a file URI to the local help page, with a fragment that jumps to the
                // restore section, and opens it in Internet Explorer. Failures are only logged.
                System.UriBuilder fileUri = new System.UriBuilder();
                fileUri.Scheme = "file";
                fileUri.Host = null;
                fileUri.Path = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath)+"\\docs\\GartelixAutoBackupUserGuide.htm";
                fileUri.Fragment = "Restoring_backed-up_files";
                System.Diagnostics.ProcessStartInfo psi =
                    new System.Diagnostics.ProcessStartInfo("iexplore.exe", fileUri.Uri.AbsoluteUri);
                System.Diagnostics.Process.Start(psi);
			}
			catch(Exception exc)
			{
				DBG.ERROR(exc.ToString());
			}
		}
	}
}
