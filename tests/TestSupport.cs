using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace OneClickRestore.Tests
{
	public delegate void DialogStep(Form dialog);

	/// <summary>
	/// Answers the modal dialogs that the code under test opens: each one, newest first, gets the
	/// next step, posted to its own message loop; a null step, or none left, closes the dialog.
	/// </summary>
	public class DialogDriver : IDisposable
	{
		private Queue mSteps;
		private ArrayList mHandled = new ArrayList();
		private System.Windows.Forms.Timer mTimer = new System.Windows.Forms.Timer();
		public ArrayList Seen = new ArrayList();

		public DialogDriver(params DialogStep[] steps) {
			mSteps = new Queue(steps);
			mTimer.Interval = 100;
			mTimer.Tick += new EventHandler(Tick);
			mTimer.Start();
		}

		private void Tick(object sender, EventArgs e) {
			Form dialog = null;
			foreach( Form form in new ArrayList(Application.OpenForms) ) {
				if( form.Modal && form.Visible && !mHandled.Contains(form) ) {
					dialog = form;
				}
			}
			if( dialog == null ) {
				return;
			}
			mHandled.Add(dialog);
			Seen.Add(dialog.GetType().Name);
			DialogStep step = mSteps.Count > 0 ? (DialogStep)mSteps.Dequeue() : null;
			dialog.BeginInvoke(step != null ? step : new DialogStep(Close), dialog);
		}

		private static void Close(Form dialog) {
			dialog.Close();
		}

		public void Dispose() {
			mTimer.Dispose();
		}
	}

	public class TestSupport
	{
		protected ArrayList mTempDirs = new ArrayList();

		[TearDown]
		public void RemoveTempDirs() {
			foreach( string dir in mTempDirs ) {
				foreach( string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories) ) {
					File.SetAttributes(file, FileAttributes.Normal);
				}
				Directory.Delete(dir, true);
			}
			mTempDirs.Clear();
		}

		protected string TempDir() {
			string dir = Path.Combine(Path.GetTempPath(), "ocr-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			mTempDirs.Add(dir);
			return dir;
		}

		/// <summary>
		/// The wizard as Main starts it, shown, on its home page.
		/// </summary>
		protected static OneClickRestoreWizard StartWizard() {
			OneClickRestoreWizard wizard = new OneClickRestoreWizard();
			wizard.Show();
			return wizard;
		}

		protected static Page CurrentPage(OneClickRestoreWizard wizard) {
			return wizard.HomePage.Frame.CurrentPage;
		}

		protected static T Find<T>(Control root, string name) where T : Control {
			return (T)root.Controls.Find(name, true)[0];
		}

		protected static void Click(Control root, string buttonName) {
			Find<Button>(root, buttonName).PerformClick();
		}

		/// <summary>
		/// Raises a control's event as a user's action would, through its protected On method.
		/// </summary>
		protected static void Raise(Control control, string onMethod, EventArgs e) {
			control.GetType().GetMethod(onMethod, BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}

		/// <summary>
		/// Runs the action once the message loop has dispatched its next message and checked its
		/// form, as a user's next click comes. Mono runs a BeginInvoke or a timer's tick inside the
		/// loop's wait for a message, before that check, so neither alone comes as late.
		/// </summary>
		protected static void AfterNextMessage(Control target, MethodInvoker action) {
			Application.AddMessageFilter(new NextMessage(target, action));
		}

		private class NextMessage : IMessageFilter
		{
			private Control mTarget;
			private MethodInvoker mAction;

			public NextMessage(Control target, MethodInvoker action) {
				mTarget = target;
				mAction = action;
			}

			public bool PreFilterMessage(ref Message message) {
				Application.RemoveMessageFilter(this);
				mTarget.BeginInvoke(mAction);
				return false;
			}
		}

		/// <summary>
		/// What a stand-in in stubs/ has written to its log once it holds the expected text.
		/// </summary>
		protected static string WaitForLog(string log, string expected) {
			string text = "";
			for( int i = 0; i < 150 && text.IndexOf(expected) < 0; i++ ) {
				Application.DoEvents();
				Thread.Sleep(100);
				text = File.Exists(log) ? File.ReadAllText(log) : "";
			}
			return text;
		}
	}
}
