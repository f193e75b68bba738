/*
 * Holds an ordered rule collection that is written to and read from indented UTF-8 XML, along with
 * two lazily built caches guarded by one lock. One cache is the processor executor; the other is
 * the set of tag descriptors that tag-adding rules refer to. The add, removing, change and
 * clearing notifications each bump a change counter, drop the cached processor and raise a public
 * event, and saving under the current name resets the counter. The tag set needs an owning session
 * to resolve descriptors, and TagsUsedChanged fires only when a rebuild produces a different set.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

using System.IO;
using System.Xml;
using System.Text;

using WelmeLio.Core.IO.FileTags;
using WelmeLio.Renamer.Engine.RuleProcessors;
using WelmeLio.Renamer.Engine.Rules;

namespace WelmeLio.Renamer.Engine
{
	[XmlRoot("Rule_Set")]
	public class RuleSet
	{
		public RuleSet()
		{
			// The collection is given this rule set so it can call back into the On notification
			// methods.
			_rcRules = new RuleCollection(this);
		}

		#region Members

		/// <summary>
		/// Guards both _pcProcess and _tdcTagsUsed, so the lazy builds and resets never interleave
		/// across threads.
		/// </summary>
		private object _objLock = new object();

		private string _strFileName = string.Empty;

		private Session _fsOwner;
		private RuleCollection _rcRules;
		/// <summary>
		/// Counts edits since the last load or save; only whether it exceeds zero is used by
		/// HasChanged.
		/// </summary>
		private int _intChangeCount;
		private ProcessorExecutor _pcProcess;
		private TagDescriptorCollection _tdcTagsUsed;
		#endregion

		#region Properties

		[XmlIgnore]
		public Session Session
		{
			get { return _fsOwner; }
			internal set { _fsOwner = value; }
		}

		public string Name
		{
			get
			{
				// An unsaved set reports a fixed placeholder; otherwise, for example,
				// rules/music.ruleset gives music.
				if (string.IsNullOrEmpty(_strFileName)) { return "New Rule Set"; }
				return Path.GetFileNameWithoutExtension(_strFileName);
			}
		}

		public string FileName
		{
			get { return _strFileName; }
		}

		public RuleCollection Rules
		{
			get { return _rcRules; }
		}

		[XmlIgnore]
		internal TagDescriptorCollection TagsUsed
		{
			get
			{
				// If there is no session, CompileTagsUsed returns null, so the build is retried on
				// every access until a session is set.
				lock (_objLock)
				{
					if (_tdcTagsUsed == null)
					{
						_tdcTagsUsed = CompileTagsUsed();
					}
					return _tdcTagsUsed;
				}
			}
		}

		[XmlIgnore]
		public int ChangeCount
		{
			get { return _intChangeCount; }
		}
		#endregion

		#region Public Methods

		public bool HasChanged()
		{
			return _intChangeCount > 0;
		}

		public bool CanAutoSave()
		{
			// A set with no file name, such as one loaded from XML text, can never auto-save
			// because the empty path does not exist.
			return File.Exists(_strFileName);
		}

		public void Save()
		{
			// Writes to the current name as-is, without the extension normalisation the other
			// overloads apply.
			ToFile(_strFileName, this);
			_intChangeCount = 0;
		}

		public void Save(string strFileName)
		{
			// The extension is normalised first, and the set then adopts the new name as its own.
			strFileName = CheckFileName(strFileName);
			ToFile(strFileName, this);
			_strFileName = strFileName;
			_intChangeCount = 0;
		}

		/// <summary>
		/// Writes a copy only: the change count and file name are left as they were, so the set
		/// still reports unsaved edits.
		/// </summary>
		public void SaveAs(string strFileName)
		{
			strFileName = CheckFileName(strFileName);
			ToFile(strFileName, this);
			// Don't update filename reference.
		}

		public event ChangeEventHandler RuleAdded
		{
			add { _evntRuleAdded += value; }
			remove { _evntRuleAdded -= value; }
		}

		protected internal void OnRuleAdded(int intPosition)
		{
			_intChangeCount++;

			// Rule has been updated - current files no longer valid.
			ResetProcessor();

			if (_evntRuleAdded != null)
			{
				_evntRuleAdded(this, intPosition);
			}
		}

		public event ChangeEventHandler RuleRemoving
		{
			add { _evntRuleRemoving += value; }
			remove { _evntRuleRemoving -= value; }
		}

		protected internal void OnRuleRemoving(int intPosition)
		{
			_intChangeCount++;

			// Rule has been updated - current files no longer valid.
			ResetProcessor();

			if (_evntRuleRemoving != null)
			{
				_evntRuleRemoving(this, intPosition);
			}
		}

		public event ChangeEventHandler RuleRemoved
		{
			add { _evntRuleRemoved += value; }
			remove { _evntRuleRemoved -= value; }
		}

		/// <summary>
		/// Counting and the processor reset already happened in OnRuleRemoving, so the completion
		/// event only notifies listeners.
		/// </summary>
		protected internal void OnRuleRemoved(int intPosition)
		{
			if (_evntRuleRemoved != null)
			{
				_evntRuleRemoved(this, intPosition);
			}
		}

		public event ChangeEventHandler RuleChanged
		{
			add { _evntRuleChanged += value; }
			remove { _evntRuleChanged -= value; }
		}

		protected internal void OnRuleChanged(int intPosition)
		{
			_intChangeCount++;

			// Rule has been updated - current files no longer valid.
			ResetProcessor();

			if (_evntRuleChanged != null)
			{
				_evntRuleChanged(this, intPosition);
			}
		}

		public event EventHandler RulesClearing
		{
			add { _evntRulesClearing += value; }
			remove { _evntRulesClearing -= value; }
		}

		protected internal void OnRulesClearing()
		{
			_intChangeCount++;

			// Rule has been updated - current files no longer valid.
			ResetProcessor();

			if (_evntRulesClearing != null)
			{
				_evntRulesClearing(this, EventArgs.Empty);
			}
		}

		public event EventHandler RulesCleared
		{
			add { _evntRulesCleared += value; }
			remove { _evntRulesCleared -= value; }
		}

		protected internal void OnRulesCleared()
		{
			if (_evntRulesCleared != null)
			{
				_evntRulesCleared(this, EventArgs.Empty);
			}
		}

		public event EventHandler TagsUsedChanged
		{
			add { _evntTagsUsedChanged += value; }
			remove { _evntTagsUsedChanged -= value; }
		}

		internal void OnTagsUsedChanged()
		{
			bool blnChanged;
			// The rebuild runs under the lock, but the event is raised after the lock is released,
			// so handlers can read TagsUsed without blocking.
			lock (_objLock)
			{
				blnChanged = UpdateUsedTags();
			}

			if (blnChanged && _evntTagsUsedChanged != null)
			{
				_evntTagsUsedChanged(this, EventArgs.Empty);
			}
		}
		#endregion

		#region Static Methods - Save / Load

		public static RuleSet FromFile(string strFileName)
		{
			RuleSet rcLoad = null;
			using (var trReader = new StreamReader(strFileName, Encoding.UTF8, true))
			{
                using (var xtrReader = new XmlTextReader(trReader))
                {
                    // Prohibiting DTDs and clearing the resolver stop the reader from processing
                    // document type definitions or fetching external resources while parsing.
                    xtrReader.DtdProcessing = DtdProcessing.Prohibit;
                    xtrReader.XmlResolver = null;

                    var xsLoad = new XmlSerializer(typeof(RuleSet));
                    // All four handlers are empty, so XML content that matches no member is passed
                    // over rather than rejected.
                    xsLoad.UnknownAttribute += new XmlAttributeEventHandler(xsLoad_UnknownAttribute);
                    xsLoad.UnknownElement += new XmlElementEventHandler(xsLoad_UnknownElement);
                    xsLoad.UnknownNode += new XmlNodeEventHandler(xsLoad_UnknownNode);
                    xsLoad.UnreferencedObject += new UnreferencedObjectEventHandler(xsLoad_UnreferencedObject);

                    rcLoad = (RuleSet)xsLoad.Deserialize(xtrReader);
                    rcLoad._strFileName = strFileName;
                    // Zeroing afterwards means a freshly loaded set reports no changes, whatever
                    // happened while its rules were being filled in.
                    rcLoad._intChangeCount = 0;
                }
            }

			return rcLoad;
		}

		public static RuleSet FromXML(string strXML)
		{
			RuleSet rcLoad = null;
            using (var trReader = new StringReader(strXML))
            {
                using (var xtrReader = new XmlTextReader(trReader))
                {
                    xtrReader.DtdProcessing = DtdProcessing.Prohibit;
                    xtrReader.XmlResolver = null;

                    var xsLoad = new XmlSerializer(typeof(RuleSet));
                    xsLoad.UnknownAttribute += new XmlAttributeEventHandler(xsLoad_UnknownAttribute);
                    xsLoad.UnknownElement += new XmlElementEventHandler(xsLoad_UnknownElement);
                    xsLoad.UnknownNode += new XmlNodeEventHandler(xsLoad_UnknownNode);
                    xsLoad.UnreferencedObject += new UnreferencedObjectEventHandler(xsLoad_UnreferencedObject);

                    rcLoad = (RuleSet)xsLoad.Deserialize(xtrReader);
                    // A set parsed from text has no file name, so Name reads as the placeholder
                    // and CanAutoSave is false.
                    rcLoad._strFileName = string.Empty;
                    rcLoad._intChangeCount = 0;
                }
            }

			return rcLoad;
		}

		public static void ToFile(string strFileName, RuleSet rcSave)
		{
            // The false argument overwrites any existing file instead of appending to it.
            using (var twWriter = new StreamWriter(strFileName, false, Encoding.UTF8))
            {
                using (var xtwWriter = new XmlTextWriter(twWriter))
                {
                    var xsSave = new XmlSerializer(typeof(RuleSet));

                    xtwWriter.Formatting = Formatting.Indented;
                    xsSave.Serialize(xtwWriter, rcSave);
                }
            }
		}

		/// <summary>
		/// Replaces any extension with .ruleset while keeping the directory; for example,
		/// rules/music.txt becomes rules/music.ruleset, and a bare music becomes music.ruleset.
		/// </summary>
		public static string CheckFileName(string strFileName)
		{
			string strPath = Path.GetDirectoryName(strFileName);

			return Path.Combine(strPath, Path.GetFileNameWithoutExtension(strFileName) + ".ruleset");
		}
		#endregion

		#region Rule Processing
		internal string ApplyRulesToFile(ProcessorContext fiFile)
		{
			return GetProcessor(fiFile.FileList).Execute(fiFile);
		}

		internal ProcessorExecutor GetProcessor(RenameFileCollection rfcFileList)
		{
			lock (_objLock)
			{
				// The executor is built from the first file list passed in and reused for later
				// calls, whatever list they pass, until ResetProcessor clears it.
				if (_pcProcess == null)
				{
					_pcProcess = new ProcessorExecutor(rfcFileList, _rcRules);
				}
				return _pcProcess;
			}
		}

		internal void ResetProcessor()
		{
			lock (_objLock)
			{
				_pcProcess = null;
			}
		}

		internal void FileListHasChanged()
		{
			// The processor is discarded only when the rule collection reports that the file-list
			// change affects it.
			if (_rcRules.FileListHasChanged())
			{
				ResetProcessor();
			}
		}
		#endregion

		#region In house event handlers.
		private event ChangeEventHandler _evntRuleAdded;
		private event ChangeEventHandler _evntRuleRemoving;
		private event ChangeEventHandler _evntRuleRemoved;
		private event ChangeEventHandler _evntRuleChanged;
		private event EventHandler _evntRulesClearing;
		private event EventHandler _evntRulesCleared;
		private event EventHandler _evntTagsUsedChanged;
		#endregion

		#region Private Methods

		private bool UpdateUsedTags()
		{
			// Ensure that the tags that are used are updated.
			TagDescriptorCollection tdcNewTags = CompileTagsUsed();
			// Static Equals treats two nulls as equal and otherwise defers to the collection's own
			// Equals, which decides whether listeners are notified.
			if (!Equals(tdcNewTags, _tdcTagsUsed))
			{
				_tdcTagsUsed = tdcNewTags;
				return true;
			}
			return false;
		}

		private TagDescriptorCollection CompileTagsUsed()
		{
			if (_fsOwner == null) { return null; }

			var tdcTagsUsed = new TagDescriptorCollection();
			for (int i = 0; i < _rcRules.Count; i++)
			{
				// Only Rule_FileTagAdd rules with a tag set contribute, and each tag is resolved
				// through the owning session's available tags.
				var rule = _rcRules[i] as Rule_FileTagAdd;
				if (rule != null && rule.Tag != null)
				{
					tdcTagsUsed.Add(_fsOwner.TagsAvailable[rule.Tag]);
				}
			}

			return tdcTagsUsed;
		}

		private static void xsLoad_UnreferencedObject(object sender, UnreferencedObjectEventArgs e)
		{
		}

		private static void xsLoad_UnknownNode(object sender, XmlNodeEventArgs e)
		{
		}

		private static void xsLoad_UnknownElement(object sender, XmlElementEventArgs e)
		{
		}

		private static void xsLoad_UnknownAttribute(object sender, XmlAttributeEventArgs e)
		{
		}
		#endregion

		/// <summary>
		/// The int argument carries the position of the affected rule in the collection.
		/// </summary>
		public delegate void ChangeEventHandler(object sender, int e);
	}
}
