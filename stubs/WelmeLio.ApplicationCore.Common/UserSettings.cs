// Stand-in for the maker's WelmeLio.ApplicationCore.Common library: the user's settings tree, one node
// per backslash-separated path such as "Dialog\EditLookupList".
using System;
using System.Collections.Generic;

namespace WelmeLio.ApplicationCore.Common
{
	public class UserSettings
	{
		private readonly Dictionary<string, UserSettings> _children = new Dictionary<string, UserSettings>(StringComparer.OrdinalIgnoreCase);

		public UserSettings(string path)
		{
			Path = path;
		}

		public string Path { get; }

		/// <summary>
		/// The node at path below this one, created where missing.
		/// </summary>
		public UserSettings AddPath(string path)
		{
			UserSettings oNode = this;
			foreach (string strPart in path.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				UserSettings oChild;
				if (!oNode._children.TryGetValue(strPart, out oChild))
				{
					oChild = new UserSettings((oNode.Path.Length == 0) ? strPart : oNode.Path + "\\" + strPart);
					oNode._children.Add(strPart, oChild);
				}
				oNode = oChild;
			}
			return oNode;
		}
	}
}
