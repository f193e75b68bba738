/*
 * Coordinates one rename session. It holds the physical files, the filtered rename files, a
 * conflict tracker, the file filter, the available tags and the current rule set, and it raises an
 * event at each stage. Work runs either on a BackgroundProcessor through the Start and Release
 * methods, which exist only when threading was enabled, or synchronously through the Direct
 * methods. The background jobs report back through the _BGT methods, which update the collections
 * and raise the events. The stages chain together: a completed refresh starts a rule pass, a
 * completed rule pass starts tag loading, and a completed tag load starts another rule pass.
 * HoldState objects let callers suspend refreshes, rule passes and RenameFilesChanged until they
 * release them.
 */
using System;
using System.Collections.Generic;

using WelmeLio.Core.Events;
using WelmeLio.Core.Architecture.Threading.Background;
using WelmeLio.Core.IO.FileTags;

using Welmelio.Renamer.Engine.Events;
using Welmelio.Renamer.Engine.Bits;
using Welmelio.Renamer.Engine.Constants;
using WelmeLio.Renamer.Engine.Job;
using Welmelio.Renamer.Engine.Processor;
using WelmeLio.Renamer.Engine.RuleProcessors;

namespace WelmeLio.Renamer.Engine {
	public class Session {
		private readonly PhysicalFileCollection _physicalFiles;
		private readonly RenameFileCollection _renameFiles;
		/// <summary>
		/// Receives the local path of every loaded file, including files the filter rejects.
		/// </summary>
		private readonly RenameFileConflict _conflictFiles;
		private readonly FileFilter _ffFilter = new FileFilter();
		private readonly TagDescriptorCollection _tdcTagsAvailable = new TagDescriptorCollection();
		private bool _resolveConflicts;
		private RuleSet _rcRules;
		private readonly BackgroundProcessor _dispProcessor;
		/// <summary>
		/// Set when the rule set uses tags and cleared only after a tag load completes.
		/// LoadTagsStart does nothing while it is false.
		/// </summary>
		private bool _bTagLoadPending;
		private readonly bool _bLongFileNames;
		/// <summary>
		/// One args instance is reused for every RefreshFile raise, and SetState overwrites it each
		/// time. Handlers should copy what they need instead of keeping the instance.
		/// </summary>
		private readonly FileUpdateEventArgs _rfeaRefreshFileArgs = new FileUpdateEventArgs();
		private readonly HoldState _holdRefreshFiles = new HoldState();
		private readonly RuleAppliedEventArgs _raeaRulesApplyNameArgs = new RuleAppliedEventArgs();
		private readonly HoldState _holdApplyRules = new HoldState();
		private readonly HoldState _holdRenameFilesChanged = new HoldState();
		private FileMarkMode _fmmMode = FileMarkMode.Changed;
		/// <summary>
		/// Built on first access and shared by every session.
		/// </summary>
		private static MemberList<RenameFile> _mlRenameFileSortMembers;

		/// <summary>
		/// When bEnableThreaded is false there is no processor. The Start and Release methods then
		/// return without acting, and CurrentTask and StartRename return null.
		/// </summary>
		public Session(bool bEnableThreaded, bool bLongFileName){
			_bLongFileNames = bLongFileName;
			_physicalFiles = new PhysicalFileCollection(this);
			_renameFiles = new RenameFileCollection(this);
			_conflictFiles = new RenameFileConflict();
			_tdcTagsAvailable.AddStandardAudioTags();
			_tdcTagsAvailable.AddStandardImageTags();
			if(bEnableThreaded)
				_dispProcessor = new BackgroundProcessor(this);
			// Any filter change triggers a local refresh.
			_ffFilter.FilterChanged += Filter_FilterChanged;
		}

		public PhysicalFileCollection PhysicalFiles {
			get { return _physicalFiles; }
		}

		public FileFilter FileFilter {
			get { return _ffFilter; }
		}

		public RenameFileCollection RenameFiles {
			get { return _renameFiles; }
		}

		public TagDescriptorCollection TagsAvailable {
			get { return _tdcTagsAvailable; }
		}

		public RuleSet RuleSet {
			get { return _rcRules; }
			set {
				// Handlers are removed and RuleSetDetatched is raised while the old set still has
				// its Session. Only after that is the back-reference cleared.
				if(!Equals(_rcRules, value)){
					int intOldCount = 0;
					int intNewCount = 0;

					if(_rcRules != null){
						intOldCount = _rcRules.Rules.Count;

						_rcRules.RuleAdded -= RuleSet_RuleAdded;
						_rcRules.RuleRemoving -= RuleSet_RuleRemoved;
						_rcRules.RuleChanged -= RuleSet_RuleChanged;
						_rcRules.RulesClearing -= RuleSet_RulesClearing;
						_rcRules.RulesCleared -= RuleSet_RulesCleared;
						_rcRules.TagsUsedChanged -= Rules_TagsUsedChanged;
						if(_evntRuleSetDetatched != null)
							_evntRuleSetDetatched(this, new RuleSetChangedEventArgs(_rcRules));
						_rcRules.Session = null;
					}

					_rcRules = value;

					if(_rcRules != null){
						_rcRules.Session = this;
						_rcRules.RuleAdded += RuleSet_RuleAdded;
						_rcRules.RuleRemoving += RuleSet_RuleRemoved;
						_rcRules.RuleChanged += RuleSet_RuleChanged;
						_rcRules.RulesClearing += RuleSet_RulesClearing;
						_rcRules.RulesCleared += RuleSet_RulesCleared;
						_rcRules.TagsUsedChanged += Rules_TagsUsedChanged;
						if(_evntRuleSetAttatched != null)
							_evntRuleSetAttatched(this, new RuleSetChangedEventArgs(_rcRules));
						// This only marks tags as needed. Loading actually starts from
						// LoadTagsStart once a rule pass completes.
						_bTagLoadPending = _rcRules.TagsUsed.Count > 0;
						intNewCount = _rcRules.Rules.Count;
					}

					// A rule pass is queued only if either set has rules. Swapping one empty set
					// for another queues nothing.
					if(intOldCount > 0 || intNewCount > 0)
						ApplyRulesStart();
				}
			}
		}

		public bool LongFileNames { get { return _bLongFileNames; } }

		public FileMarkMode FileMarkMode {
			get { return _fmmMode; }
			set { _fmmMode = value; }
		}

		public bool ResolveConflicts {
			get { return _resolveConflicts; }
			set {
				if(!Equals(_resolveConflicts, value)){
					_resolveConflicts = value;
					// Name states are refreshed before the rule pass is queued.
					_renameFiles._UpdateNewNameStates();
					ApplyRulesStart();
				}
			}
		}

		public IMonitored CurrentTask {
			get { return _dispProcessor == null ? null : _dispProcessor.CurrentTask; }
		}

		internal RenameFileConflict Conflicts {
			get { return _conflictFiles; }
		}

		public static MemberList<RenameFile> RenameFileSortMembers {
			get {
				if(_mlRenameFileSortMembers == null){
					_mlRenameFileSortMembers = new MemberList<RenameFile>();
					// The null key means unsorted and RandomKey means shuffled. Each other key
					// names a RenameFile member by dotted path and is paired with its display
					// text.
					_mlRenameFileSortMembers.Add(null, "<Not Sorted>");
					_mlRenameFileSortMembers.Add(MemberList<RenameFile>.RandomKey, "<Random>");
					_mlRenameFileSortMembers.Add("CurrentName", "Name");
					_mlRenameFileSortMembers.Add("Physical.LocalPath", "Path");
					_mlRenameFileSortMembers.Add("Physical.Depth", "Path Depth");
					_mlRenameFileSortMembers.Add("Physical.Size", "Size");
					_mlRenameFileSortMembers.Add("Physical.LastModified", "Date Modified");
					_mlRenameFileSortMembers.Add("Physical.Created", "Date Created");
					_mlRenameFileSortMembers.Add("Physical.LastAccessed", "Date Last Access");
				}
				return _mlRenameFileSortMembers;
			}
		}

		#region FileRefreshBegin EventHandler
		private event FileRefreshEventHandler _evntFileRefreshBegin;
		public event FileRefreshEventHandler FileRefreshBegin {
			add { _evntFileRefreshBegin += value; }
			remove { _evntFileRefreshBegin -= value; }
		}

		protected internal void OnFileRefreshBegin(bool bPhysical){
			if(_evntFileRefreshBegin != null)
				_evntFileRefreshBegin(this, new FileRefreshEventArgs(bPhysical));
		}
		#endregion

		#region FileRefresh EventHandler
		private event FileUpdateEventHandler _evntRefreshFile;
		public event FileUpdateEventHandler RefreshFile {
			add { _evntRefreshFile += value; }
			remove { _evntRefreshFile -= value; }
		}
		/// <summary>
		/// Reuses _rfeaRefreshFileArgs rather than allocating per file.
		/// </summary>
		protected internal void OnRefreshFile(RenameFile rfUpdate, FileUpdateType futChange){
			if(_evntRefreshFile != null){
				_rfeaRefreshFileArgs.SetState(rfUpdate, futChange);
				_evntRefreshFile(this, _rfeaRefreshFileArgs);
			}
		}
		#endregion

		#region FileRefreshEnd EventHandler
		private event FileRefreshEventHandler _evntFileRefreshEnd;
		public event FileRefreshEventHandler FileRefreshEnd {
			add { _evntFileRefreshEnd += value; }
			remove { _evntFileRefreshEnd -= value; }
		}

		protected internal void OnFileRefreshEnd(bool bPhysical){
			if(_evntFileRefreshEnd != null)
				_evntFileRefreshEnd(this, new FileRefreshEventArgs(bPhysical));
		}
		#endregion

		#region RulesApplyNamesBegin EventHandler
		private event EventHandler _evntRulesApplyNamesBegin;
		public event EventHandler RulesApplyNamesBegin {
			add { _evntRulesApplyNamesBegin += value; }
			remove { _evntRulesApplyNamesBegin -= value; }
		}
		protected internal void OnApplyRulesBegin(){
			// Holds RenameFilesChanged for the whole pass. The hold is released in
			// OnApplyRulesEnd, or in _BGTRules_NameUpdateEnd when the pass stops early.
			RenameFilesHold();
			if(_evntRulesApplyNamesBegin != null)
				_evntRulesApplyNamesBegin(this, EventArgs.Empty);
		}
		#endregion

		#region RulesApplyNames EventHandler
		private event RuleAppliedEventHandler _evntRulesApplyName;
		public event RuleAppliedEventHandler RulesApplyNames {
			add { _evntRulesApplyName += value; }
			remove { _evntRulesApplyName -= value; }
		}
		protected internal void OnApplyRulesFile(
			RenameFile renameFile, RenameFile.Status rfsOldState
		){
			if(_evntRulesApplyName != null){
				// The same args instance is refilled for each file in the pass.
				_raeaRulesApplyNameArgs.SetState(renameFile, rfsOldState);
				_evntRulesApplyName(this, _raeaRulesApplyNameArgs);
			}
		}
		#endregion

		#region RulesApplyNamesEnd EventHandler
		private event EventHandler _evntRulesApplyNamesEnd;
		public event EventHandler RulesApplyNamesEnd {
			add { _evntRulesApplyNamesEnd += value; }
			remove { _evntRulesApplyNamesEnd -= value; }
		}
		protected internal void OnApplyRulesEnd(){
			if(_evntRulesApplyNamesEnd != null)
				_evntRulesApplyNamesEnd(this, EventArgs.Empty);
			// The change count is reset before the release, so any RenameFilesChanged raised by
			// the release comes after the reset.
			_renameFiles._ResetChangeCount();
			RenameFilesRelease();
		}
		#endregion

		#region TagUpdate EventHandler
		private event EventHandler _evntTagUpdateBegin;
		public event EventHandler TagUpdateBegin {
			add { _evntTagUpdateBegin += value; }
			remove { _evntTagUpdateBegin -= value; }
		}

		private event EventHandler _evntTagUpdateEnd;
		public event EventHandler TagUpdateEnd {
			add { _evntTagUpdateEnd += value; }
			remove { _evntTagUpdateEnd -= value; }
		}

		protected internal void OnTagUpdateBegin(){
			if(_evntTagUpdateBegin != null)
				_evntTagUpdateBegin(this, EventArgs.Empty);
		}
		protected internal void OnTagUpdateEnd(){
			if(_evntTagUpdateEnd != null)
				_evntTagUpdateEnd(this, EventArgs.Empty);
		}
		#endregion

		#region RuleSetAttatched
		private event RuleSetChangedEventHandler _evntRuleSetAttatched;
		public event RuleSetChangedEventHandler RuleSetAttatched {
			add { _evntRuleSetAttatched += value; }
			remove { _evntRuleSetAttatched -= value; }
		}
		#endregion

		#region RuleSetDetatched
		private event RuleSetChangedEventHandler _evntRuleSetDetatched;
		public event RuleSetChangedEventHandler RuleSetDetatched {
			add { _evntRuleSetDetatched += value; }
			remove { _evntRuleSetDetatched -= value; }
		}
		#endregion

		#region RenameFilterSelection
		private event DetectRenameFileEventHandler _evntRenameFilterSelection;
		public event DetectRenameFileEventHandler RenameFilterSelection {
			add { _evntRenameFilterSelection += value; }
			remove { _evntRenameFilterSelection -= value; }
		}
		#endregion

		#region RenameFilesChanged
		private event EventHandler _evntRenameFilesChanged;
		public event EventHandler RenameFilesChanged {
			add { _evntRenameFilesChanged += value; }
			remove { _evntRenameFilesChanged -= value; }
		}

		protected internal void OnRenameFilesChanged(){
			// Fires only when the hold state allows it. While a hold is active, the change is
			// reported once on release instead.
			if(_holdRenameFilesChanged.EventTest() && _evntRenameFilesChanged != null)
				_evntRenameFilesChanged(this, EventArgs.Empty);
		}

		internal void RenameFilesHold() {
			_holdRenameFilesChanged.Hold();
		}

		internal void RenameFilesRelease() {
			// Release reports whether the hold is lifted. Only then is the deferred event raised.
			if(_holdRenameFilesChanged.Release())
				OnRenameFilesChanged();
		}
		#endregion

		public void RefreshHold(){
			_holdRefreshFiles.Hold();
		}

		/// <summary>
		/// Does nothing without a processor or while a refresh hold is active.
		/// </summary>
		public void PhysicalRefreshStart() {
			if(_dispProcessor == null)
				return;
			if(_holdRefreshFiles.EventTest()) {
				_dispProcessor.StartPhysicalRefresh(this, _bLongFileNames);
			}
		}

		/// <summary>
		/// Runs the refresh job synchronously on the caller's thread, bypassing both the processor
		/// and the hold state.
		/// </summary>
		public void PhysicalRefreshDirect() {
			var jriPhysicalRefresh = new PhysicalFileRefresh(this, _bLongFileNames);
			jriPhysicalRefresh.ExecuteRefresh(Monitor.Empty);
		}

		public void LocalRefreshStart() {
			if(_dispProcessor == null)
				return;
			if(_holdRefreshFiles.EventTest())
				_dispProcessor.StartLocalRefresh(this);
		}

		public void RefreshRelease() {
			if(_dispProcessor == null)
				return;
			// Starts a physical refresh even if the request made during the hold was only a local
			// one.
			if(_holdRefreshFiles.Release())
				_dispProcessor.StartPhysicalRefresh(this, _bLongFileNames);
		}

		public void RefreshBlock(IEnumerable<PhysicalFile> pfcFiles) {
			_physicalFiles.RefreshBlock(pfcFiles);
		}

		public bool HaveRules() {
			if(_rcRules == null)
				return false;
			if(_rcRules.Rules.Count == 0)
				return false;
			return true;
		}

		public void ApplyRulesHold(){
			_holdApplyRules.Hold();
		}

		public void ApplyRulesStart() {
			if(_dispProcessor == null)
				return;
			if(_holdApplyRules.EventTest())
				_dispProcessor.StartNameUpdate(this);
		}

		/// <summary>
		/// Runs the rule pass synchronously and ignores _holdApplyRules.
		/// </summary>
		public void ApplyRulesDirect() {
			var jriUpdateNames = new RulesUpdateNames(this);
			jriUpdateNames.ExecuteRefresh(Monitor.Empty);
		}

		/// <summary>
		/// Positions a processor context at the file's index and stores the result of the rules as
		/// its new name. A rule set must be attached.
		/// </summary>
		internal void ApplyRuleDirectSingle(RenameFile rfChange){
			var pcContext = new ProcessorContext(_renameFiles);
			pcContext.MoveTo(rfChange.Index);
			rfChange.NewName = _rcRules.ApplyRulesToFile(pcContext);
		}

		public void ApplyRulesRelease() {
			if(_dispProcessor == null)
				return;
			if(_holdApplyRules.Release())
				_dispProcessor.StartNameUpdate(this);
		}

		public void LoadTagsStart() {
			if(_dispProcessor == null)
				return;
			// There is nothing to load until a rule set using tags has been attached or its tags
			// have changed.
			if(_bTagLoadPending == false)
				return;
			_dispProcessor.StartReadingTags(this);
		}

		/// <summary>
		/// Ignores _bTagLoadPending. It is skipped when there is no rule set, when only directories
		/// are listed, or when no tags are used.
		/// </summary>
		public void LoadTagsDirect() {
			if(_rcRules == null)
				return;
			if(
				_physicalFiles.EntityFilter != PhysicalFileCollection.FileSystemFilter.Directories
				&& _rcRules.TagsUsed.Count > 0
			) {
				var jriReadTags = new PhysicalFileReadTags(this);
				jriReadTags.ExecuteReadTags(Monitor.Empty);
			}
		}

		/// <summary>
		/// Only files whose WillChange is true are considered. Each one's index goes into a single
		/// reused args object, RenameFilterSelection subscribers may alter it, and the resulting
		/// Rename flag decides whether the file joins the job list.
		/// </summary>
		public RenameJobCollection GetRenameJobList() {
			var jcCollection = new RenameJobCollection();
			var intIndex = 0;
			var eventArgs = new DetectRenameFileEventArgs(_renameFiles);
			while(intIndex < _renameFiles.Count) {
				if(_renameFiles[intIndex].WillChange()) {
					eventArgs.SetState(intIndex);
					if(_evntRenameFilterSelection != null)
						_evntRenameFilterSelection(this, eventArgs);
					if(eventArgs.Rename)
						jcCollection.Add(_renameFiles[intIndex]);
				}
				intIndex++;
			}
			return jcCollection;
		}

		public IMonitored StartRename(RenameJobCollection jobCollection, bool bRollback) {
			return _dispProcessor == null ? null : _dispProcessor.StartRename(jobCollection, bRollback);
		}

		#region BGT Calls
		/// <summary>
		/// A physical refresh starts from empty physical, rename and conflict collections.
		/// </summary>
		internal void _BGTPhysical_RefreshBegin(){
			OnFileRefreshBegin(true);
			_physicalFiles._Clear();
			_renameFiles._Clear();
			_conflictFiles.Clear();
		}

		internal void _BGTPhysical_AddFile(PhysicalFile pfNew){
			_physicalFiles._Add(pfNew);
			// Every loaded file is registered for conflict checks. Only files matching the filter
			// become rename files.
			_conflictFiles.AddFile(pfNew.LocalPath + pfNew.FileName, null);

			if(_ffFilter.FileMatches(pfNew.LocalFilePath)){
				RenameFile rfChange = _renameFiles._Add(pfNew);
				OnRefreshFile(rfChange, FileUpdateType.PhysicalLoad);
			}
		}

		internal void _BGTPhysical_UpdateFile(PhysicalFile pfUpdate){
			RenameFile rfChange = _renameFiles._Update(pfUpdate);
			if(rfChange != null)
				OnRefreshFile(rfChange, FileUpdateType.PhysicalRefresh);
		}

		internal void _BGTPhysical_DeleteFile(PhysicalFile pfRemove){
			RenameFile rfChange = _renameFiles._Remove(pfRemove);
			if(rfChange != null)
				OnRefreshFile(rfChange, FileUpdateType.PhysicalDelete);
		}

		internal void _BGTPhysical_RefreshEnd(bool bComplete){
			// On completion the rules are told the list changed, the end event fires, and a rule
			// pass is queued. A stopped refresh clears the collections instead of keeping a
			// partial list.
			if(bComplete){
				if(_rcRules != null)
					_rcRules.FileListHasChanged();
				OnFileRefreshEnd(true);
				ApplyRulesStart();
			}else{
				_physicalFiles._Clear();
				_renameFiles._Clear();
				_conflictFiles.Clear();
			}
		}

		/// <summary>
		/// A local refresh keeps the physical list and rebuilds only the rename files and conflicts
		/// from it, which is why _BGTLocal_FilterFile does not add to _physicalFiles.
		/// </summary>
		internal void _BGTLocal_RefreshBegin(){
			OnFileRefreshBegin(false);
			_renameFiles._Clear();
			_conflictFiles.Clear();
		}

		internal void _BGTLocal_FilterFile(PhysicalFile pfNew){
			_conflictFiles.AddFile(pfNew.LocalPath + pfNew.FileName, null);

			if(_ffFilter.FileMatches(pfNew.LocalFilePath)){
				RenameFile rfChange = _renameFiles._Add(pfNew);
				OnRefreshFile(rfChange, FileUpdateType.PhysicalLoad);
			}
		}

		internal void _BGTLocal_RefreshEnd(bool bComplete){
			if(bComplete){
				if(_rcRules != null)
					_rcRules.FileListHasChanged();
				OnFileRefreshEnd(false);
				ApplyRulesStart();
			}else{
				_renameFiles._Clear();
				_conflictFiles.Clear();
			}
		}

		internal void _BGTRules_NameUpdateBegin(){
			OnApplyRulesBegin();
		}

		internal void _BGTRules_NameUpdate(RenameFile reNew, RenameFile.Status rfsOldState){
			OnApplyRulesFile(reNew, rfsOldState);
		}

		internal void _BGTRules_NameUpdateEnd(bool bComplete){
			// On completion the end event fires and tag loading is attempted. That in turn can
			// queue another rule pass through _BGTTags_LoadEnd.
			if(bComplete){
				GC.Collect();
				OnApplyRulesEnd();
				LoadTagsStart();
			}else{
				// A stopped pass lets go of the hold taken in OnApplyRulesBegin.
				RenameFilesRelease();
			}
		}

		internal void _BGTTags_LoadBegin(){
			OnTagUpdateBegin();
		}

		internal void _BGTTags_Load(){
		}

		/// <summary>
		/// A stopped tag load leaves _bTagLoadPending set, so the next LoadTagsStart tries again.
		/// </summary>
		internal void _BGTTags_LoadEnd(bool bComplete){
			if(bComplete){
				_bTagLoadPending = false;
				GC.Collect();
				OnTagUpdateEnd();
				ApplyRulesStart();
			}
		}
		#endregion

		#region Various eventhandlers
		private void Filter_FilterChanged(object sender, EventArgs e){
			LocalRefreshStart();
		}

		private void RuleSet_RulesClearing(object sender, EventArgs e) {
		}

		private void RuleSet_RulesCleared(object sender, EventArgs e) {
			ApplyRulesStart();
		}

		/// <summary>
		/// Every rule change queues a new pass. While ApplyRulesHold is active these requests wait
		/// for ApplyRulesRelease.
		/// </summary>
		private void RuleSet_RuleRemoved(object sender, int e) {
			ApplyRulesStart();
		}

		private void RuleSet_RuleChanged(object sender, int e){
			ApplyRulesStart();
		}

		private void RuleSet_RuleAdded(object sender, int e){
			ApplyRulesStart();
		}

		private void Rules_TagsUsedChanged(object sender, EventArgs e) {
			// Tags are marked as needed unless the physical list holds directories only, and then
			// loading is attempted.
			_bTagLoadPending = _physicalFiles.EntityFilter != PhysicalFileCollection.FileSystemFilter.Directories;
			LoadTagsStart();
		}
		#endregion
	}
}
