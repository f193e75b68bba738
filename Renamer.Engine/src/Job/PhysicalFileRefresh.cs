/*
 * Fills the session's physical file list by walking its root folder, either taking files from
 * every level down to the target depth or taking the subfolders found at that depth.
 * ExecuteRefresh wraps the scan in the session's refresh-begin and refresh-end calls. It picks the
 * standard-path or long-path scanner from the flag fixed at construction. Both scanners recurse
 * one level at a time, check the monitor for cancellation as they go, log and skip folders they
 * cannot read, and pass each entry to the session's add method with its depth.
 */
using System;
using System.IO;

using WelmeLio.Core.Architecture.Logging;
using WelmeLio.Core.Architecture.Logging.Extentions;
using WelmeLio.Core.Architecture.Threading.Background;
using WelmeLio.Core.WEB.Common.MIMETypes;
using LongPath = WelmeLio.Windows.API.LongPath;

namespace WelmeLio.Renamer.Engine.Job
{
	/// <summary>
	/// Scans the session's root folder into its physical file list, either files (filter Files) or
	/// subfolders at the target depth (filter Directories).
	/// </summary>
	public class PhysicalFileRefresh
	{
		private readonly	Session					_fsTarget;
		private readonly	bool					_bLongFileName;
		private readonly	string					_strRootDir = string.Empty;
		private readonly	int						_intTargetDeapth = -1;
		private readonly	PhysicalFileCollection.FileSystemFilter
													_fsfFilter;
		private readonly	MIMETypeFileMap			_mtcMIMETypes = new MIMETypeFileMap();

		
		//

		internal PhysicalFileRefresh(Session fsTarget, bool bLongFileName)
		{
			// Record Refs //
			_fsTarget = fsTarget;
			_bLongFileName = bLongFileName;
			// Root, depth and filter are read once here, so a refresh uses the settings as they
			// were when it was created.
			_strRootDir = _fsTarget.PhysicalFiles.RootDirectory;
			_intTargetDeapth = _fsTarget.PhysicalFiles.SubDirectoryDeapth;
			_fsfFilter = _fsTarget.PhysicalFiles.EntityFilter;
		}


		//

		public void ExecuteRefresh(IMonitor imTask)
		{
			imTask.SetMessageTemplate("Refreshing files");

			//
			try
			{
				// The end call is reached on both the normal and the exception path; it receives
				// whether the monitor is still executing, or true when an exception escaped.
				this._fsTarget._BGTPhysical_RefreshBegin();

				// Run Scan //
				if (_bLongFileName)
					Directory_AddL(imTask, _strRootDir, 0);
				else
					Directory_AddS(imTask, _strRootDir, 0);

				//
				this._fsTarget._BGTPhysical_RefreshEnd(imTask.IsExecuting());
			}
			catch (Exception excError)
			{
				AppLog.Output.WriteError("Refreshing files", excError);
				this._fsTarget._BGTPhysical_RefreshEnd(true);
			}
		}
		
		/// <summary>
		/// Standard-path scanner. Depth 0 is the root; recursion stops once depth reaches the
		/// clamped target.
		/// </summary>
		private void Directory_AddS(IMonitor imTask, string strPath, int intDepth)
		{
			DirectoryInfo diCurrent = new DirectoryInfo(strPath);
			FileInfo[]
				aryFiles = null;
			DirectoryInfo[]
				aryDirs = null;
			// A negative target depth is treated as 0: with filter Files only the root's files are
			// taken, and with Directories the root's subfolders are added at depth 0.
			int intTargetDeapth = _intTargetDeapth < 0 ? 0 : _intTargetDeapth;

			// On Cancel //
			if (!imTask.IsExecuting())
				return;

			// Load Files //
			if (_fsfFilter == PhysicalFileCollection.FileSystemFilter.Files)
			{
				try
				{
					aryFiles = diCurrent.GetFiles();
				}
				catch (Exception excError)
				{
					// A folder whose files cannot be listed is logged, and its subfolders are
					// still scanned.
					AppLog.Output.WriteError("Refreshing files - get files", excError);
				}
			}

			// Add Files //
			if (aryFiles != null)
			{
				for (int intNext = 0; intNext < aryFiles.Length && imTask.IsExecuting(); intNext++)
				{
					// Create File Entity //
					var fleAdd = new PhysicalFile(_strRootDir, intDepth, aryFiles[intNext]);
					fleAdd.FileCategory = _mtcMIMETypes.FromFileName(fleAdd.FileName).MainType;

					// Add To File List //
					this._fsTarget._BGTPhysical_AddFile(fleAdd);
				}
			}

			// On Cancel //
			if (!imTask.IsExecuting())
				return;

			// Load Directories //
			if (((_fsfFilter == PhysicalFileCollection.FileSystemFilter.Files) && (intDepth <= intTargetDeapth))
				|| ((_fsfFilter == PhysicalFileCollection.FileSystemFilter.Directories) && (intDepth <= intTargetDeapth)))
			{
				try
				{
					// Example with target 2 and filter Files: folders are listed at depths 0, 1
					// and 2, but recursion stops at 2, so files from three levels are added.
					aryDirs = diCurrent.GetDirectories();
				}
				catch (Exception excError)
				{
					AppLog.Output.WriteError("Refreshing files - get directories", excError);
				}
			}

			// Add Directories //
			if (aryDirs != null)
			{
				for (int intNext = 0; intNext < aryDirs.Length && imTask.IsExecuting(); intNext++)
				{
					// Add Directory To File List //
					if ((_fsfFilter == PhysicalFileCollection.FileSystemFilter.Directories) && (intDepth == intTargetDeapth))
					{
						// Subfolders are added with the depth of the folder being scanned: with
						// target 1 the root only recurses, and the children of each depth-1 folder
						// are added with depth 1.
						var fleAdd = new PhysicalFile(_strRootDir, intDepth, aryDirs[intNext]);
						this._fsTarget._BGTPhysical_AddFile(fleAdd);
					}

					// Add Depth //
					if (intDepth < intTargetDeapth)
						Directory_AddS(imTask, aryDirs[intNext].FullName, intDepth + 1);
				}
			}
		}

		private void Directory_AddL(IMonitor imTask, string strPath, int intDepth)
		{
			var intTargetDeapth = _intTargetDeapth < 0 ? 0 : _intTargetDeapth;

			if (!imTask.IsExecuting())
				return;

			// As in the standard scanner, files are only taken while the depth is within the
			// target.
			var bScanFiles = ((_fsfFilter == PhysicalFileCollection.FileSystemFilter.Files) && (intDepth <= intTargetDeapth));
			var bScanDir = ((_fsfFilter == PhysicalFileCollection.FileSystemFilter.Directories) && (intDepth <= intTargetDeapth));

			try
			{
				// One try covers the whole enumeration, so a failure part-way through drops the
				// rest of this folder's entries only; nested calls catch their own errors.
				var aryEntries = LongPath.Directory.EnumerateFileSystemEntries(strPath);

				foreach (LongPath.FileInfo itemEntry in aryEntries)
				{
					if (!imTask.IsExecuting())
						return;

					// Files/directory
					if (itemEntry.IsDirectory())
					{
						// Deapth
						if (bScanDir && intDepth == intTargetDeapth)
						{
							var fleAdd = new PhysicalFile(_strRootDir, intDepth, itemEntry);
							this._fsTarget._BGTPhysical_AddFile(fleAdd);
						}

						// Directory
						if (intDepth < intTargetDeapth)
							Directory_AddL(imTask, itemEntry.FileName, intDepth + 1);
					}
					else
					{
						// File
						if (bScanFiles)
						{
							var fleAdd = new PhysicalFile(_strRootDir, intDepth, itemEntry);
							fleAdd.FileCategory = _mtcMIMETypes.FromFileName(fleAdd.FileName).MainType;
							this._fsTarget._BGTPhysical_AddFile(fleAdd);
						}
					}
				}
			}
			catch (Exception excError)
			{
				AppLog.Output.WriteError("Refreshing files - get files", excError);
			}
		}
	}
}
