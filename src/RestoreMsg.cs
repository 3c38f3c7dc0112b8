using System;

namespace OneClickRestore
{
	/// <summary>
	/// One entry of the Complete page's list: a file, a short message and its details.
	/// </summary>
	public class RestoreMsg
	{
		private string mFileName;
		private string mMsg;
		private string mDesc;

		public RestoreMsg(string fileName, string msg, string desc) {
			mFileName = fileName;
			mMsg = msg;
			mDesc = desc;
		}

		public string FileName {
			get { return mFileName; }
		}

		public string Msg {
			get { return mMsg; }
		}

		public string Desc {
			get { return mDesc; }
		}
	}
}
