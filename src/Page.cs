using System;
using System.Windows.Forms;

namespace OneClickRestore
{
	public delegate void PageEventHandler(object sender, PageEventArgs e);

	/// <summary>
	/// A page of the wizard: the Frame shows one page at a time and raises PageEnter on it.
	/// </summary>
	public class Page : System.Windows.Forms.UserControl
	{
		private Frame mFrame;
		private ViewState mViewState = new ViewState();
		private bool mIsLastPage = false;

		/// <summary>
		/// Raised each time the frame shows this page.
		/// </summary>
		public event PageEventHandler PageEnter;

		public Frame Frame {
			get { return mFrame; }
			set { mFrame = value; }
		}

		public ViewState ViewState {
			get { return mViewState; }
		}

		/// <summary>
		/// None turns scrolling off; any other value turns it on.
		/// </summary>
		public ScrollBars ScrollBars {
			get { return AutoScroll ? ScrollBars.Both : ScrollBars.None; }
			set { AutoScroll = ( value != ScrollBars.None ); }
		}

		public bool IsLastPage {
			get { return mIsLastPage; }
			protected set { mIsLastPage = value; }
		}

		internal void OnPageEnter(PageEventArgs e) {
			if( PageEnter != null ) {
				PageEnter(this, e);
			}
		}

		/// <summary>
		/// Moves on from this page; a page that cannot move on returns false and stays.
		/// </summary>
		public virtual bool GoNextPage() {
			return false;
		}

		/// <summary>
		/// Returns to the page shown before this one.
		/// </summary>
		public void GoBack() {
			mFrame.GoBack();
		}
	}
}
