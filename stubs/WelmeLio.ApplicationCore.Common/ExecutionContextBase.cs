// Stand-in for the maker's WelmeLio.ApplicationCore.Common library: the execution context shared by
// console and forms programs (product details, executable folder, per-user data folder and settings,
// parsed command line, licence checks, error handlers, Trace output to the console).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using WelmeLio.ApplicationCore.Common.ErrorHandling;

namespace WelmeLio.ApplicationCore.Common
{
	public abstract class ExecutionContextBase
	{
		private readonly Assembly _assembly;
		private string _userDataPath;

		/// <summary>
		/// productLevels lists, comma separated, the product levels (licence roles) the program can run at.
		/// </summary>
		protected ExecutionContextBase(string productLevels)
		{
			_assembly = GetType().Assembly;
			ProductLevels = new ReadOnlyCollection<string>((productLevels ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
			CommandLine = new CommandLineParser();
			ErrorHandlers = new ErrorHandlerCollection(this);
			UserSettings = new UserSettings(string.Empty);
			// The maker's licence store is not part of the stand-in: no licence is ever held.
			Licenses = new ReadOnlyCollection<string>(new string[0]);
		}

		public abstract string ProductCode { get; }

		/// <summary>
		/// Whether the program may run from a copied folder (the exported batch-script package).
		/// </summary>
		public virtual bool AllowPortable
		{
			get { return false; }
		}

		public IList<string> ProductLevels { get; }

		public string ProductName
		{
			get
			{
				AssemblyProductAttribute product = _assembly.GetCustomAttribute<AssemblyProductAttribute>();
				return (product != null && !string.IsNullOrEmpty(product.Product)) ? product.Product : ExeName;
			}
		}

		public Version ProductVersion
		{
			get { return _assembly.GetName().Version; }
		}

		/// <summary>
		/// The executable's own folder (CodeBase), also when a host runs a shadow copy of it.
		/// </summary>
		public string ExeDirectory
		{
			get { return Path.GetDirectoryName(new Uri(_assembly.CodeBase).LocalPath); }
		}

		public string ExeName
		{
			get { return Path.GetFileNameWithoutExtension(_assembly.Location); }
		}

		/// <summary>
		/// The per-user data folder of this product (application data\WelmeLio\product code), created on first use.
		/// </summary>
		public string UserDataPath
		{
			get
			{
				if (_userDataPath == null)
				{
					string strPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WelmeLio", ProductCode);
					Directory.CreateDirectory(strPath);
					_userDataPath = strPath;
				}
				return _userDataPath;
			}
		}

		public UserSettings UserSettings { get; }

		public CommandLineParser CommandLine { get; }

		public ErrorHandlerCollection ErrorHandlers { get; }

		/// <summary>
		/// The licences held, by description.
		/// </summary>
		public IList<string> Licenses { get; }

		public virtual bool LicenseCheckNeeded()
		{
			return true;
		}

		/// <summary>
		/// True when a licence is held; with none held the check refuses.
		/// </summary>
		public bool CheckLicenses()
		{
			return Licenses.Count > 0;
		}

		/// <summary>
		/// True when a held licence grants this one product level. No licence is held, so no level is granted.
		/// </summary>
		public bool HasRoleSingle(string role)
		{
			return false;
		}

		/// <summary>
		/// Sends Trace output to the console (once).
		/// </summary>
		protected static void TraceToConsole()
		{
			if (!Trace.Listeners.OfType<ConsoleTraceListener>().Any())
			{
				Trace.Listeners.Add(new ConsoleTraceListener());
			}
			Trace.AutoFlush = true;
		}

		/// <summary>
		/// Creates the entry assembly's execution context: its one concrete subclass of T.
		/// </summary>
		protected static T CreateEntryContext<T>() where T : ExecutionContextBase
		{
			Assembly asmEntry = Assembly.GetEntryAssembly();
			Type tContext = asmEntry.GetTypes().FirstOrDefault(t => typeof(T).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);
			if (tContext == null)
			{
				throw new InvalidOperationException("No " + typeof(T).Name + " found in " + asmEntry.GetName().Name);
			}
			return (T)Activator.CreateInstance(tContext);
		}
	}
}
