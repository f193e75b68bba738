/*
 * Sets up the renamer's Windows application: at startup and in ApplicationStartInstance, it parses
 * command-line paths into shortcuts and opens each one in a main form. ProcessFileList routes each
 * shortcut to an open form already at that directory, otherwise to the calling form, otherwise to
 * a new form. Both entry points show a blank main form when ProcessFileList created no new form.
 * Main launches the application in single-instance mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using WelmeLio.ApplicationCore.Common;
using WelmeLio.ApplicationCore.Common.ErrorHandling;
using WelmeLio.ApplicationCore.Common.ErrorHandlers;
using WelmeLio.ApplicationCore.Forms;
using WelmeLio.ApplicationCore.Forms.ErrorHandlers;
using WelmeLio.Core;
using WelmeLio.Core.Text;
using Welmelio.Renamer.Engine.Bits;
using Welmelio.Renamer.Engine.StartMethod;
using Welmelio.Renamer.WinGUI;

namespace WelmeLio.Renamer.WinGUI
{
	public class ExecutionContext : ExecutionContextForm
	{
		public ExecutionContext()
			: base("LITE,PRO_FULL")	// If the application is forced to run in a specific product version level - do so here
		{ }
		public static ExecutionContext Current
		{
			get { return (ExecutionContext)ExecutionContextForm.Current; }
		}

		public string RuleSetPath
		{
			get
			{
				return Current.UserDataPath + @"\RuleSets";
			}
		}

		public override string ProductCode
		{
			get { return "RENAM"; }
		}

		protected override void ApplicationInitialise()
		{
			// Handlers are registered before any form is created or any file list is processed.
			this.ErrorHandlers.Add(new EnvironmentCapture());
			this.ErrorHandlers.Add(new ScreenCapture());
			this.ErrorHandlers.Add(new ErrorDialog());
			int s32RetVal;

			// Check for command line arguments
			s32RetVal = ProcessFileList(CommandLine.Entries, null);
			if (s32RetVal == 0)
			{
				Form_Main fMain = new Form_Main();

				Forms.Add(fMain);
				MakeFormVisible(fMain);
			}
			base.ApplicationInitialise();
		}
		public override int ApplicationStartInstance(string[] args)
		{
			int s32Return;


			// Check for command line parameters
			s32Return = this.ProcessFileList(args, null);

			// Did this start a new form? (No, but show a blank form).
			if (s32Return == 0)
			{
				Form_Main fMain = new Form_Main();

				this.Forms.Add(fMain);
				this.MakeFormVisible(fMain);
				// With arguments that yield no new form this returns 0; with no arguments at all
				// it returns 1.
				s32Return = (args.Length != 0) ? 0 : 1;
			}

			return s32Return;
		}

		public Int32 ProcessFileList(IEnumerable<String> astrFiles, Form_Main frmCaller)
		{
			Int32 s32RetVal = 0;
			Form_Main fMain;


			FileListParser parser = new FileListParser();
			foreach (String s in astrFiles)
				parser.AddPath(s);

			// Check for shortcuts
			IEnumerable<ShortCut> lstShortCuts = parser.GetShortcuts();
			foreach (ShortCut sc in lstShortCuts)
			{
				fMain = FindRenameLocation(sc.DirectoryPath);
				// The caller is used at most once, because it is set to null after its first use;
				// later unmatched shortcuts get new forms.
				if (fMain == null || fMain == frmCaller)
				{
					fMain = frmCaller;
					frmCaller = null;
				}
				if (fMain == null)
				{
					fMain = new Form_Main();
					this.Forms.Add(fMain);
					// Only new forms are counted: two shortcuts, one matching an open form and one
					// not, give 1.
					s32RetVal++;
				}
				fMain.OpenShortCut(sc);
				this.MakeFormVisible(fMain);
			}


			return s32RetVal;
		}

		private Form_Main FindRenameLocation(String strTestPath)
		{
			Form_Main fMain;
			// The first form whose current location matches the path wins; null if none does.
			for (int loop = 0; loop < this.Forms.Count; loop++)
			{
				fMain = (Form_Main)this.Forms[loop];
				if (fMain.IsCurrentLocation(strTestPath))
					return fMain;
			}
			return null;
		}

		[STAThread]
		static void Main(string[] args)
		{
			Embedded_Main(InstanceMode.SingleInstance, args);
		}
	}
}
