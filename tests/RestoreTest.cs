/*
 * End-to-end tests of a restore through the wizard. Each test lays out a backup under a temporary
 * drive folder, with one folder per plan holding stored copies and their .dcm descriptors. It then
 * fills in the Selection page, clicks Restore and lets a DialogDriver answer each modal dialog
 * that opens. The checks read the restored files, the dialog types seen in order, and the Complete
 * page's status and entries. SetUp gives every test a fresh drive, source folder and wizard, and
 * the base class removes the temp folders.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using NUnit.Framework;

namespace OneClickRestore.Tests
{
	[TestFixture]
	public class RestoreTest : TestSupport
	{
		/// <summary>
		/// Written as both creation and last-write time into every descriptor, so a restored file's
		/// time can be compared exactly.
		/// </summary>
		private static readonly DateTime Modified = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc);
		private string mDrive;
		/// <summary>
		/// The original location that the descriptors name; a restore without a destination writes
		/// here.
		/// </summary>
		private string mSource;
		private OneClickRestoreWizard mWizard;
		/// <summary>
		/// Type names of the dialogs that the last Restore call met, in the order they opened.
		/// </summary>
		private System.Collections.ArrayList mSeen;

		[SetUp]
		public void StartWizardOnABackupDrive() {
			mDrive = TempDir();
			mSource = TempDir();
			mWizard = StartWizard();
		}

		[TearDown]
		public void CloseWizard() {
			mWizard.Dispose();
		}

		private string Plan(string plan) {
			return Path.Combine(Path.Combine(mDrive, "Gartelix"), plan);
		}

		/// <summary>
		/// Backs up a file of mSource as the backup program does: its stored copy in the plan's
		/// folder and, beside it, the descriptor that FileInstance.ToXml writes, indented or not.
		/// </summary>
		private void Backup(string plan, string relativePath, string content, bool indent = true) {
			// The stored copy keeps the file's path relative to the plan, and its descriptor is
			// that path plus .dcm. Restorer strips both to rebuild the target, so
			// Plan/docs/b.txt.dcm restores to docs/b.txt below a destination folder.
			string stored = Path.Combine(Plan(plan), relativePath);
			Directory.CreateDirectory(Path.GetDirectoryName(stored));
			File.WriteAllText(stored, content);
			// Only the stored file's name is given as its store place, since Restorer looks for it
			// beside the descriptor.
			FileInstance file = new FileInstance(Path.Combine(mSource, relativePath), null, FileAttributes.Normal, Modified, Modified, content.Length, Path.GetFileName(stored));
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = indent;
			using( XmlWriter writer = XmlWriter.Create(stored + ".dcm", settings) ) {
				writer.WriteStartElement("file");
				file.ToXml(writer);
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Fills in the Selection page and clicks Restore, answering the dialogs with the steps.
		/// </summary>
		private Page Restore(string from, string to, params DialogStep[] steps) {
			Find<TextBox>(mWizard.HomePage, "mRestoreFromTextBox").Text = from;
			// Selection reads only this button, so unchecking it is enough to mean the original
			// location; a null destination does that.
			Find<RadioButton>(mWizard.HomePage, "mFolderRadioButton").Checked = ( to != null );
			Find<TextBox>(mWizard.HomePage, "mRestoreToTextBox").Text = to;
			// The driver's timer must be running before the click, which performs the whole
			// restore with its modal dialogs and returns only afterwards.
			using( DialogDriver driver = new DialogDriver(steps) ) {
				mWizard.mButton2.PerformClick();
				mSeen = driver.Seen;
			}
			// Complete when the restore ran; Selection when a check or a dialog kept the page.
			return CurrentPage(mWizard);
		}

		private static DialogStep ClickButton(string buttonName) {
			return delegate(Form dialog) { Click(dialog, buttonName); };
		}

		private static string Status(Page complete) {
			return Find<Label>(complete, "mRestoreStatus").Text;
		}

		private static ListView.ListViewItemCollection Entries(Page complete) {
			return Find<ListView>(complete, "mRestoreMsgList").Items;
		}

		private static void AssertOnlyEntry(Page complete, string file, string message) {
			Assert.AreEqual(1, Entries(complete).Count);
			Assert.AreEqual(file, Entries(complete)[0].Text);
			Assert.AreEqual(message, Entries(complete)[0].SubItems[1].Text);
		}

		[Test]
		public void RestoresAPlanToTheOriginalLocation() {
			Backup("Home", "a.txt", "alpha");
			// One descriptor is written without indentation, so both XML layouts get read.
			Backup("Home", Path.Combine("docs", "b.txt"), "beta", false);
			Page complete = Restore(Plan("Home"), null);
			Assert.IsInstanceOf(typeof(Complete), complete);
			Assert.AreEqual("alpha", File.ReadAllText(Path.Combine(mSource, "a.txt")));
			string b = Path.Combine(Path.Combine(mSource, "docs"), "b.txt");
			Assert.AreEqual("beta", File.ReadAllText(b));
			Assert.AreEqual(Modified, File.GetLastWriteTimeUtc(b));
			Assert.AreEqual("RESTORE COMPLETE", Status(complete));
			Assert.AreEqual(0, Entries(complete).Count);
			Assert.AreEqual("The files were restored to their original location.", Find<LinkLabel>(complete, "mRestoreLocation").Text);
			Assert.AreEqual("Back", mWizard.mButton1.Text);
			Assert.AreEqual("Exit", mWizard.mButton2.Text);
		}

		[Test]
		public void RestoresTheOnlyPlanOfTheBackupFolderToAFolder() {
			Backup("Home", Path.Combine("docs", "b.txt"), "beta");
			string destination = TempDir();
			// Choosing the root when it has a single plan restores that plan with no dialog.
			Page complete = Restore(Path.Combine(mDrive, "Gartelix"), destination);
			Assert.AreEqual("beta", File.ReadAllText(Path.Combine(Path.Combine(destination, "docs"), "b.txt")));
			Assert.IsFalse(Directory.Exists(Path.Combine(mSource, "docs")));
			Assert.AreEqual("RESTORE COMPLETE", Status(complete));
			Assert.AreEqual("The files were restored to " + destination, Find<LinkLabel>(complete, "mRestoreLocation").Text);
		}

		[Test]
		public void SeveralPlansAskWhichOneAndWarnWhenNoneIsSelected() {
			Backup("Home", "home.txt", "home");
			Backup("Work", "work.txt", "work");
			string destination = TempDir();
			bool stayedOpen = false;
			// The first step clicks OK with no plan chosen. The null step closes the resulting
			// warning box before Click returns. AfterNextMessage then checks, on the dialog's next
			// message, that the dialog is still open, and only after that chooses Work.
			Page complete = Restore(Path.Combine(mDrive, "Gartelix"), destination,
				delegate(Form dialog) {
					Click(dialog, "mOKButton");
					AfterNextMessage(dialog, delegate {
						stayedOpen = dialog.Visible;
						Find<ListBox>(dialog, "mBackupPlanListBox").SelectedItem = "Work";
						Click(dialog, "mOKButton");
					});
				},
				null);
			Assert.AreEqual(new string[] { "SelectBackupPlan", "MessageBoxForm" }, mSeen.ToArray());
			Assert.IsTrue(stayedOpen, "OK with no plan selected keeps the dialog open");
			Assert.IsInstanceOf(typeof(Complete), complete);
			Assert.AreEqual(new string[] { Path.Combine(destination, "work.txt") }, Directory.GetFiles(destination));
		}

		[Test]
		public void CancellingThePlanChoiceStaysOnSelection() {
			Backup("Home", "home.txt", "home");
			Backup("Work", "work.txt", "work");
			string destination = TempDir();
			Page page = Restore(Path.Combine(mDrive, "Gartelix"), destination, ClickButton("mCancelButton"));
			Assert.AreEqual(new string[] { "SelectBackupPlan" }, mSeen.ToArray());
			Assert.IsInstanceOf(typeof(Selection), page);
			Assert.AreEqual(0, Directory.GetFiles(destination).Length);
		}

		[Test]
		public void ASubfolderRestoresOnlyItOrTheWholePlan() {
			Backup("Home", "a.txt", "alpha");
			Backup("Home", Path.Combine("docs", "b.txt"), "beta");
			string subfolder = Path.Combine(Plan("Home"), "docs");
			string onlyIt = TempDir();
			// Restoring only the subfolder makes paths relative to it, so b.txt lands at the top
			// of the destination; mButton1, which is Back on Complete, returns to Selection for
			// the next run.
			Restore(subfolder, onlyIt, ClickButton("mRestoreSubFolderBtn"));
			Assert.AreEqual(new string[] { Path.Combine(onlyIt, "b.txt") }, Directory.GetFiles(onlyIt, "*", SearchOption.AllDirectories));

			mWizard.mButton1.PerformClick();
			string wholePlan = TempDir();
			Restore(subfolder, wholePlan, ClickButton("mRestoreBackupPlan"));
			Assert.AreEqual("alpha", File.ReadAllText(Path.Combine(wholePlan, "a.txt")));
			Assert.AreEqual("beta", File.ReadAllText(Path.Combine(Path.Combine(wholePlan, "docs"), "b.txt")));

			mWizard.mButton1.PerformClick();
			string closed = TempDir();
			// With no step the driver closes SubFolderConfirm, so SelectedPath stays empty and
			// nothing is written.
			Page page = Restore(subfolder, closed);
			Assert.AreEqual(new string[] { "SubFolderConfirm" }, mSeen.ToArray());
			Assert.IsInstanceOf(typeof(Selection), page);
			Assert.AreEqual(0, Directory.GetFileSystemEntries(closed).Length);
		}

		/// <summary>
		/// Each name gets a new backed-up copy and an old file already at the destination, so
		/// restoring it asks about overwriting.
		/// </summary>
		private void BackupExisting(string destination, params string[] names) {
			foreach( string name in names ) {
				Backup("Home", name, "new " + name);
				File.WriteAllText(Path.Combine(destination, name), "old " + name);
			}
		}

		private string Content(string destination, string name) {
			string path = Path.Combine(destination, name);
			return File.Exists(path) ? File.ReadAllText(path) : null;
		}

		[Test]
		public void AnExistingFileIsOverwrittenOrKeptAsAnswered() {
			string destination = TempDir();
			BackupExisting(destination, "a", "b", "c", "d");
			// Run takes the descriptors in sorted order: No keeps a, Yes writes b, and Yes to all
			// writes c and then d without asking.
			Page complete = Restore(Plan("Home"), destination, ClickButton("mNoButton"), ClickButton("mYesButton"), ClickButton("mYesToAllButton"));
			Assert.AreEqual(new string[] { "OverwriteFileDlg", "OverwriteFileDlg", "OverwriteFileDlg" }, mSeen.ToArray(), "Yes to all asks no more");
			Assert.AreEqual("old a", Content(destination, "a"));
			Assert.AreEqual("new b", Content(destination, "b"));
			Assert.AreEqual("new c", Content(destination, "c"));
			Assert.AreEqual("new d", Content(destination, "d"));
			Assert.AreEqual("RESTORE COMPLETE", Status(complete));
			// A skipped file is only a message, not an error, so the status stays complete.
			AssertOnlyEntry(complete, Path.Combine(destination, "a"), "Skipped");
		}

		[Test]
		public void NoToAllStopsTheRestoreAsCancelled() {
			string destination = TempDir();
			Backup("Home", "a", "new a");
			BackupExisting(destination, "b");
			Backup("Home", "c", "new c");
			// Only b exists already, so the one dialog comes at b: by then a is restored, and c is
			// never reached.
			Page complete = Restore(Plan("Home"), destination, ClickButton("mNoToAllButton"));
			Assert.AreEqual("new a", Content(destination, "a"));
			Assert.AreEqual("old b", Content(destination, "b"));
			Assert.IsNull(Content(destination, "c"));
			Assert.AreEqual("RESTORE CANCELLED", Status(complete));
		}

		[Test]
		public void AMissingStoredCopyIsAnErrorAndTheOtherFilesAreRestored() {
			string destination = TempDir();
			Backup("Home", "a", "new a");
			Backup("Home", "b", "new b");
			// The descriptor stays while its stored copy is gone, so the copy fails for a alone.
			File.Delete(Path.Combine(Plan("Home"), "a"));
			Page complete = Restore(Plan("Home"), destination);
			Assert.IsNull(Content(destination, "a"));
			Assert.AreEqual("new b", Content(destination, "b"));
			Assert.AreEqual("RESTORE FINISHED WITH ERRORS", Status(complete));
			AssertOnlyEntry(complete, Path.Combine(destination, "a"), "Could not be restored");
		}

		[Test]
		public void WarnsAndStaysOnSelectionWithoutABackupToRestore() {
			// An empty root, so the fourth case finds no plans; that case must run before the last
			// one, whose backup adds the Home plan.
			Directory.CreateDirectory(Path.Combine(mDrive, "Gartelix"));
			// Cases, as source and destination: empty, missing, outside any backup, empty root,
			// and a valid plan with an empty destination folder.
			string[][] cases = new string[][] {
				new string[] { "", null },
				new string[] { Path.Combine(mDrive, "missing"), null },
				new string[] { mSource, null },
				new string[] { Path.Combine(mDrive, "Gartelix"), null },
				new string[] { mSource, "" } };
			foreach( string[] selection in cases ) {
				// A non-null destination selects the folder option; the source is then replaced by
				// a real plan, so only the destination check fails.
				if( selection[1] != null ) {
					Backup("Home", "a", "new a");
					selection[0] = Plan("Home");
				}
				Page page = Restore(selection[0], selection[1]);
				Assert.AreEqual(new string[] { "MessageBoxForm" }, mSeen.ToArray(), selection[0]);
				Assert.IsInstanceOf(typeof(Selection), page);
			}
		}
	}
}
