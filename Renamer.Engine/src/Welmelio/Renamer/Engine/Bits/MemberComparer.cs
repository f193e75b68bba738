using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace Welmelio.Renamer.Engine.Bits
{
    /// <summary>
    /// Orders items of T by a list of member keys, the first key deciding first and each later key
    /// deciding only between items the earlier keys left equal. A key is a member path read by
    /// reflection, such as "Physical.LastModified", or "*" for a random order. The keys are saved
    /// with their directions inside rule set files.
    /// </summary>
    public class MemberComparer<T> : IComparer<T>
    {
        public enum Direction
        {
            Ascending,
            Descending
        }

        /// <summary>
        /// One sort key: the member path and its direction.
        /// </summary>
        public class SortKey
        {
            private string _strMember;
            private PropertyInfo[] _apiPath;

            public SortKey()
            {
            }

            public SortKey(string strMember, Direction dirOrder)
            {
                _strMember = strMember;
                Direction = dirOrder;
            }

            [XmlAttribute]
            public string Member
            {
                get { return _strMember; }
                set
                {
                    _strMember = value;
                    _apiPath = null;
                }
            }

            [XmlAttribute]
            public Direction Direction { get; set; }

            /// <summary>
            /// The display name given by the last Resolve, or null before one.
            /// </summary>
            [XmlIgnore]
            public string Name { get; internal set; }

            public override string ToString()
            {
                string strName = Name ?? _strMember;
                return Direction == Direction.Descending ? strName + " (descending)" : strName;
            }

            /// <summary>
            /// Reads the member's value from an item, or null when any step of the path is null
            /// or names no public property.
            /// </summary>
            internal object GetValue(T tItem)
            {
                if (_apiPath == null)
                {
                    var lstPath = new List<PropertyInfo>();
                    Type tpStep = typeof(T);
                    foreach (string strStep in _strMember.Split('.'))
                    {
                        PropertyInfo piStep = tpStep == null ? null : tpStep.GetProperty(strStep, BindingFlags.Public | BindingFlags.Instance);
                        lstPath.Add(piStep);
                        tpStep = piStep == null ? null : piStep.PropertyType;
                    }
                    _apiPath = lstPath.ToArray();
                }

                object objValue = tItem;
                foreach (PropertyInfo piStep in _apiPath)
                {
                    if (objValue == null || piStep == null)
                        return null;
                    objValue = piStep.GetValue(objValue, null);
                }
                return objValue;
            }
        }

        private List<SortKey> _lstKeys = new List<SortKey>();
        private int _intSizeLimit = 3;
        private Dictionary<T, int> _dictRandom;
        private Random _rndOrder;

        public event EventHandler ComparerChanged;

        public MemberComparer()
        {
        }

        /// <summary>
        /// Copies the keys and the size limit; handlers of ComparerChanged are not copied.
        /// </summary>
        public MemberComparer(MemberComparer<T> mcSource)
        {
            _intSizeLimit = mcSource._intSizeLimit;
            foreach (SortKey skKey in mcSource._lstKeys)
                _lstKeys.Add(new SortKey(skKey.Member, skKey.Direction) { Name = skKey.Name });
        }

        /// <summary>
        /// The most keys kept; keys past it are dropped from the end.
        /// </summary>
        [XmlAttribute]
        public int SizeLimit
        {
            get { return _intSizeLimit; }
            set
            {
                value = Math.Max(0, value);
                if (!Equals(_intSizeLimit, value))
                {
                    _intSizeLimit = value;
                    TrimToLimit();
                    OnComparerChanged();
                }
            }
        }

        [XmlArrayItem("Key")]
        public SortKey[] Keys
        {
            get { return _lstKeys.ToArray(); }
            set
            {
                _lstKeys = new List<SortKey>();
                if (value != null)
                {
                    foreach (SortKey skKey in value)
                    {
                        if (skKey != null && !string.IsNullOrEmpty(skKey.Member))
                            _lstKeys.Add(skKey);
                    }
                }
                TrimToLimit();
                OnComparerChanged();
            }
        }

        /// <summary>
        /// Adds a key after the existing ones; a key already present moves there with the new
        /// direction. A null or empty key, which means no sort, adds nothing.
        /// </summary>
        public void Add(string strMember, Direction dirOrder)
        {
            if (string.IsNullOrEmpty(strMember))
                return;
            RemoveKey(strMember);
            _lstKeys.Add(new SortKey(strMember, dirOrder));
            TrimToLimit();
            OnComparerChanged();
        }

        /// <summary>
        /// Puts the key first: a key already present moves there keeping its direction, a new one
        /// sorts ascending. The last key falls off when the list passes SizeLimit.
        /// </summary>
        public void PushTop(string strMember)
        {
            if (string.IsNullOrEmpty(strMember))
                return;
            SortKey skTop = _lstKeys.Find(skKey => skKey.Member == strMember) ?? new SortKey(strMember, Direction.Ascending);
            RemoveKey(strMember);
            _lstKeys.Insert(0, skTop);
            TrimToLimit();
            OnComparerChanged();
        }

        /// <summary>
        /// Matches the keys to the members that can be sorted by: keys the list does not hold are
        /// dropped and the rest take the list's display names. Raises no change.
        /// </summary>
        public void Resolve(MemberList<T> mlMembers)
        {
            for (int intWalk = _lstKeys.Count - 1; intWalk >= 0; intWalk--)
            {
                string strName = mlMembers.GetName(_lstKeys[intWalk].Member);
                if (strName == null)
                    _lstKeys.RemoveAt(intWalk);
                else
                    _lstKeys[intWalk].Name = strName;
            }
        }

        public int Compare(T x, T y)
        {
            foreach (SortKey skKey in _lstKeys)
            {
                int intResult;
                if (skKey.Member == MemberList<T>.RandomKey)
                    intResult = GetRandom(x).CompareTo(GetRandom(y));
                else
                    intResult = CompareValues(skKey.GetValue(x), skKey.GetValue(y));

                if (intResult != 0)
                    return skKey.Direction == Direction.Descending ? -intResult : intResult;
            }
            return 0;
        }

        /// <summary>
        /// The keys' display names in order, e.g. "Name, Date Modified (descending)".
        /// </summary>
        public override string ToString()
        {
            if (_lstKeys.Count == 0)
                return "nothing";

            var sbText = new StringBuilder();
            foreach (SortKey skKey in _lstKeys)
            {
                if (sbText.Length > 0)
                    sbText.Append(", ");
                sbText.Append(skKey);
            }
            return sbText.ToString();
        }

        protected virtual void OnComparerChanged()
        {
            if (ComparerChanged != null)
                ComparerChanged(this, EventArgs.Empty);
        }

        private void RemoveKey(string strMember)
        {
            _lstKeys.RemoveAll(skKey => skKey.Member == strMember);
        }

        private void TrimToLimit()
        {
            if (_lstKeys.Count > _intSizeLimit)
                _lstKeys.RemoveRange(_intSizeLimit, _lstKeys.Count - _intSizeLimit);
        }

        /// <summary>
        /// Text is compared ignoring case; missing values sort first.
        /// </summary>
        private static int CompareValues(object objX, object objY)
        {
            var strX = objX as string;
            var strY = objY as string;
            if (strX != null && strY != null)
                return string.Compare(strX, strY, StringComparison.CurrentCultureIgnoreCase);
            return Comparer.Default.Compare(objX, objY);
        }

        /// <summary>
        /// Each item draws one random number the first time it is compared and keeps it, so the
        /// random order stays the same through a whole sort.
        /// </summary>
        private int GetRandom(T tItem)
        {
            if (_dictRandom == null)
            {
                _dictRandom = new Dictionary<T, int>();
                _rndOrder = new Random();
            }
            int intValue;
            if (tItem == null)
                return int.MinValue;
            if (!_dictRandom.TryGetValue(tItem, out intValue))
            {
                intValue = _rndOrder.Next();
                _dictRandom.Add(tItem, intValue);
            }
            return intValue;
        }
    }
}
