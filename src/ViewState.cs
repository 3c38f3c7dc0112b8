/*
 * Stores objects under string names; reading a name never written returns null, and writing a name
 * again replaces its value.
 */
using System.Xml.XPath;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Management;
using Microsoft.Win32;

namespace OneClickRestore
{
	public class ViewState
	{
		private Hashtable state = new Hashtable();
		public object ReadProperty(string propertyName) {
			return state[propertyName];
		}
		public void WriteProperty(string propertyName, object propertyValue) {
			state[propertyName] = propertyValue;
		}
 }
}
