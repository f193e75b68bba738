using System.Collections;
using System.Collections.Generic;

namespace Welmelio.Renamer.Engine.Bits
{
    /// <summary>
    /// The members of T that items can be sorted by, in the order they are offered, each as a key
    /// and a display name. A key is a member path read from T, such as "Physical.LastModified";
    /// the key null stands for no sort and "*" for a random order.
    /// </summary>
    public class MemberList<T> : IEnumerable<KeyValuePair<string, string>>
    {
        public const string RandomKey = "*";

        private readonly List<KeyValuePair<string, string>> _lstMembers = new List<KeyValuePair<string, string>>();

        public int Count
        {
            get { return _lstMembers.Count; }
        }

        /// <summary>
        /// Adds a member, or renames it when the key is already listed.
        /// </summary>
        public void Add(string strKey, string strName)
        {
            int intIndex = IndexOf(strKey);
            if (intIndex < 0)
                _lstMembers.Add(new KeyValuePair<string, string>(strKey, strName));
            else
                _lstMembers[intIndex] = new KeyValuePair<string, string>(strKey, strName);
        }

        public bool Contains(string strKey)
        {
            return IndexOf(strKey) >= 0;
        }

        /// <summary>
        /// The display name of a key, or null when the key is not listed.
        /// </summary>
        public string GetName(string strKey)
        {
            int intIndex = IndexOf(strKey);
            return intIndex < 0 ? null : _lstMembers[intIndex].Value;
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return _lstMembers.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _lstMembers.GetEnumerator();
        }

        private int IndexOf(string strKey)
        {
            for (int intWalk = 0; intWalk < _lstMembers.Count; intWalk++)
            {
                if (string.Equals(_lstMembers[intWalk].Key, strKey))
                    return intWalk;
            }
            return -1;
        }
    }
}
