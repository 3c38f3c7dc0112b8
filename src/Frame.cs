using System;
using System.Collections;
using System.Windows.Forms;

namespace OneClickRestore
{
	/// <summary>
	/// The panel of the wizard that shows its pages, one at a time. Its Tag is the wizard's
	/// Hashtable, through which the pages hand on their results.
	/// </summary>
	public class Frame : System.Windows.Forms.Panel
	{
		private TypeInstanceCache mPages = new TypeInstanceCache();
		private Stack mShownBefore = new Stack();
		private Page mHomePage;
		private Page mCurrentPage;

		public Page HomePage {
			get { return mHomePage; }
			set { mHomePage = value; }
		}

		public Page CurrentPage {
			get { return mCurrentPage; }
		}

		public void GoHome() {
			ShowPage(mHomePage, true);
		}

		/// <summary>
		/// Shows the one instance of the given page type.
		/// </summary>
		public void GoToPage(Type pageType) {
			ShowPage((Page)mPages.GetInstanceOfType(pageType), true);
		}

		/// <summary>
		/// Shows again the page shown before the current one.
		/// </summary>
		public void GoBack() {
			if( mShownBefore.Count > 0 ) {
				ShowPage((Page)mShownBefore.Pop(), false);
			}
		}

		private void ShowPage(Page page, bool remember) {
			if( mCurrentPage != null ) {
				if( remember ) {
					mShownBefore.Push(mCurrentPage);
				}
				Controls.Remove(mCurrentPage);
			}
			page.Dock = DockStyle.Fill;
			page.Frame = this;
			Controls.Add(page);
			mCurrentPage = page;
			page.OnPageEnter(new PageEventArgs(page.ViewState));
		}
	}
}
