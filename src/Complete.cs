/*
 * Shows the final results page of a restore wizard. On each page entry, Complete_PageEnter reads
 * the shared Hashtable in Frame.Tag (destination folder, cancel flag, error and message lists) and
 * rebuilds the page: the location link, the status text, and a list with error rows first and
 * message rows after. Selecting a row shows its description in the details box, and hovering shows
 * the cell under the mouse as a tooltip. Clicking the location link opens the destination folder
 * in Explorer, and going to the next page exits the application.
 */
using System;
using System.Globalization;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel; 

namespace OneClickRestore
{
  public class Complete : Page
  {
    /// <summary>
    /// Show-command value passed as nShowCmd to ShellExecute when opening the destination folder.
    /// </summary>
    private const int SW_SHOWNORMAL = 1;

    private System.Resources.ResourceManager       resources;
    private System.Windows.Forms.LinkLabel         mRestoreLocationLinkLabel;
    private System.Windows.Forms.ToolTip           toolTip1;
    private System.Windows.Forms.Label             mRestoreResultLabel;
    private System.Windows.Forms.Label             mRestoreStatusLabel;
    private System.Windows.Forms.PictureBox        mPic;
    private System.Windows.Forms.LinkLabel         mRestoreLocation;
    private System.Windows.Forms.Label             mRestoreStatus;
    private System.Windows.Forms.Panel             mRightPanel;
    private System.Windows.Forms.TextBox           mRestoreMsgDetails;
    private System.Windows.Forms.ListView          mRestoreMsgList;
    private System.Windows.Forms.ColumnHeader      mFileColumn;
    private System.Windows.Forms.ColumnHeader      mMessageColumn;
    private System.Windows.Forms.Panel             mLeftPanel;
    private System.Windows.Forms.Label             mRestoreMsgLabel;
    [DllImport("shell32.dll", EntryPoint = "ShellExecute")]
    public static extern int ShellExecuteA(int hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

    private System.ComponentModel.IContainer components = null;

    public Complete() {
      // The UI culture comes from the CurrentUICulture app setting and must be set before any
      // resource lookup. A missing key passes null to CultureInfo, which throws.
      System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(ConfigurationSettings.AppSettings["CurrentUICulture"]);
      // Holds the runtime strings (status, location and hint texts) used by the event handlers; it
      // is separate from the designer's local ResourceManager. It is created after the UI culture
      // is set, so lookups use that culture.
      this.resources = new System.Resources.ResourceManager("OneClickRestore.FormStrings", Assembly.GetExecutingAssembly());

      // This call is required by the Windows Form Designer.
      InitializeComponent();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      // Skips all work on a second Dispose call. Errors from the base dispose are logged, not
      // rethrown.
      if(!this.IsDisposed) {
        try {
          if( disposing ) {
            if(components != null) {
              components.Dispose();
            }
          }
        }
        finally {
          try {
            base.Dispose( disposing );
          }
          catch(Exception e) {
            DBG.ERROR(e.ToString());
          }
        }
      }
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Complete));
      this.mRightPanel = new System.Windows.Forms.Panel();
      this.mRestoreMsgDetails = new System.Windows.Forms.TextBox();
      this.mRestoreStatusLabel = new System.Windows.Forms.Label();
      this.mRestoreMsgList = new System.Windows.Forms.ListView();
      this.mFileColumn = new System.Windows.Forms.ColumnHeader();
      this.mMessageColumn = new System.Windows.Forms.ColumnHeader();
      this.mRestoreLocationLinkLabel = new System.Windows.Forms.LinkLabel();
      this.mRestoreResultLabel = new System.Windows.Forms.Label();
      this.mRestoreStatus = new System.Windows.Forms.Label();
      this.mPic = new System.Windows.Forms.PictureBox();
      this.mRestoreMsgLabel = new System.Windows.Forms.Label();
      this.mRestoreLocation = new System.Windows.Forms.LinkLabel();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.mLeftPanel = new System.Windows.Forms.Panel();
      this.mRightPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // mRightPanel
      // 
      this.mRightPanel.AccessibleDescription = resources.GetString("mRightPanel.AccessibleDescription");
      this.mRightPanel.AccessibleName = resources.GetString("mRightPanel.AccessibleName");
      this.mRightPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRightPanel.Anchor")));
      this.mRightPanel.AutoScroll = ((bool)(resources.GetObject("mRightPanel.AutoScroll")));
      this.mRightPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mRightPanel.AutoScrollMargin")));
      this.mRightPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mRightPanel.AutoScrollMinSize")));
      this.mRightPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRightPanel.BackgroundImage")));
      this.mRightPanel.Controls.Add(this.mRestoreMsgDetails);
      this.mRightPanel.Controls.Add(this.mRestoreStatusLabel);
      this.mRightPanel.Controls.Add(this.mRestoreMsgList);
      this.mRightPanel.Controls.Add(this.mRestoreLocationLinkLabel);
      this.mRightPanel.Controls.Add(this.mRestoreResultLabel);
      this.mRightPanel.Controls.Add(this.mRestoreStatus);
      this.mRightPanel.Controls.Add(this.mPic);
      this.mRightPanel.Controls.Add(this.mRestoreMsgLabel);
      this.mRightPanel.Controls.Add(this.mRestoreLocation);
      this.mRightPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRightPanel.Dock")));
      this.mRightPanel.Enabled = ((bool)(resources.GetObject("mRightPanel.Enabled")));
      this.mRightPanel.Font = ((System.Drawing.Font)(resources.GetObject("mRightPanel.Font")));
      this.mRightPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRightPanel.ImeMode")));
      this.mRightPanel.Location = ((System.Drawing.Point)(resources.GetObject("mRightPanel.Location")));
      this.mRightPanel.Name = "mRightPanel";
      this.mRightPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRightPanel.RightToLeft")));
      this.mRightPanel.Size = ((System.Drawing.Size)(resources.GetObject("mRightPanel.Size")));
      this.mRightPanel.TabIndex = ((int)(resources.GetObject("mRightPanel.TabIndex")));
      this.mRightPanel.Text = resources.GetString("mRightPanel.Text");
      this.toolTip1.SetToolTip(this.mRightPanel, resources.GetString("mRightPanel.ToolTip"));
      this.mRightPanel.Visible = ((bool)(resources.GetObject("mRightPanel.Visible")));
      // 
      // mRestoreMsgDetails
      // 
      this.mRestoreMsgDetails.AccessibleDescription = resources.GetString("mRestoreMsgDetails.AccessibleDescription");
      this.mRestoreMsgDetails.AccessibleName = resources.GetString("mRestoreMsgDetails.AccessibleName");
      this.mRestoreMsgDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRestoreMsgDetails.Anchor")));
      this.mRestoreMsgDetails.AutoSize = ((bool)(resources.GetObject("mRestoreMsgDetails.AutoSize")));
      this.mRestoreMsgDetails.BackColor = System.Drawing.Color.White;
      this.mRestoreMsgDetails.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRestoreMsgDetails.BackgroundImage")));
      this.mRestoreMsgDetails.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRestoreMsgDetails.Dock")));
      this.mRestoreMsgDetails.Enabled = ((bool)(resources.GetObject("mRestoreMsgDetails.Enabled")));
      this.mRestoreMsgDetails.Font = ((System.Drawing.Font)(resources.GetObject("mRestoreMsgDetails.Font")));
      this.mRestoreMsgDetails.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRestoreMsgDetails.ImeMode")));
      this.mRestoreMsgDetails.Location = ((System.Drawing.Point)(resources.GetObject("mRestoreMsgDetails.Location")));
      this.mRestoreMsgDetails.MaxLength = ((int)(resources.GetObject("mRestoreMsgDetails.MaxLength")));
      this.mRestoreMsgDetails.Multiline = ((bool)(resources.GetObject("mRestoreMsgDetails.Multiline")));
      this.mRestoreMsgDetails.Name = "mRestoreMsgDetails";
      this.mRestoreMsgDetails.PasswordChar = ((char)(resources.GetObject("mRestoreMsgDetails.PasswordChar")));
      this.mRestoreMsgDetails.ReadOnly = true;
      this.mRestoreMsgDetails.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRestoreMsgDetails.RightToLeft")));
      this.mRestoreMsgDetails.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mRestoreMsgDetails.ScrollBars")));
      this.mRestoreMsgDetails.Size = ((System.Drawing.Size)(resources.GetObject("mRestoreMsgDetails.Size")));
      this.mRestoreMsgDetails.TabIndex = ((int)(resources.GetObject("mRestoreMsgDetails.TabIndex")));
      this.mRestoreMsgDetails.Text = resources.GetString("mRestoreMsgDetails.Text");
      this.mRestoreMsgDetails.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mRestoreMsgDetails.TextAlign")));
      this.toolTip1.SetToolTip(this.mRestoreMsgDetails, resources.GetString("mRestoreMsgDetails.ToolTip"));
      this.mRestoreMsgDetails.Visible = ((bool)(resources.GetObject("mRestoreMsgDetails.Visible")));
      this.mRestoreMsgDetails.WordWrap = ((bool)(resources.GetObject("mRestoreMsgDetails.WordWrap")));
      // 
      // mRestoreStatusLabel
      // 
      this.mRestoreStatusLabel.AccessibleDescription = resources.GetString("mRestoreStatusLabel.AccessibleDescription");
      this.mRestoreStatusLabel.AccessibleName = resources.GetString("mRestoreStatusLabel.AccessibleName");
      this.mRestoreStatusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRestoreStatusLabel.Anchor")));
      this.mRestoreStatusLabel.AutoSize = ((bool)(resources.GetObject("mRestoreStatusLabel.AutoSize")));
      this.mRestoreStatusLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRestoreStatusLabel.Dock")));
      this.mRestoreStatusLabel.Enabled = ((bool)(resources.GetObject("mRestoreStatusLabel.Enabled")));
      this.mRestoreStatusLabel.Font = ((System.Drawing.Font)(resources.GetObject("mRestoreStatusLabel.Font")));
      this.mRestoreStatusLabel.Image = ((System.Drawing.Image)(resources.GetObject("mRestoreStatusLabel.Image")));
      this.mRestoreStatusLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRestoreStatusLabel.ImageAlign")));
      this.mRestoreStatusLabel.ImageIndex = ((int)(resources.GetObject("mRestoreStatusLabel.ImageIndex")));
      this.mRestoreStatusLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRestoreStatusLabel.ImeMode")));
      this.mRestoreStatusLabel.Location = ((System.Drawing.Point)(resources.GetObject("mRestoreStatusLabel.Location")));
      this.mRestoreStatusLabel.Name = "mRestoreStatusLabel";
      this.mRestoreStatusLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRestoreStatusLabel.RightToLeft")));
      this.mRestoreStatusLabel.Size = ((System.Drawing.Size)(resources.GetObject("mRestoreStatusLabel.Size")));
      this.mRestoreStatusLabel.TabIndex = ((int)(resources.GetObject("mRestoreStatusLabel.TabIndex")));
      this.mRestoreStatusLabel.Text = resources.GetString("mRestoreStatusLabel.Text");
      this.mRestoreStatusLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRestoreStatusLabel.TextAlign")));
      this.toolTip1.SetToolTip(this.mRestoreStatusLabel, resources.GetString("mRestoreStatusLabel.ToolTip"));
      this.mRestoreStatusLabel.Visible = ((bool)(resources.GetObject("mRestoreStatusLabel.Visible")));
      // 
      // mRestoreMsgList
      // 
      this.mRestoreMsgList.AccessibleDescription = resources.GetString("mRestoreMsgList.AccessibleDescription");
      this.mRestoreMsgList.AccessibleName = resources.GetString("mRestoreMsgList.AccessibleName");
      this.mRestoreMsgList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("mRestoreMsgList.Alignment")));
      this.mRestoreMsgList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRestoreMsgList.Anchor")));
      this.mRestoreMsgList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRestoreMsgList.BackgroundImage")));
      this.mRestoreMsgList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                      this.mFileColumn,
                                                                                      this.mMessageColumn});
      this.mRestoreMsgList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRestoreMsgList.Dock")));
      this.mRestoreMsgList.Enabled = ((bool)(resources.GetObject("mRestoreMsgList.Enabled")));
      this.mRestoreMsgList.Font = ((System.Drawing.Font)(resources.GetObject("mRestoreMsgList.Font")));
      this.mRestoreMsgList.FullRowSelect = true;
      this.mRestoreMsgList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRestoreMsgList.ImeMode")));
      this.mRestoreMsgList.LabelWrap = ((bool)(resources.GetObject("mRestoreMsgList.LabelWrap")));
      this.mRestoreMsgList.Location = ((System.Drawing.Point)(resources.GetObject("mRestoreMsgList.Location")));
      this.mRestoreMsgList.MultiSelect = false;
      this.mRestoreMsgList.Name = "mRestoreMsgList";
      this.mRestoreMsgList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRestoreMsgList.RightToLeft")));
      this.mRestoreMsgList.Size = ((System.Drawing.Size)(resources.GetObject("mRestoreMsgList.Size")));
      this.mRestoreMsgList.TabIndex = ((int)(resources.GetObject("mRestoreMsgList.TabIndex")));
      this.mRestoreMsgList.Text = resources.GetString("mRestoreMsgList.Text");
      this.toolTip1.SetToolTip(this.mRestoreMsgList, resources.GetString("mRestoreMsgList.ToolTip"));
      this.mRestoreMsgList.View = System.Windows.Forms.View.Details;
      this.mRestoreMsgList.Visible = ((bool)(resources.GetObject("mRestoreMsgList.Visible")));
      this.mRestoreMsgList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mRestoreMsgList_MouseMove);
      this.mRestoreMsgList.SelectedIndexChanged += new System.EventHandler(this.mRestoreMsgList_SelectedIndexChanged);
      // 
      // mFileColumn
      // 
      this.mFileColumn.Text = resources.GetString("mFileColumn.Text");
      this.mFileColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mFileColumn.TextAlign")));
      this.mFileColumn.Width = ((int)(resources.GetObject("mFileColumn.Width")));
      // 
      // mMessageColumn
      // 
      this.mMessageColumn.Text = resources.GetString("mMessageColumn.Text");
      this.mMessageColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mMessageColumn.TextAlign")));
      this.mMessageColumn.Width = ((int)(resources.GetObject("mMessageColumn.Width")));
      // 
      // mRestoreLocationLinkLabel
      // 
      this.mRestoreLocationLinkLabel.AccessibleDescription = resources.GetString("mRestoreLocationLinkLabel.AccessibleDescription");
      this.mRestoreLocationLinkLabel.AccessibleName = resources.GetString("mRestoreLocationLinkLabel.AccessibleName");
      this.mRestoreLocationLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRestoreLocationLinkLabel.Anchor")));
      this.mRestoreLocationLinkLabel.AutoSize = ((bool)(resources.GetObject("mRestoreLocationLinkLabel.AutoSize")));
      this.mRestoreLocationLinkLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRestoreLocationLinkLabel.Dock")));
      this.mRestoreLocationLinkLabel.Enabled = ((bool)(resources.GetObject("mRestoreLocationLinkLabel.Enabled")));
      this.mRestoreLocationLinkLabel.Font = ((System.Drawing.Font)(resources.GetObject("mRestoreLocationLinkLabel.Font")));
      this.mRestoreLocationLinkLabel.Image = ((System.Drawing.Image)(resources.GetObject("mRestoreLocationLinkLabel.Image")));
      this.mRestoreLocationLinkLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRestoreLocationLinkLabel.ImageAlign")));
      this.mRestoreLocationLinkLabel.ImageIndex = ((int)(resources.GetObject("mRestoreLocationLinkLabel.ImageIndex")));
      this.mRestoreLocationLinkLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRestoreLocationLinkLabel.ImeMode")));
      this.mRestoreLocationLinkLabel.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("mRestoreLocationLinkLabel.LinkArea")));
      this.mRestoreLocationLinkLabel.Location = ((System.Drawing.Point)(resources.GetObject("mRestoreLocationLinkLabel.Location")));
      this.mRestoreLocationLinkLabel.Name = "mRestoreLocationLinkLabel";
      this.mRestoreLocationLinkLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRestoreLocationLinkLabel.RightToLeft")));
      this.mRestoreLocationLinkLabel.Size = ((System.Drawing.Size)(resources.GetObject("mRestoreLocationLinkLabel.Size")));
      this.mRestoreLocationLinkLabel.TabIndex = ((int)(resources.GetObject("mRestoreLocationLinkLabel.TabIndex")));
      this.mRestoreLocationLinkLabel.TabStop = true;
      this.mRestoreLocationLinkLabel.Text = resources.GetString("mRestoreLocationLinkLabel.Text");
      this.mRestoreLocationLinkLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRestoreLocationLinkLabel.TextAlign")));
      this.toolTip1.SetToolTip(this.mRestoreLocationLinkLabel, resources.GetString("mRestoreLocationLinkLabel.ToolTip"));
      this.mRestoreLocationLinkLabel.Visible = ((bool)(resources.GetObject("mRestoreLocationLinkLabel.Visible")));
      this.mRestoreLocationLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mRestoreLocation_LinkClicked);
      // 
      // mRestoreResultLabel
      // 
      this.mRestoreResultLabel.AccessibleDescription = resources.GetString("mRestoreResultLabel.AccessibleDescription");
      this.mRestoreResultLabel.AccessibleName = resources.GetString("mRestoreResultLabel.AccessibleName");
      this.mRestoreResultLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRestoreResultLabel.Anchor")));
      this.mRestoreResultLabel.AutoSize = ((bool)(resources.GetObject("mRestoreResultLabel.AutoSize")));
      this.mRestoreResultLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRestoreResultLabel.Dock")));
      this.mRestoreResultLabel.Enabled = ((bool)(resources.GetObject("mRestoreResultLabel.Enabled")));
      this.mRestoreResultLabel.Font = ((System.Drawing.Font)(resources.GetObject("mRestoreResultLabel.Font")));
      this.mRestoreResultLabel.Image = ((System.Drawing.Image)(resources.GetObject("mRestoreResultLabel.Image")));
      this.mRestoreResultLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRestoreResultLabel.ImageAlign")));
      this.mRestoreResultLabel.ImageIndex = ((int)(resources.GetObject("mRestoreResultLabel.ImageIndex")));
      this.mRestoreResultLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRestoreResultLabel.ImeMode")));
      this.mRestoreResultLabel.Location = ((System.Drawing.Point)(resources.GetObject("mRestoreResultLabel.Location")));
      this.mRestoreResultLabel.Name = "mRestoreResultLabel";
      this.mRestoreResultLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRestoreResultLabel.RightToLeft")));
      this.mRestoreResultLabel.Size = ((System.Drawing.Size)(resources.GetObject("mRestoreResultLabel.Size")));
      this.mRestoreResultLabel.TabIndex = ((int)(resources.GetObject("mRestoreResultLabel.TabIndex")));
      this.mRestoreResultLabel.Text = resources.GetString("mRestoreResultLabel.Text");
      this.mRestoreResultLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRestoreResultLabel.TextAlign")));
      this.toolTip1.SetToolTip(this.mRestoreResultLabel, resources.GetString("mRestoreResultLabel.ToolTip"));
      this.mRestoreResultLabel.Visible = ((bool)(resources.GetObject("mRestoreResultLabel.Visible")));
      // 
      // mRestoreStatus
      // 
      this.mRestoreStatus.AccessibleDescription = resources.GetString("mRestoreStatus.AccessibleDescription");
      this.mRestoreStatus.AccessibleName = resources.GetString("mRestoreStatus.AccessibleName");
      this.mRestoreStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRestoreStatus.Anchor")));
      this.mRestoreStatus.AutoSize = ((bool)(resources.GetObject("mRestoreStatus.AutoSize")));
      this.mRestoreStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRestoreStatus.Dock")));
      this.mRestoreStatus.Enabled = ((bool)(resources.GetObject("mRestoreStatus.Enabled")));
      this.mRestoreStatus.Font = ((System.Drawing.Font)(resources.GetObject("mRestoreStatus.Font")));
      this.mRestoreStatus.Image = ((System.Drawing.Image)(resources.GetObject("mRestoreStatus.Image")));
      this.mRestoreStatus.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRestoreStatus.ImageAlign")));
      this.mRestoreStatus.ImageIndex = ((int)(resources.GetObject("mRestoreStatus.ImageIndex")));
      this.mRestoreStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRestoreStatus.ImeMode")));
      this.mRestoreStatus.Location = ((System.Drawing.Point)(resources.GetObject("mRestoreStatus.Location")));
      this.mRestoreStatus.Name = "mRestoreStatus";
      this.mRestoreStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRestoreStatus.RightToLeft")));
      this.mRestoreStatus.Size = ((System.Drawing.Size)(resources.GetObject("mRestoreStatus.Size")));
      this.mRestoreStatus.TabIndex = ((int)(resources.GetObject("mRestoreStatus.TabIndex")));
      this.mRestoreStatus.Text = resources.GetString("mRestoreStatus.Text");
      this.mRestoreStatus.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRestoreStatus.TextAlign")));
      this.toolTip1.SetToolTip(this.mRestoreStatus, resources.GetString("mRestoreStatus.ToolTip"));
      this.mRestoreStatus.Visible = ((bool)(resources.GetObject("mRestoreStatus.Visible")));
      // 
      // mPic
      // 
      this.mPic.AccessibleDescription = resources.GetString("mPic.AccessibleDescription");
      this.mPic.AccessibleName = resources.GetString("mPic.AccessibleName");
      this.mPic.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mPic.Anchor")));
      this.mPic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mPic.BackgroundImage")));
      this.mPic.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mPic.Dock")));
      this.mPic.Enabled = ((bool)(resources.GetObject("mPic.Enabled")));
      this.mPic.Font = ((System.Drawing.Font)(resources.GetObject("mPic.Font")));
      this.mPic.Image = ((System.Drawing.Image)(resources.GetObject("mPic.Image")));
      this.mPic.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mPic.ImeMode")));
      this.mPic.Location = ((System.Drawing.Point)(resources.GetObject("mPic.Location")));
      this.mPic.Name = "mPic";
      this.mPic.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mPic.RightToLeft")));
      this.mPic.Size = ((System.Drawing.Size)(resources.GetObject("mPic.Size")));
      this.mPic.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("mPic.SizeMode")));
      this.mPic.TabIndex = ((int)(resources.GetObject("mPic.TabIndex")));
      this.mPic.TabStop = false;
      this.mPic.Text = resources.GetString("mPic.Text");
      this.toolTip1.SetToolTip(this.mPic, resources.GetString("mPic.ToolTip"));
      this.mPic.Visible = ((bool)(resources.GetObject("mPic.Visible")));
      // 
      // mRestoreMsgLabel
      // 
      this.mRestoreMsgLabel.AccessibleDescription = resources.GetString("mRestoreMsgLabel.AccessibleDescription");
      this.mRestoreMsgLabel.AccessibleName = resources.GetString("mRestoreMsgLabel.AccessibleName");
      this.mRestoreMsgLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRestoreMsgLabel.Anchor")));
      this.mRestoreMsgLabel.AutoSize = ((bool)(resources.GetObject("mRestoreMsgLabel.AutoSize")));
      this.mRestoreMsgLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRestoreMsgLabel.Dock")));
      this.mRestoreMsgLabel.Enabled = ((bool)(resources.GetObject("mRestoreMsgLabel.Enabled")));
      this.mRestoreMsgLabel.Font = ((System.Drawing.Font)(resources.GetObject("mRestoreMsgLabel.Font")));
      this.mRestoreMsgLabel.Image = ((System.Drawing.Image)(resources.GetObject("mRestoreMsgLabel.Image")));
      this.mRestoreMsgLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRestoreMsgLabel.ImageAlign")));
      this.mRestoreMsgLabel.ImageIndex = ((int)(resources.GetObject("mRestoreMsgLabel.ImageIndex")));
      this.mRestoreMsgLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRestoreMsgLabel.ImeMode")));
      this.mRestoreMsgLabel.Location = ((System.Drawing.Point)(resources.GetObject("mRestoreMsgLabel.Location")));
      this.mRestoreMsgLabel.Name = "mRestoreMsgLabel";
      this.mRestoreMsgLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRestoreMsgLabel.RightToLeft")));
      this.mRestoreMsgLabel.Size = ((System.Drawing.Size)(resources.GetObject("mRestoreMsgLabel.Size")));
      this.mRestoreMsgLabel.TabIndex = ((int)(resources.GetObject("mRestoreMsgLabel.TabIndex")));
      this.mRestoreMsgLabel.Text = resources.GetString("mRestoreMsgLabel.Text");
      this.mRestoreMsgLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRestoreMsgLabel.TextAlign")));
      this.toolTip1.SetToolTip(this.mRestoreMsgLabel, resources.GetString("mRestoreMsgLabel.ToolTip"));
      this.mRestoreMsgLabel.Visible = ((bool)(resources.GetObject("mRestoreMsgLabel.Visible")));
      // 
      // mRestoreLocation
      // 
      this.mRestoreLocation.AccessibleDescription = resources.GetString("mRestoreLocation.AccessibleDescription");
      this.mRestoreLocation.AccessibleName = resources.GetString("mRestoreLocation.AccessibleName");
      this.mRestoreLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRestoreLocation.Anchor")));
      this.mRestoreLocation.AutoSize = ((bool)(resources.GetObject("mRestoreLocation.AutoSize")));
      this.mRestoreLocation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRestoreLocation.Dock")));
      this.mRestoreLocation.Enabled = ((bool)(resources.GetObject("mRestoreLocation.Enabled")));
      this.mRestoreLocation.Font = ((System.Drawing.Font)(resources.GetObject("mRestoreLocation.Font")));
      this.mRestoreLocation.Image = ((System.Drawing.Image)(resources.GetObject("mRestoreLocation.Image")));
      this.mRestoreLocation.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRestoreLocation.ImageAlign")));
      this.mRestoreLocation.ImageIndex = ((int)(resources.GetObject("mRestoreLocation.ImageIndex")));
      this.mRestoreLocation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRestoreLocation.ImeMode")));
      this.mRestoreLocation.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("mRestoreLocation.LinkArea")));
      this.mRestoreLocation.Location = ((System.Drawing.Point)(resources.GetObject("mRestoreLocation.Location")));
      this.mRestoreLocation.Name = "mRestoreLocation";
      this.mRestoreLocation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRestoreLocation.RightToLeft")));
      this.mRestoreLocation.Size = ((System.Drawing.Size)(resources.GetObject("mRestoreLocation.Size")));
      this.mRestoreLocation.TabIndex = ((int)(resources.GetObject("mRestoreLocation.TabIndex")));
      this.mRestoreLocation.TabStop = true;
      this.mRestoreLocation.Text = resources.GetString("mRestoreLocation.Text");
      this.mRestoreLocation.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRestoreLocation.TextAlign")));
      this.toolTip1.SetToolTip(this.mRestoreLocation, resources.GetString("mRestoreLocation.ToolTip"));
      this.mRestoreLocation.Visible = ((bool)(resources.GetObject("mRestoreLocation.Visible")));
      this.mRestoreLocation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mRestoreLocation_LinkClicked);
      // 
      // toolTip1
      // 
      this.toolTip1.AutoPopDelay = 5000;
      this.toolTip1.InitialDelay = 1000;
      this.toolTip1.ReshowDelay = 500;
      // 
      // mLeftPanel
      // 
      this.mLeftPanel.AccessibleDescription = resources.GetString("mLeftPanel.AccessibleDescription");
      this.mLeftPanel.AccessibleName = resources.GetString("mLeftPanel.AccessibleName");
      this.mLeftPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLeftPanel.Anchor")));
      this.mLeftPanel.AutoScroll = ((bool)(resources.GetObject("mLeftPanel.AutoScroll")));
      this.mLeftPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mLeftPanel.AutoScrollMargin")));
      this.mLeftPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mLeftPanel.AutoScrollMinSize")));
      this.mLeftPanel.BackColor = System.Drawing.Color.White;
      this.mLeftPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mLeftPanel.BackgroundImage")));
      this.mLeftPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLeftPanel.Dock")));
      this.mLeftPanel.Enabled = ((bool)(resources.GetObject("mLeftPanel.Enabled")));
      this.mLeftPanel.Font = ((System.Drawing.Font)(resources.GetObject("mLeftPanel.Font")));
      this.mLeftPanel.ForeColor = System.Drawing.SystemColors.WindowText;
      this.mLeftPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLeftPanel.ImeMode")));
      this.mLeftPanel.Location = ((System.Drawing.Point)(resources.GetObject("mLeftPanel.Location")));
      this.mLeftPanel.Name = "mLeftPanel";
      this.mLeftPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLeftPanel.RightToLeft")));
      this.mLeftPanel.Size = ((System.Drawing.Size)(resources.GetObject("mLeftPanel.Size")));
      this.mLeftPanel.TabIndex = ((int)(resources.GetObject("mLeftPanel.TabIndex")));
      this.mLeftPanel.Text = resources.GetString("mLeftPanel.Text");
      this.toolTip1.SetToolTip(this.mLeftPanel, resources.GetString("mLeftPanel.ToolTip"));
      this.mLeftPanel.Visible = ((bool)(resources.GetObject("mLeftPanel.Visible")));
      // 
      // Complete
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackColor = System.Drawing.SystemColors.Window;
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.Controls.Add(this.mLeftPanel);
      this.Controls.Add(this.mRightPanel);
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.Name = "Complete";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
      this.Text = resources.GetString("$this.Text");
      this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.PageEnter += new OneClickRestore.PageEventHandler(this.Complete_PageEnter);
      this.mRightPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    private void Complete_PageEnter(object sender, OneClickRestore.PageEventArgs e) {
      Hashtable parameters;
      string destFolder;
      bool userCancelled;
      ArrayList msgErr;
      ArrayList msg;

      // Frame.Tag must be a Hashtable with these four keys. Unboxing a missing user_cancelled
      // value throws.
      parameters = (Hashtable) this.Frame.Tag;
     
      destFolder = (string)parameters["destination_folder"];
      userCancelled = (bool)parameters["user_cancelled"];
      msgErr = (ArrayList) parameters["restore_errors"];
      msg = (ArrayList) parameters["restore_msg"];
      // The page can be entered again, so the list, details box and their visibility are reset
      // first to avoid duplicate rows.
      mRestoreMsgList.Items.Clear();
      this.mRestoreMsgList.Visible = false;
      this.mRestoreMsgDetails.Text = "";
      this.mRestoreMsgDetails.Visible = false;

      // An empty destination means files went back to their original place. LinkArea(0,0) leaves
      // no text clickable.
      if (destFolder == String.Empty) {
        this.mRestoreLocation.Text = this.resources.GetString("OriginalLocation.Text");
        this.mRestoreLocation.LinkArea = new LinkArea(0,0);
      }
      else {
        // The link covers only the substituted folder, starting at the template's first brace.
        // Example: with "Restored to {0}" and "C:\Out", start is 12 and length 6, so characters
        // 12–17 are the link.
        int start = this.resources.GetString("RestoredLocation.Text").IndexOf("{");
        string displayStr = String.Format( this.resources.GetString("RestoredLocation.Text") , destFolder );
        this.mRestoreLocation.LinkArea = new LinkArea(start, destFolder.Length);
        this.mRestoreLocation.Text = displayStr;
      }

      // Cancellation wins over other outcomes. When errors exist without cancellation,
      // DisplayErrors sets the error status instead.
      if (userCancelled) {
        this.mRestoreStatus.Text = this.resources.GetString("RestoreCancelled.Text").ToUpper();
        this.mRestoreMsgLabel.Visible = true;
        this.mRestoreMsgLabel.Text = this.resources.GetString("AllFilesNotRestored.Text");
      }
      else if ( msgErr == null || msgErr.Count == 0) {
        this.mRestoreStatus.Text = this.resources.GetString("RestoreComplete.Text").ToUpper();
        this.mRestoreMsgLabel.Visible = false;
      }


      // Errors are added before messages, so error rows come first in the list.
      if ((msgErr != null) && (msgErr.Count > 0)) {
        DisplayErrors(msgErr, userCancelled);
      }

      if ((msg != null) && (msg.Count > 0)) {
        bool appendMsg = false;
        // When errors were shown, the message text is appended to the error label text rather than
        // replacing it.
        if ((msgErr != null) && (msgErr.Count > 0)) {
          appendMsg = true;
        }
        DisplayMsg(msg, appendMsg);
      }

      // The hint to select a row is added once, after all label text is built, whenever the label
      // is visible.
      if (this.mRestoreMsgLabel.Visible) {
        this.mRestoreMsgLabel.Text += ("  " + this.resources.GetString("SelectForMoreInfo.Text"));
      }
    }
    
    /// <summary>
    /// Next on this last page ends the application rather than moving on.
    /// </summary>
    public override bool GoNextPage() {
      Application.Exit();
      return true;
    }

    private void mRestoreLocation_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
      Hashtable parameters;
      string destFolder;

      parameters = (Hashtable) this.Frame.Tag;
      destFolder = (string)parameters["destination_folder"];

      // Only a real destination folder can be opened. The original-location case has an empty
      // string here.
      if ((destFolder.Length != 0) && (mRestoreLocation.Enabled)) {
        ShellExecuteA(0, "explore", destFolder, null, null, SW_SHOWNORMAL);
      }
    }

    private void mRestoreMsgList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
      System.Windows.Forms.ListViewItem item;
      item = mRestoreMsgList.GetItemAt( e.X, e.Y);
      if (item != null) {
        // The pointer's x is compared with the first column's width to pick the cell. Example:
        // with width 150, x=200 shows the message and x=80 shows the file name.
        if (e.X> mRestoreMsgList.Columns[0].Width) {
          toolTip1.SetToolTip( mRestoreMsgList, item.SubItems[1].Text);
        }
        else {
          toolTip1.SetToolTip( mRestoreMsgList, item.SubItems[0].Text);
        }
      }
      else {
        // Clears the tooltip over empty list space so an old row's text isn't shown.
        toolTip1.SetToolTip( mRestoreMsgList,"");
      }
    }

    private void mRestoreMsgList_SelectedIndexChanged(object sender, System.EventArgs e) {
      System.Windows.Forms.ListView view;
      view = (System.Windows.Forms.ListView) sender;

      if (view.SelectedItems.Count > 0) {
        // Sub-item 2 is the description, which has no column of its own and appears only in the
        // details box.
        this.mRestoreMsgDetails.Text = view.SelectedItems[0].SubItems[2].Text;
      }
      else {
        this.mRestoreMsgDetails.Text = "";
      }
    }

    private  void DisplayMsg( System.Collections.ArrayList restoreMsg,  bool bAppend) {
     
      // Each message becomes a row of file name, message and description. The label text is
      // appended or replaced according to bAppend.
      this.mRestoreMsgLabel.Visible = true;
      this.mRestoreMsgList.Visible = true;
      this.mRestoreMsgDetails.Visible = true;

      if (bAppend) {
        this.mRestoreMsgLabel.Text += "  " + this.resources.GetString("RestoreAdditionalMessage.Text");
      }
      else {
        this.mRestoreMsgLabel.Text = this.resources.GetString("RestoreAdditionalMessage.Text");
      }
       
      foreach (RestoreMsg msg in restoreMsg) {                                                      
        System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(msg.FileName);
        item.SubItems.Add( msg.Msg);
        item.SubItems.Add( msg.Desc);
        mRestoreMsgList.Items.Add(item);                       
      }
    }

    private  void DisplayErrors( System.Collections.ArrayList restoreErrors, bool bUserCancelled) {
     
      this.mRestoreMsgLabel.Visible = true;
      this.mRestoreMsgList.Visible = true;
      this.mRestoreMsgDetails.Visible = true;

      // When the user cancelled, the cancelled status and label text set earlier are kept. Only
      // the rows are added.
      if (!bUserCancelled) {
        this.mRestoreStatus.Text = this.resources.GetString("RestoreError.Text").ToUpper();
        this.mRestoreMsgLabel.Text = this.resources.GetString("RestoreErrorMessage.Text");
      }
       
      foreach (RestoreMsg err in restoreErrors) {                                                      
        System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(err.FileName);
        item.SubItems.Add( err.Msg);
        item.SubItems.Add( err.Desc);
        mRestoreMsgList.Items.Add(item);                       
      }
    }
  }  
}
