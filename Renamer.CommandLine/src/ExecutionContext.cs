/*
 * Runs a batch rename from the command line: it checks the license if needed, reads a directory
 * and a rule file from the arguments, and builds a Session from them. The session scans the
 * directory, loads tags, applies the rules and yields a RenameJobCollection. That collection
 * carries out the renames and, when asked and errors occurred, rolls them back. Event handlers are
 * attached only for that run and write each rename to the trace.
 */
using System;
using System.IO;
using System.Diagnostics;

using WelmeLio.Core.IO;
using WelmeLio.ApplicationCore.Common.Exceptions;
using WelmeLio.ApplicationCore.Console;
using WelmeLio.Core.Architecture.Threading.Background;

using WelmeLio.Renamer.Engine;
using WelmeLio.Renamer.Engine.Job;

namespace WelmeLio.Renamer.CommandLine
{
#line 72 "ApplicationContext.Console.System.tt"

#pragma warning disable RECS0165
    public class ExecutionContext : ExecutionContextConsole
    {
        /// <summary>
        /// The base constructor gets "PRO_FULL", the same role string that Execute and
        /// PrintCommandArgs test with HasRoleSingle.
        /// </summary>
        public ExecutionContext() : base("PRO_FULL")
        {
        }

#line default
#line hidden
#pragma warning restore RECS0165
        public override string ProductCode
        {
            get { return "RENAM"; }
        }

#line 34 "ApplicationContext.Console.System.tt"

#pragma warning disable RECS0165
        /// <summary>
        /// Returning true allows the tool to run in portable mode.
        /// </summary>
        public override bool AllowPortable
        {
            get
            {
                return true;
            }
        }
#line default
#line hidden
#pragma warning restore RECS0165
        /// <summary>
        /// Arguments are read positionally: the first entry is the root directory and the second is
        /// the rule file. Options can change the filter, the entity type, the depth, rollback and
        /// conflict resolution.
        /// </summary>
        protected override void Execute()
        {
            string strDirectory = string.Empty;
            string strRuleSet = string.Empty;
            string strFilter = string.Empty;
            // Stays -1 unless /DEPTH is given, and is then passed unchanged to SubDirectoryDeapth.
            int iDeapth = -1;
            // Files is the default; only /DIRECTORIES switches to directories, so there is no
            // separate check for /FILES.
            PhysicalFileCollection.FileSystemFilter espFilter = PhysicalFileCollection.FileSystemFilter.Files;

            bool bRollback = false;

            Session oSession = new Session(false, true);
            RenameJobCollection oRenameJobSet = null;

            if (LicenseCheckNeeded())
            {
                // Starts false, so a TokenException thrown inside CheckLicenses is logged and then
                // ends the run like a failed check.
                bool blnStart = false;
                try
                {
                    Trace.WriteLine("Checking license...");
                    blnStart = CheckLicenses();
                }

                #region Catch License Exceptions
                catch (TokenException tex)
                {
                    Trace.WriteLine(tex.Message);
                }
                #endregion

                if (!blnStart)
                {
                    Trace.WriteLine("No license detected");
                    return;
                }
            }

            // Usage is printed instead of renaming when the role is missing, when fewer than two
            // positional entries are given, or when /? is present. Entries[0] and Entries[1] below
            // depend on this guard.
            if (!HasRoleSingle("PRO_FULL") || CommandLine.Entries.Count < 2 || CommandLine.HasOption("?"))
            {
                PrintCommandArgs();
                return;
            }

            strDirectory = CommandLine.Entries[0];
            strRuleSet = CommandLine.Entries[1];

            strFilter = CommandLine.GetOptionValue("filter");
            
            if (CommandLine.HasOption("directories"))
            {
                espFilter = PhysicalFileCollection.FileSystemFilter.Directories;
            }

            if (CommandLine.HasOption("depth"))
            {
                iDeapth = CommandLine.GetOptionValue<int>("depth", 1);
            }

            bRollback = CommandLine.HasOption("rollback");

            // The rule path is resolved before it is logged, so the trace shows the path that is
            // actually loaded.
            strRuleSet = this.ResolvePath(this.ExeDirectory, strRuleSet);

            Trace.WriteLine("Using rule set '" + strRuleSet + "'");

            oSession.RuleSet = RuleSet.FromFile(strRuleSet);

            // Filter, depth and root directory are all set before PhysicalRefreshDirect is called.
            oSession.PhysicalFiles.EntityFilter = espFilter;
            oSession.PhysicalFiles.SubDirectoryDeapth = iDeapth;
            oSession.FileFilter.Filter = strFilter;
            oSession.PhysicalFiles.RootDirectory = strDirectory;

            oSession.ResolveConflicts = CommandLine.HasOption("resolve");

            // The steps run in a fixed order: refresh the file list, load tags, then apply rules.
            // Only after that is the job list taken from the session.
            oSession.PhysicalRefreshDirect();
            oSession.LoadTagsDirect();
            oSession.ApplyRulesDirect();

            oRenameJobSet = oSession.GetRenameJobList();

            // Handlers are attached before RenameFiles so that each rename in this run is traced.
            oRenameJobSet.RenameBegin += this.FileSet_BeforeRename;
            oRenameJobSet.RenamedFile += this.FileSet_RenamedFileEvent;
            oRenameJobSet.RenameEnd += this.FileSet_AfterRename;

            // PhysicalFiles.Count is the number of items scanned. RenameFiles.Count is the number
            // left after filtering, and the job count can differ from both.
            Trace.WriteLine("Found " + oSession.PhysicalFiles.Count.ToString() + " files, filtered " + oSession.RenameFiles.Count.ToString());
            Trace.WriteLine("Renaming " + oRenameJobSet.Count.ToString() + " files:");
            Trace.WriteLine(string.Empty);

            oRenameJobSet.RenameFiles(Monitor.Empty);

            // Rollback happens only when both conditions hold: at least one job failed and
            // /ROLLBACK was given. Otherwise successful renames stay as they are even if others
            // failed.
            if (oRenameJobSet.ErroredCount > 0 & bRollback)
            {
                Trace.WriteLine("Rolling back " + oRenameJobSet.ErroredCount.ToString() + " files:");
                Trace.WriteLine(string.Empty);
                oRenameJobSet.RollbackFiles(Monitor.Empty);
            }

            // Detaching the handlers afterwards leaves the collection with no references back to
            // this context.
            oRenameJobSet.RenameBegin -= this.FileSet_BeforeRename;
            oRenameJobSet.RenamedFile -= this.FileSet_RenamedFileEvent;
            oRenameJobSet.RenameEnd -= this.FileSet_AfterRename;
        }

        private void FileSet_BeforeRename(object sender, EventArgs e)
        {
        
        }

        private void FileSet_RenamedFileEvent(object sender, RenameJobCollection.RenameFileEventArgs e)
        {
            // Each completed rename is written as one indented line showing the old and new names.
            Trace.WriteLine("\tfrom '" + e.Item.NameFrom + "' to '" + e.Item.NameTo + "'.");
        }

        private void FileSet_AfterRename(object sender, EventArgs e)
        {
        
        }

        /// <summary>
        /// If strPath names an existing file, relative to the current directory or as an absolute
        /// path, it is returned unchanged. For example, "rules.xml" that does not exist there is
        /// handed to LocalPath.FullPath with the executable's directory as the anchor.
        /// </summary>
        private string ResolvePath(string strAnchor, string strPath)
        {
            if (File.Exists(strPath))
            {
                return strPath;
            }

            return LocalPath.FullPath(strAnchor, strPath);
        }

        private void PrintCommandArgs()
        {
            // When the full-license role is missing, the usage text is preceded by a note.
            if (!HasRoleSingle("PRO_FULL"))
            {
                Console.Write("NOTE: '");
                Console.Write(this.ProductName);
                Console.WriteLine("' command line tool only works with a full license.");
                Console.WriteLine();
            }

            Console.Write("'");
            Console.Write(this.ExeName.ToUpper());
            Console.WriteLine("' usage:");
            Console.WriteLine();
            Console.Write(this.ExeName.ToUpper());
            Console.Write(" directory rules");
            Console.WriteLine("\t[/FILTER:file mask]");
            Console.WriteLine("\t\t\t\t\t\t[/DIRECTORIES|FILES]");
            Console.WriteLine("\t\t\t\t\t\t[/DEPTH:sub dirs] [/ROLLBACK]");
            Console.WriteLine();
            Console.WriteLine("  directory\t\tThe location of the files or directories to rename.");
            Console.WriteLine("  rules\t\t\tThe location of the file containing the rules to apply");
            Console.WriteLine("  \t\t\tto the files or directories.");
            Console.WriteLine("  /FILTER:file mask\tAn optional list of file masks to filter the files or");
            Console.WriteLine("  \t\t\tdirectories separated by a |.");
            Console.WriteLine("  /DIRECTORIES|FILES\tAn optional switch to indicate weather to rename files");
            Console.WriteLine("  \t\t\tor directories. The default is files.");
            Console.WriteLine("  /DEPTH:sub dirs\tThe depth of the sub-directories to scan.");
            Console.WriteLine("  /ROLLBACK\t\tAn optional switch to indicate weather to roll-back the");
            Console.WriteLine("  \t\t\trename if an error occurs. The default is do not");
            Console.WriteLine("  \t\t\trollback.");
        }
        
#line default
#line hidden
#pragma warning restore RECS0165
#line 38 "ApplicationContext.Console.System.tt"
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
#pragma warning disable RECS0165
        static void Main(string[] args)
#line default
#line hidden
#pragma warning restore RECS0165
        {
#line 46 "ApplicationContext.Console.System.tt"
            // Startup is passed to ExecutionContextConsole.Embedded_Main together with the raw
            // arguments.
            ExecutionContextConsole.Embedded_Main(args);
        }
        
#line default
#line hidden
#pragma warning restore RECS0165
    }
#pragma warning restore RECS0165
}
