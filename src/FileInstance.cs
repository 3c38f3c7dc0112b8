/*
 * Holds the metadata of one stored file (name, type, checksum, attributes, UTC times, original and
 * compressed length, store location and encrypted flag) and moves it to and from XML. ToXml writes
 * each field as a child element. The stream and path constructors read those elements back through
 * HandleXmlNode, which subclasses can override together with ToXml to carry extra elements. Clone
 * returns a shallow copy.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;

namespace OneClickRestore {
	[Serializable]
	public class FileInstance : ICloneable {
		#region Protected Members
		protected FileAttributes	mAttributes;
		protected DateTime			mCreationTimeUtc;
		protected DateTime			mLastWriteTimeUtc;
		/// <summary>
		/// Every value constructor sets the compressed length equal to Length, so the two differ
		/// only after the CompressedLength setter or a "complen" element changes it.
		/// </summary>
		protected Int64				mLength = 0;
		protected Int64				mCompressedLength = 0;
		protected string			mChecksum = null;
		protected string			mName = null;
		/// <summary>
		/// Defaults to Uri.UriSchemeFile, that is "file". Only the constructors that take a type,
		/// or a "type" element, replace it.
		/// </summary>
		protected string			mType = Uri.UriSchemeFile;
		protected string			mStoreLocation = null;
		protected bool				mEncrypted = false;
		#endregion

		#region Public Properties
		public FileAttributes Attributes	{
			get { return this.mAttributes; }
			set { this.mAttributes = value; }
		}

		public DateTime CreationTimeUtc {
			get { return this.mCreationTimeUtc; }
			set { this.mCreationTimeUtc = value; }
		}

		public DateTime LastWriteTimeUtc {
			get { return this.mLastWriteTimeUtc; }
			set { this.mLastWriteTimeUtc = value; }
		}

		public Int64 Length {
			get { return this.mLength; }
			set { this.mLength = value; }
		}

		public Int64 CompressedLength {
			get { return this.mCompressedLength; }
			set { this.mCompressedLength = value; }
		}

		public string Checksum {
			get { return this.mChecksum; }
			set { this.mChecksum = value; }
		}

		public string Name {
			get { return this.mName; }
			set { this.mName = value; }
		}

		public string Type {
			get { return this.mType; }
			set { this.mType = value; }
		}

		public string StoreLocation {
			get { return this.mStoreLocation; }
			set { this.mStoreLocation = value; }
		}

		public bool Encrypted {
			get { return this.mEncrypted; }
			set { this.mEncrypted = value; }
		}

		#endregion

		#region Constructors
		public FileInstance() {
		}

		/// <summary>
		/// The four value constructors differ only in whether type and encrypted are passed.
		/// Without a type the "file" default stays, and without encrypted the flag is false. For
		/// example, a length of 4096 also gives a compressed length of 4096.
		/// </summary>
		public FileInstance (string name, string checksum, FileAttributes attributes, DateTime creationTimeUtc, DateTime lastWriteTimeUtc, Int64 length, string storeLocation) {
			this.mName						= name;
			this.mChecksum					= checksum;
			this.mAttributes				= attributes;
			this.mCreationTimeUtc			= creationTimeUtc;
			this.mLastWriteTimeUtc			= lastWriteTimeUtc;
			this.mLength					= length;
			this.mCompressedLength			= this.mLength;
			this.mStoreLocation				= storeLocation;
			this.mEncrypted					= false;
		}
	
		public FileInstance (string name, string type, string checksum, FileAttributes attributes, DateTime creationTimeUtc, DateTime lastWriteTimeUtc, Int64 length, string storeLocation) {
			this.mName						= name;
			this.mType						= type;
			this.mChecksum					= checksum;
			this.mAttributes				= attributes;
			this.mCreationTimeUtc			= creationTimeUtc;
			this.mLastWriteTimeUtc			= lastWriteTimeUtc;
			this.mLength					= length;
			this.mCompressedLength			= this.mLength;
			this.mStoreLocation				= storeLocation;
			this.mEncrypted					= false;
		}

		public FileInstance (string name, string checksum, FileAttributes attributes, DateTime creationTimeUtc, DateTime lastWriteTimeUtc, Int64 length, string storeLocation, bool encrypted) {
			this.mName						= name;
			this.mChecksum					= checksum;
			this.mAttributes				= attributes;
			this.mCreationTimeUtc			= creationTimeUtc;
			this.mLastWriteTimeUtc			= lastWriteTimeUtc;
			this.mLength					= length;
			this.mCompressedLength			= this.mLength;
			this.mStoreLocation				= storeLocation;
			this.mEncrypted					= encrypted;
		}
	
		public FileInstance (string name, string type, string checksum, FileAttributes attributes, DateTime creationTimeUtc, DateTime lastWriteTimeUtc, Int64 length, string storeLocation, bool encrypted) {
			this.mName						= name;
			this.mType						= type;
			this.mChecksum					= checksum;
			this.mAttributes				= attributes;
			this.mCreationTimeUtc			= creationTimeUtc;
			this.mLastWriteTimeUtc			= lastWriteTimeUtc;
			this.mLength					= length;
			this.mCompressedLength			= this.mLength;
			this.mStoreLocation				= storeLocation;
			this.mEncrypted					= encrypted;
		}
	
		/// <summary>
		/// MoveToContent lands on the root element and Read steps inside it, so only its children
		/// reach HandleXmlNode. The reader is never disposed, so the stream stays open and remains
		/// the caller's to close.
		/// </summary>
		public FileInstance (Stream xmlStream) {
			XmlTextReader reader = new XmlTextReader(xmlStream);
			reader.XmlResolver = null;
			reader.MoveToContent();
			// HandleXmlNode reads each element whole and leaves the reader on the node after it, so
			// the loop itself reads on only past other nodes, such as whitespace.
			reader.Read();
			while (!reader.EOF)
				if (reader.NodeType == XmlNodeType.Element) HandleXmlNode(reader); else reader.Read();
		}

		/// <summary>
		/// Parses the same way as the stream constructor, but opens the file at the path itself and
		/// closes it through the using block. Fields with no matching element keep their defaults.
		/// </summary>
		public FileInstance (string dcmFile) {
			using (XmlTextReader reader = new XmlTextReader(dcmFile)) {
				reader.XmlResolver = null;
				reader.MoveToContent();
				reader.Read();
				while (!reader.EOF)
					if (reader.NodeType == XmlNodeType.Element) HandleXmlNode(reader); else reader.Read();
			}
		}
		#endregion

		public override string ToString() {
			StringBuilder builder = new StringBuilder();
			// The placeholders are not in argument order: {8} is mType and {9} is mEncrypted, so
			// type and encrypted print near the front.
			builder.AppendFormat("File: {0}, encrypted = '{9}', type = '{8}', checksum = '{1}', attributes = {2}, create time = {3}, last write time = {4}, length = {5}, compressed length = {6}, store location = {7}", mName, mChecksum, mAttributes, mCreationTimeUtc, mLastWriteTimeUtc, mLength, mCompressedLength, mStoreLocation, mType, mEncrypted);
			return builder.ToString();
		}

		#region Xml
		/// <summary>
		/// Writes only the child elements, so the caller must open and close the enclosing element
		/// that the reading constructors expect as the root. Attributes are written as an integer,
		/// so ReadOnly plus Archive gives 1 + 32 = 33.
		/// </summary>
		public virtual void ToXml(XmlWriter w) {
			w.WriteElementString("name", mName);
			w.WriteElementString("type", mType);
			w.WriteElementString("checksum", mChecksum);
			w.WriteElementString("attributes", ((int)mAttributes).ToString());
			w.WriteElementString("length", mLength.ToString());
			w.WriteElementString("complen", mCompressedLength.ToString());
			// The "u" format appends Z without converting the value, so these fields must already
			// hold UTC.
			w.WriteElementString("created", mCreationTimeUtc.ToString("u"));
			w.WriteElementString("modified", mLastWriteTimeUtc.ToString("u"));
			w.WriteElementString("storelocation", mStoreLocation);
			w.WriteElementString("encrypted", mEncrypted.ToString());
		}

		/// <summary>
		/// Each ReadElementString consumes the whole element and leaves the reader after it.
		/// Unknown elements are skipped whole, children included, so the constructor loop never
		/// sees their inner nodes.
		/// </summary>
		protected virtual void HandleXmlNode(XmlReader r) {
			switch (r.NodeType) {
				case XmlNodeType.Element:
					switch (r.Name) {
						case "name":
							mName = r.ReadElementString("name");
							break;
						case "type":
							mType = r.ReadElementString("type");
							break;
						case "checksum":
							mChecksum = r.ReadElementString("checksum");
							break;
						case "attributes":
							// The text is parsed as Int64 and then cast, so "33" comes back as
							// ReadOnly and Archive.
							mAttributes = (FileAttributes)Convert.ToInt64(r.ReadElementString("attributes"));
							break;
						case "length":
							mLength = Convert.ToInt64(r.ReadElementString("length"));
							break;
						case "complen":
							mCompressedLength = Convert.ToInt64(r.ReadElementString("complen"));
							break;
						case "created":
							// Parsing text that ends in Z gives a local-kind time, and
							// ToUniversalTime turns it back into the UTC value that ToXml wrote.
							mCreationTimeUtc = DateTime.Parse(r.ReadElementString("created")).ToUniversalTime();
							break;
						case "modified":
							mLastWriteTimeUtc = DateTime.Parse(r.ReadElementString("modified")).ToUniversalTime();
							break;
						case "storelocation":
							mStoreLocation = r.ReadElementString("storelocation");
							break;
						case "encrypted":
							// Convert.ToBoolean accepts "True" and "False" in any case, matching
							// bool.ToString in ToXml. Any other text throws a FormatException.
							mEncrypted = Convert.ToBoolean(r.ReadElementString("encrypted"));
							break;
						default:
							r.Skip();
							break;
					}
					break;
			}
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Strings are shared but immutable, and the enum and DateTime fields are values. The copy
		/// can therefore be changed without affecting the original.
		/// </summary>
		public object Clone() {
			return this.MemberwiseClone();
		}

		#endregion
	}


}
