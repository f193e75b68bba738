// Stand-in for the maker's WelmeLio.ApplicationCore.Forms library: runs a Windows Forms program.
// Embedded_Main creates the entry assembly's ExecutionContextForm subclass, parses the command line,
// in single-instance mode hands the arguments to a running copy (SingleInstanceChannel), routes
// unhandled errors to the error handlers, calls ApplicationInitialise and runs until the last form in
// Forms closes. It also serves the About menu: product details, licence list, licence check, update
// check against a local version file, and help.
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using WelmeLio.ApplicationCore.Common;

namespace WelmeLio.ApplicationCore.Forms
{
	public abstract class ExecutionContextForm : ExecutionContextBase
	{
		private static ExecutionContextForm _current;
		private readonly ApplicationContext _applicationContext = new ApplicationContext();
		private Control _marshal;

		protected ExecutionContextForm(string productLevels)
			: base(productLevels)
		{
			_current = this;
			Forms = new FormList();
			Forms.LastFormClosed += (sender, e) => _applicationContext.ExitThread();
		}

		public static ExecutionContextForm Current
		{
			get { return _current; }
		}

		/// <summary>
		/// The program's open forms; the program ends when the last one closes.
		/// </summary>
		public FormList Forms { get; }

		public void MakeFormVisible(Form form)
		{
			if (!form.Visible)
			{
				form.Show();
			}
			if (form.WindowState == FormWindowState.Minimized)
			{
				form.WindowState = FormWindowState.Normal;
			}
			form.BringToFront();
			form.Activate();
		}

		/// <summary>
		/// Called once at start, on the UI thread, after the command line is parsed; opens the first forms.
		/// </summary>
		protected virtual void ApplicationInitialise()
		{ }

		/// <summary>
		/// Called on the UI thread with the arguments of a later start in single-instance mode.
		/// </summary>
		public virtual int ApplicationStartInstance(string[] args)
		{
			return 0;
		}

		public static void Embedded_Main(InstanceMode mode, string[] args)
		{
			TraceToConsole();
			ExecutionContextForm oContext = CreateEntryContext<ExecutionContextForm>();
			oContext.CommandLine.Parse(args);

			if (mode == InstanceMode.SingleInstance && SingleInstanceChannel.SendToRunning(oContext, args))
			{
				return;
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
			Application.ThreadException += (sender, e) => oContext.ErrorHandlers.Report(e.Exception);
			AppDomain.CurrentDomain.UnhandledException += (sender, e) => oContext.ErrorHandlers.Report(e.ExceptionObject as Exception);

			// Arguments from later starts reach ApplicationStartInstance on this (the UI) thread through
			// this control.
			oContext._marshal = new Control();
			oContext._marshal.CreateControl();
			IntPtr hMarshal = oContext._marshal.Handle;

			SingleInstanceChannel oChannel = null;
			if (mode == InstanceMode.SingleInstance)
			{
				oChannel = new SingleInstanceChannel(oContext, astrArgs => oContext._marshal.BeginInvoke((MethodInvoker)delegate { oContext.ApplicationStartInstance(astrArgs); }));
			}
			try
			{
				oContext.ApplicationInitialise();
				if (oContext.Forms.Count > 0)
				{
					Application.Run(oContext._applicationContext);
				}
			}
			catch (Exception ex)
			{
				oContext.ErrorHandlers.Report(ex);
			}
			finally
			{
				oChannel?.Dispose();
				oContext._marshal.Dispose();
			}
		}

		#region About menu
		public string AboutText
		{
			get
			{
				return ProductName + Environment.NewLine
					+ "Version " + ProductVersion + Environment.NewLine
					+ Environment.NewLine
					+ (Licenses.Count == 0 ? "No license installed." : "Licensed to: " + string.Join(", ", Licenses));
			}
		}

		public void ShowAbout(IWin32Window owner)
		{
			MessageBox.Show(owner, AboutText, "About " + ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public void ShowLicenses(IWin32Window owner)
		{
			MessageBox.Show(owner, Licenses.Count == 0 ? "No licenses are installed." : string.Join(Environment.NewLine, Licenses),
				ProductName + " Licenses", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Runs the licence check and reports its result.
		/// </summary>
		public bool ShowLicenseCheck(IWin32Window owner)
		{
			bool blnLicensed = CheckLicenses();
			MessageBox.Show(owner, blnLicensed ? "License detected" : "No license detected", ProductName + " License Check",
				MessageBoxButtons.OK, blnLicensed ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
			return blnLicensed;
		}

		/// <summary>
		/// Compares the running version with the version held in the text file at versionFilePath and
		/// says which is newer.
		/// </summary>
		public string CheckForUpdates(string versionFilePath)
		{
			if (string.IsNullOrEmpty(versionFilePath) || !File.Exists(versionFilePath))
			{
				return "The version file '" + versionFilePath + "' was not found.";
			}
			Version verPublished;
			if (!Version.TryParse(File.ReadAllText(versionFilePath).Trim(), out verPublished))
			{
				return "The version file '" + versionFilePath + "' does not hold a version.";
			}
			int s32Compare = verPublished.CompareTo(ProductVersion);
			if (s32Compare > 0)
			{
				return "Version " + verPublished + " is available; this is version " + ProductVersion + ".";
			}
			if (s32Compare < 0)
			{
				return "This version (" + ProductVersion + ") is newer than the published version (" + verPublished + ").";
			}
			return "This is the latest version (" + ProductVersion + ").";
		}

		public void ShowUpdateCheck(IWin32Window owner, string versionFilePath)
		{
			MessageBox.Show(owner, CheckForUpdates(versionFilePath), ProductName + " Updates", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// The help file: README.md beside the executable.
		/// </summary>
		public string HelpPath
		{
			get { return Path.Combine(ExeDirectory, "README.md"); }
		}

		public void ShowHelp(IWin32Window owner)
		{
			if (File.Exists(HelpPath))
			{
				try
				{
					Process.Start(new ProcessStartInfo(HelpPath) { UseShellExecute = true });
				}
				catch (System.ComponentModel.Win32Exception)
				{
					// No program is registered to open the file: say where it is.
					MessageBox.Show(owner, "The help is in '" + HelpPath + "'.", ProductName + " Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show(owner, "No help file was found at '" + HelpPath + "'.", ProductName + " Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		#endregion
	}
}
