/*
 * Tests of the wizard around the restore itself: its start page and buttons, a second start while
 * one runs, the trace log's level, closing, the help link, and the Complete page shown from
 * hand-made results. SetUp names a fresh log in STUBS_LOG for each test. The help and folder-link
 * tests wait on that log through WaitForLog, and when the log is absent, nothing was opened.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace OneClickRestore.Tests
{
	[TestFixture]
	public class WizardTest : TestSupport
	{
		private string mStubsLog;

		[SetUp]
		public void LogStubs() {
			mStubsLog = Path.Combine(TempDir(), "stubs.log");
			// Set process-wide, so child processes started afterwards inherit it.
			Environment.SetEnvironmentVariable("STUBS_LOG", mStubsLog);
		}

		[Test]
		public void StartOpensOnSelectionWithCancelAndRestore() {
			using( OneClickRestoreWizard wizard = StartWizard() ) {
				Assert.IsInstanceOf(typeof(Selection), CurrentPage(wizard));
				Assert.AreSame(wizard.HomePage, CurrentPage(wizard));
				Assert.AreEqual("Cancel", wizard.mButton1.Text);
				Assert.AreEqual("Restore", wizard.mButton2.Text);
			}
		}

		[Test]
		public void SecondStartReturnsAtOnceWhileTheFirstRuns() {
			string exe = typeof(OneClickRestoreWizard).Assembly.Location;
			Process first = StartProgram(exe);
			Process second = null;
			try {
				// A first start that is still running after three seconds is taken as showing its
				// wizard.
				Assert.IsFalse(first.WaitForExit(3000), "the first start runs its wizard");
				second = StartProgram(exe);
				// The second start must end by itself, with exit code 0, while the first keeps
				// running.
				Assert.IsTrue(second.WaitForExit(15000), "the second start returns");
				Assert.AreEqual(0, second.ExitCode);
				Assert.IsFalse(first.HasExited);
			} finally {
				Stop(first);
				// second stays null when an earlier assertion failed, which Stop allows.
				Stop(second);
			}
		}

		private static void Stop(Process program) {
			if( program != null && !program.HasExited ) {
				program.Kill();
				program.WaitForExit();
			}
		}

		private Process StartProgram(string exe) {
			// Runs the assembly under Mono, quoting the path for spaces; each program starts in
			// its own temp folder.
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\"");
			start.UseShellExecute = false;
			start.WorkingDirectory = TempDir();
			return Process.Start(start);
		}

		[Test]
		public void DebugLogWritesErrorsThatTheLevelLetsThrough() {
			string log = Path.Combine(TempDir(), "VelviVo.exe.log");
			// Level is static and shared by all tests, so it is saved here and put back in
			// finally.
			TraceLevel level = DBG.Level;
			DBG.AddListener(log);
			try {
				DBG.Level = TraceLevel.Info;
				DBG.ERROR("first failure");
				// Off ranks below Error, so this line is dropped; Info ranks above Error, which is
				// why the first line got through.
				DBG.Level = TraceLevel.Off;
				DBG.ERROR("second failure");
			} finally {
				DBG.Level = level;
				// AddListener appended its listener last; removing and closing it releases the log
				// file before it is read.
				TraceListener listener = Trace.Listeners[Trace.Listeners.Count - 1];
				Trace.Listeners.Remove(listener);
				listener.Close();
			}
			string text = File.ReadAllText(log);
			StringAssert.Contains("first failure", text);
			StringAssert.DoesNotContain("second failure", text);
		}

		[Test]
		public void CancelOnSelectionClosesTheWizard() {
			OneClickRestoreWizard wizard = StartWizard();
			// mButton1 is Cancel on Selection; clicking it disposes the wizard, so no using is
			// needed.
			wizard.mButton1.PerformClick();
			Assert.IsTrue(wizard.IsDisposed);
		}

		[Test]
		public void HelpOpensTheGuideAtItsRestoreSection() {
			using( OneClickRestoreWizard wizard = StartWizard() ) {
				Raise(Find<LinkLabel>(wizard, "mHelpLinkLabel"), "OnClick", EventArgs.Empty);
				// Waits until the log holds the anchor line, for up to about fifteen seconds.
				string log = WaitForLog(mStubsLog, "anchor:");
				StringAssert.Contains("/docs/GartelixAutoBackupUserGuide.htm#Restoring_backed-up_files", log);
				StringAssert.Contains("document: found", log);
				StringAssert.Contains("anchor: found #Restoring_backed-up_files", log);
			}
		}

		/// <summary>
		/// Fills the same four keys that Selection.GoNextPage fills, so Complete can be shown
		/// without a restore.
		/// </summary>
		private static Page ShowComplete(OneClickRestoreWizard wizard, string destination, bool cancelled, ArrayList errors, ArrayList notes) {
			Hashtable results = (Hashtable)wizard.HomePage.Frame.Tag;
			results["destination_folder"] = destination;
			results["user_cancelled"] = cancelled;
			results["restore_errors"] = errors;
			results["restore_msg"] = notes;
			wizard.HomePage.Frame.GoToPage(typeof(Complete));
			return CurrentPage(wizard);
		}

		[Test]
		public void CompleteShowsTheResultsAndGoesBackOrExits() {
			string destination = TempDir();
			File.WriteAllText(Path.Combine(destination, "restored.txt"), "x");
			ArrayList errors = new ArrayList(new object[] { new RestoreMsg("a.txt", "Could not be restored", "Disk full") });
			ArrayList notes = new ArrayList(new object[] { new RestoreMsg("b.txt", "Skipped", "Kept") });
			OneClickRestoreWizard wizard = StartWizard();
			Page complete = ShowComplete(wizard, destination, false, errors, notes);
			Assert.AreEqual("RESTORE FINISHED WITH ERRORS", Find<Label>(complete, "mRestoreStatus").Text);
			LinkLabel location = Find<LinkLabel>(complete, "mRestoreLocation");
			Assert.AreEqual("The files were restored to " + destination, location.Text);
			// Only the path after the fixed prefix is the link: it starts at the prefix's length
			// and spans the destination's length.
			Assert.AreEqual(new LinkArea("The files were restored to ".Length, destination.Length), location.LinkArea);
			ListView list = Find<ListView>(complete, "mRestoreMsgList");
			// The error comes first, at index 0, before the note.
			Assert.AreEqual(2, list.Items.Count);
			Assert.AreEqual("a.txt", list.Items[0].Text);
			list.Items[1].Selected = true;
			// Selecting an entry shows its Desc in the details box.
			Assert.AreEqual("Kept", Find<TextBox>(complete, "mRestoreMsgDetails").Text);

			Raise(location, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(location.Links[0]));
			string log = WaitForLog(mStubsLog, "restored.txt");
			StringAssert.Contains("ShellExecute: explore " + destination, log);
			StringAssert.Contains("  restored.txt", log);

			wizard.mButton1.PerformClick();
			Assert.IsInstanceOf(typeof(Selection), CurrentPage(wizard));
			Assert.AreEqual("Cancel", wizard.mButton1.Text);
			Assert.AreEqual("Restore", wizard.mButton2.Text);

			// Null lists are accepted; here mButton2 is Exit and closes the wizard.
			ShowComplete(wizard, destination, false, null, null);
			wizard.mButton2.PerformClick();
			Assert.IsTrue(wizard.IsDisposed);
		}

		[Test]
		public void CompleteKeepsCancelledStatusAndNoLinkForOriginalLocation() {
			ArrayList errors = new ArrayList(new object[] { new RestoreMsg("a.txt", "Could not be restored", "Disk full") });
			using( OneClickRestoreWizard wizard = StartWizard() ) {
				Page complete = ShowComplete(wizard, "", true, errors, null);
				Assert.AreEqual("RESTORE CANCELLED", Find<Label>(complete, "mRestoreStatus").Text);
				StringAssert.StartsWith("You cancelled the restore", Find<Label>(complete, "mRestoreMsgLabel").Text);
				LinkLabel location = Find<LinkLabel>(complete, "mRestoreLocation");
				Assert.AreEqual("The files were restored to their original location.", location.Text);
				// An original-location restore has no folder to open, so the text has an empty
				// link, and clicking it creates no log.
				Assert.AreEqual(0, location.LinkArea.Length);
				Raise(location, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
				Assert.IsFalse(File.Exists(mStubsLog), "no folder is opened");
			}
		}
	}
}
