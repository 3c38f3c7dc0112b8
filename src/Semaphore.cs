using System;
using System.IO;

namespace OneClickRestore
{
	/// <summary>
	/// A counting semaphore that holds across processes: a lock file named after it in the temp
	/// folder has one byte a slot, and whoever holds the lock on a byte holds that slot.
	/// </summary>
	public class Semaphore
	{
		private FileStream mLockFile;
		private int mCount;
		private long mSlot = -1;

		/// <summary>
		/// Never throws: a lock file that cannot be opened makes take throw instead.
		/// </summary>
		public Semaphore(string name, int count) {
			mCount = count;
			try {
				mLockFile = new FileStream(Path.Combine(Path.GetTempPath(), name + ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
			} catch(Exception e) {
				DBG.ERROR(e.ToString());
			}
		}

		/// <summary>
		/// Takes a free slot, waiting up to timeoutMs for one; throws when none comes free in time.
		/// </summary>
		public void take(int timeoutMs) {
			if( mLockFile == null ) {
				throw new IOException("The semaphore's lock file is not open.");
			}
			DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
			while( true ) {
				for( long slot = 0; slot < mCount; slot++ ) {
					try {
						mLockFile.Lock(slot, 1);
						mSlot = slot;
						return;
					} catch(IOException) {
					}
				}
				if( DateTime.Now >= end ) {
					throw new TimeoutException("No slot of the semaphore came free in time.");
				}
				System.Threading.Thread.Sleep(50);
			}
		}

		/// <summary>
		/// Releases the slot taken, if any, and closes the lock file.
		/// </summary>
		public void close() {
			if( mLockFile == null ) {
				return;
			}
			if( mSlot >= 0 ) {
				mLockFile.Unlock(mSlot, 1);
				mSlot = -1;
			}
			mLockFile.Close();
			mLockFile = null;
		}
	}
}
