/*
 * Keeps the ordered rules of a RuleSet. Each change sets or clears the rule's owner and tells the
 * RuleSet the position involved. Any change to a Rule_FileTagAdd also raises OnTagsUsedChanged.
 * FileListHasChanged passes a change in the file list on to each rule that depends on it.
 */
using WelmeLio.Renamer.Engine.Rules;
using System.Collections;
using System.Collections.Generic;

namespace WelmeLio.Renamer.Engine
{
    public class RuleCollection : IEnumerable<Rule_Base>
    {
        private readonly RuleSet _rsOwner;

        private readonly List<Rule_Base> _lstrbRules = new List<Rule_Base>();

        internal RuleCollection(RuleSet rsOwner)
        {
            _rsOwner = rsOwner;
        }

        public RuleSet RuleSet
        {
            get
            {
                return _rsOwner;
            }
        }

        public int Count
        {
            get
            {
                return _lstrbRules.Count;
            }
        }

        /// <summary>
        /// The owner is set and the rule is appended before OnRuleAdded, so handlers find it at
        /// index Count - 1.
        /// </summary>
        public void Add(Rule_Base rbNew)
        {
            rbNew.SetOwner(this);
            _lstrbRules.Add(rbNew);
            _rsOwner.OnRuleAdded(_lstrbRules.Count - 1);
            if (rbNew is Rule_FileTagAdd)
            {
                _rsOwner.OnTagsUsedChanged();
            }
        }

        /// <summary>
        /// An out-of-range position throws from List.Insert after the owner has been set, and no
        /// notification is sent.
        /// </summary>
        public void Insert(int intPosition, Rule_Base rbNew)
        {
            rbNew.SetOwner(this);
            _lstrbRules.Insert(intPosition, rbNew);
            _rsOwner.OnRuleAdded(intPosition);
            if (rbNew is Rule_FileTagAdd)
            {
                _rsOwner.OnTagsUsedChanged();
            }
        }

        /// <summary>
        /// The indexer throws for a bad position before any notification. OnRuleRemoving runs while
        /// the rule is still at its position, and OnRuleRemoved runs after it has gone.
        /// </summary>
        public void RemoveAt(int intPosition)
        {
            Rule_Base rbRule = _lstrbRules[intPosition];
            _rsOwner.OnRuleRemoving(intPosition);
            rbRule.SetOwner(null);
            _lstrbRules.RemoveAt(intPosition);
            _rsOwner.OnRuleRemoved(intPosition);
            if (rbRule is Rule_FileTagAdd)
            {
                _rsOwner.OnTagsUsedChanged();
            }
        }

        /// <summary>
        /// Raises OnTagsUsedChanged once after clearing, however many tag rules were removed.
        /// </summary>
        public void Clear()
        {
            int intWalk;
            int intTags = 0;
            _rsOwner.OnRulesClearing();
            for (intWalk = 0; intWalk < _lstrbRules.Count; intWalk++)
            {
                Rule_Base rbCurrent = _lstrbRules[intWalk];
                rbCurrent.SetOwner(null);
                if (rbCurrent is Rule_FileTagAdd)
                {
                    intTags++;
                }
            }
            _lstrbRules.Clear();
            _rsOwner.OnRulesCleared();
            if (intTags > 0)
            {
                _rsOwner.OnTagsUsedChanged();
            }
        }

        public Rule_Base this[int intIndex]
        {
            get
            {
                return _lstrbRules[intIndex];
            }
        }

        /// <summary>
        /// Enumerates the live list, so adding or removing rules during enumeration makes the list
        /// enumerator throw.
        /// </summary>
        public IEnumerator<Rule_Base> GetEnumerator()
        {
            return _lstrbRules.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _lstrbRules.GetEnumerator();
        }

        /// <summary>
        /// A rule that is not in the list is reported with index -1.
        /// </summary>
        internal void RuleHasChanged(Rule_Base rbRule)
        {
            _rsOwner.OnRuleChanged(_lstrbRules.IndexOf(rbRule));
            if (rbRule is Rule_FileTagAdd)
            {
                _rsOwner.OnTagsUsedChanged();
            }
        }

        /// <summary>
        /// Returns true if at least one rule depends on the file list and was notified.
        /// </summary>
        internal bool FileListHasChanged()
        {
            int intWalk;
            int intCount = 0;
            Rule_Base rbRule;
            for (intWalk = 0; intWalk < _lstrbRules.Count; intWalk++)
            {
                rbRule = _lstrbRules[intWalk];
                if (rbRule.FileListDependent)
                {
                    rbRule.FileListHasChanged();
                    intCount++;
                }
            }
            return (intCount > 0);
        }
    }
}
