using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using WelmeLio.Renamer.Engine;
using Welmelio.Renamer.Engine.Processor;
using Welmelio.Renamer.Engine.StartMethod;
using Welmelio.Renamer.WinGUI;
using GuiContext = WelmeLio.Renamer.WinGUI.ExecutionContext;

// The forms share one UI thread under Mono, so test classes do not run side by side.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Renamer.Tests
{
	/// <summary>
	/// Drives Form_Main as a user does (under Xvfb): opens it on a folder, waits for the background
	/// work and reads its controls.
	/// </summary>
	public static class FormRun
	{
		private static GuiContext s_context;

		public static GuiContext Context
		{
			get { return s_context ?? (s_context = new GuiContext()); }
		}

		public static Form_Main Open(string folder)
		{
			var form = new Form_Main();
			Context.Forms.Add(form);
			form.Show();
			if (folder != null)
				form.OpenShortCut(new ShortCut(folder));
			Settle(form);
			return form;
		}

		public static Session SessionOf(Form_Main form)
		{
			return (Session)Field(form, "m_fsSession");
		}

		public static T Control<T>(Form_Main form, string name)
		{
			return (T)Field(form, name);
		}

		public static void Click(Form_Main form, string name)
		{
			((dynamic)Field(form, name)).PerformClick();
			Settle(form);
		}

		/// <summary>Pumps messages until the session's worker has been idle for a while.</summary>
		public static void Settle(Form_Main form)
		{
			var processor = (BackgroundProcessor)typeof(Session).GetField("_dispProcessor", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(SessionOf(form));
			var watch = Stopwatch.StartNew();
			int quiet = 0;
			while (quiet < 10 && watch.Elapsed < TimeSpan.FromSeconds(30))
			{
				Application.DoEvents();
				var task = processor.CurrentTask;
				bool busy = processor.TasksQueued > 0 || (task != null && task.IsExecuting());
				quiet = busy ? 0 : quiet + 1;
				Thread.Sleep(20);
			}
		}

		/// <summary>Closes the form, answering No when it asks to save its rule set.</summary>
		public static void Close(Form_Main form)
		{
			using (OnDialog(dialog => dialog.DialogResult = DialogResult.No))
				form.Close();
		}

		/// <summary>
		/// Answers the next modal window (message box, dialog) that opens, the way a user would:
		/// the action sets its fields and closes it. Dispose to stop waiting.
		/// </summary>
		public static IDisposable OnDialog(Action<Form> answer)
		{
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (sender, e) =>
			{
				foreach (Form open in Application.OpenForms)
				{
					if (open.Modal && open.Visible)
					{
						timer.Stop();
						answer(open);
						return;
					}
				}
			};
			timer.Start();
			return timer;
		}

		private static object Field(Form_Main form, string name)
		{
			return typeof(Form_Main).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
		}
	}
}
