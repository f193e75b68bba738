using System;
using System.IO;
using System.Linq;

using WelmeLio.Core.Architecture.Threading.Background;
using WelmeLio.Renamer.Engine;
using WelmeLio.Renamer.Engine.Job;
using WelmeLio.Renamer.Engine.Rules;

namespace Renamer.Tests
{
	/// <summary>
	/// A temporary folder, and a run of the engine in the order the command line's Execute takes
	/// after its licence check.
	/// </summary>
	public sealed class TempFolder : IDisposable
	{
		public TempFolder()
		{
			Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "renamer-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path);
		}

		public string Path { get; }

		public string File(string relative, string content = "x")
		{
			string full = System.IO.Path.Combine(Path, relative);
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(full));
			System.IO.File.WriteAllText(full, content);
			return full;
		}

		/// <summary>File names (relative, sorted, '/' separated) now on disk.</summary>
		public string[] Names(bool directories = false)
		{
			var entries = directories
				? Directory.GetDirectories(Path, "*", SearchOption.AllDirectories)
				: Directory.GetFiles(Path, "*", SearchOption.AllDirectories);
			return entries.Select(p => p.Substring(Path.Length + 1).Replace('\\', '/')).OrderBy(p => p, StringComparer.Ordinal).ToArray();
		}

		public void Dispose()
		{
			try { Directory.Delete(Path, true); } catch (IOException) { }
		}
	}

	public static class SessionRun
	{
		public static RuleSet Rules(params Rule_Base[] rules)
		{
			var set = new RuleSet();
			foreach (var rule in rules)
				set.Rules.Add(rule);
			return set;
		}

		/// <summary>Scans, loads tags and applies the rules, as Execute does; renames nothing.</summary>
		public static Session Prepare(string folder, RuleSet rules, string filter = null,
			PhysicalFileCollection.FileSystemFilter entities = PhysicalFileCollection.FileSystemFilter.Files,
			int depth = -1, bool resolve = false, bool longNames = true)
		{
			var session = new Session(false, longNames);
			session.RuleSet = rules;
			session.PhysicalFiles.EntityFilter = entities;
			session.PhysicalFiles.SubDirectoryDeapth = depth;
			session.FileFilter.Filter = filter;
			session.PhysicalFiles.RootDirectory = folder;
			session.ResolveConflicts = resolve;
			session.PhysicalRefreshDirect();
			session.LoadTagsDirect();
			session.ApplyRulesDirect();
			return session;
		}

		/// <summary>The whole run: prepare, then rename the job list (rolling back on errors when asked).</summary>
		public static RenameJobCollection Run(string folder, RuleSet rules, string filter = null,
			PhysicalFileCollection.FileSystemFilter entities = PhysicalFileCollection.FileSystemFilter.Files,
			int depth = -1, bool resolve = false, bool rollback = false, bool longNames = true)
		{
			var session = Prepare(folder, rules, filter, entities, depth, resolve, longNames);
			var jobs = session.GetRenameJobList();
			jobs.RenameFiles(Monitor.Empty);
			if (jobs.ErroredCount > 0 & rollback)
				jobs.RollbackFiles(Monitor.Empty);
			return jobs;
		}
	}
}
