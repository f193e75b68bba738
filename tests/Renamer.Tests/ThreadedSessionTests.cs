/*
 * Drives a session built with true as its first argument, where setting properties starts work on
 * another thread, and waits on its events before reading results. The first test checks the scan
 * and naming events, compares the names with a direct Prepare run, and restarts a pass from inside
 * its own event. The second test checks that changing only the file filter rescans.
 */
using System;
using System.Linq;
using System.Threading;
using Xunit;

using WelmeLio.Renamer.Engine;
using WelmeLio.Renamer.Engine.Rules;
using Welmelio.Renamer.Engine.Shared;

namespace Renamer.Tests
{
	/// <summary>Job 6: the threaded session the GUI uses computes the new names on its worker thread.</summary>
	public class ThreadedSessionTests
	{
		/// <summary>
		/// Bound on each wait, so a pass that never ends fails the test instead of hanging it.
		/// </summary>
		private static readonly TimeSpan s_tsWait = TimeSpan.FromSeconds(20);

		private static string NewNames(Session session)
		{
			return string.Join("|", Enumerable.Range(0, session.RenameFiles.Count).Select(i => session.RenameFiles[i].NewName).OrderBy(n => n, StringComparer.Ordinal));
		}

		[Fact]
		public void WorkerThreadGivesTheDirectNamesAndRaisesTheEvents()
		{
			using (var t = new TempFolder())
			{
				t.File("b 2.txt");
				t.File("a 1.txt");
				var session = new Session(true, true);
				var refreshed = new ManualResetEventSlim();
				var named = new SemaphoreSlim(0);
				int loaded = 0;
				session.RefreshFile += (s, e) => Interlocked.Increment(ref loaded);
				session.FileRefreshEnd += (s, e) => refreshed.Set();
				// Passes that end before the scan has finished are not counted.
				session.RulesApplyNamesEnd += (s, e) => { if (refreshed.IsSet) named.Release(); };

				session.RuleSet = SessionRun.Rules(new Rule_NumbersRemove());
				// Setting the root folder alone starts the scan and a naming pass; no refresh call
				// is made.
				session.PhysicalFiles.RootDirectory = t.Path;
				Assert.True(refreshed.Wait(s_tsWait) && named.Wait(s_tsWait));
				Assert.Equal(2, loaded);
				Assert.Equal("a.txt|b.txt", NewNames(session));

				session.RuleSet = SessionRun.Rules(new Rule_NumbersRemove(), new Rule_ChangeCase { NewCase = CaseChange.Upper });
				Assert.True(named.Wait(s_tsWait));
				Assert.Equal(NewNames(SessionRun.Prepare(t.Path, SessionRun.Rules(new Rule_NumbersRemove(), new Rule_ChangeCase { NewCase = CaseChange.Upper }))), NewNames(session));
				Assert.Equal("A.txt|B.txt", NewNames(session));

				// A pass stopped part way by a new one lets go of its hold on the change notices.
				int changed = 0;
				bool restarted = false;
				// The handler starts a second pass from inside the first pass's progress event,
				// and does so once only; the restarted pass must still end and release named.
				session.RulesApplyNames += (s, e) => { if (!restarted) { restarted = true; session.ApplyRulesStart(); } };
				session.ApplyRulesStart();
				Assert.True(named.Wait(s_tsWait));
				session.RenameFilesChanged += (s, e) => Interlocked.Increment(ref changed);
				session.RenameFiles[0].Marked = false;
				Assert.True(SpinWait.SpinUntil(() => changed > 0, 5000));
			}
		}

		[Fact]
		public void WorkerThreadRefreshesWithoutARuleSet()
		{
			using (var t = new TempFolder())
			{
				t.File("a.txt");
				t.File("b.doc");
				var session = new Session(true, true);
				var refreshed = new SemaphoreSlim(0);
				session.FileRefreshEnd += (s, e) => refreshed.Release();
				session.PhysicalFiles.RootDirectory = t.Path;
				Assert.True(refreshed.Wait(s_tsWait));
				// With no rule set, changing only the filter triggers another refresh, which
				// leaves just the one .txt file.
				session.FileFilter.Filter = "*.txt";
				Assert.True(refreshed.Wait(s_tsWait));
				Assert.Equal(1, session.RenameFiles.Count);
			}
		}
	}
}
