/*
 * Carries a ViewState value, fixed in the constructor and read-only afterwards, as the argument
 * passed with page events.
 */
using System.Windows.Forms;
using System.Resources;
using System.Management;
using BackupRestore;

namespace OneClickRestore
{
	#region PageEventArgs
	public class PageEventArgs
	{
		public PageEventArgs(ViewState viewState)
		{
			this.viewState = viewState;
		}

		public ViewState ViewState
		{
			get
			{
				return viewState;
			}
		}

		private ViewState viewState;
	}
	#endregion
}
