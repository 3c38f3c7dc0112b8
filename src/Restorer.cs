using System;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Resources;
using OneClickRestore;

namespace BackupRestore
{
	/// <summary>
	/// Restores the files that the .dcm descriptors below a backup folder describe: to their
	/// original places, or into a destination folder. It asks before it overwrites a file, and
	/// keeps an entry for each file that it did not restore.
	/// </summary>
	public class Restorer
	{
		private string mSourceFolder;
		private string mDestinationFolder;
		private bool mOverwriteAll = false;
		private bool mUserCancelled = false;
		private ArrayList mErrors = new ArrayList();
		private ArrayList mMessages = new ArrayList();
		private ResourceManager resourcesFormStrings =
			new ResourceManager("OneClickRestore.FormStrings", Assembly.GetExecutingAssembly());

		/// <summary>
		/// An empty destinationFolder restores each file to its original full path.
		/// </summary>
		public Restorer(string sourceFolder, string destinationFolder) {
			mSourceFolder = sourceFolder.TrimEnd(Path.DirectorySeparatorChar);
			mDestinationFolder = destinationFolder;
		}

		public bool UserCancelled {
			get { return mUserCancelled; }
		}

		public ArrayList Errors {
			get { return mErrors; }
		}

		public ArrayList Messages {
			get { return mMessages; }
		}

		/// <summary>
		/// A file that fails becomes an error entry and the restore goes on; No to all, or closing
		/// the overwrite question, stops the restore there.
		/// </summary>
		public void Run() {
			string[] descriptors = Directory.GetFiles(mSourceFolder, "*.dcm", SearchOption.AllDirectories);
			Array.Sort(descriptors);
			foreach( string dcmFile in descriptors ) {
				string target = dcmFile;
				try {
					FileInstance file = new FileInstance(dcmFile);
					target = Target(dcmFile, file);
					if( File.Exists(target) && !mOverwriteAll ) {
						string answer;
						using( OverwriteFileDlg overwriteDialog = new OverwriteFileDlg(target) ) {
							overwriteDialog.ShowDialog();
							answer = overwriteDialog.Result;
						}
						if( answer.Length == 0 ) {
							mUserCancelled = true;
							return;
						}
						if( answer == "No" ) {
							mMessages.Add(new RestoreMsg(target, resourcesFormStrings.GetString("FileSkipped.Text"), resourcesFormStrings.GetString("FileSkippedDetails.Text")));
							continue;
						}
						mOverwriteAll = ( answer == "YesToAll" );
					}
					Copy(Path.Combine(Path.GetDirectoryName(dcmFile), file.StoreLocation), target, file);
				} catch(Exception e) {
					mErrors.Add(new RestoreMsg(target, resourcesFormStrings.GetString("FileNotRestored.Text"), e.Message));
				}
			}
		}

		private string Target(string dcmFile, FileInstance file) {
			if( mDestinationFolder.Length == 0 ) {
				return file.Name;
			}
			string storedCopy = dcmFile.Substring(mSourceFolder.Length + 1, dcmFile.Length - mSourceFolder.Length - 1 - ".dcm".Length);
			return Path.Combine(mDestinationFolder, storedCopy);
		}

		private static void Copy(string storedCopy, string target, FileInstance file) {
			Directory.CreateDirectory(Path.GetDirectoryName(target));
			File.Copy(storedCopy, target, true);
			File.SetCreationTimeUtc(target, file.CreationTimeUtc);
			File.SetLastWriteTimeUtc(target, file.LastWriteTimeUtc);
			File.SetAttributes(target, file.Attributes);
		}
	}
}
