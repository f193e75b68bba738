// Stand-in for the maker's WelmeLio.ApplicationCore.Forms library: the single-instance hand-over. The
// running copy listens on a loopback TCP port and writes the port to "<exe name>.instance" in the user
// data folder; a later start connects, sends a product handshake and its arguments (existing paths made
// full), and exits once the running copy acknowledges them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WelmeLio.ApplicationCore.Forms
{
	internal sealed class SingleInstanceChannel : IDisposable
	{
		private const int TimeoutMilliseconds = 5000;

		private readonly TcpListener _listener;
		private readonly string _portFile;
		private readonly string _handshake;
		private readonly Action<string[]> _deliver;
		private readonly int _port;

		/// <summary>
		/// Starts listening; deliver receives each later start's arguments (on the listening thread).
		/// </summary>
		public SingleInstanceChannel(ExecutionContextForm context, Action<string[]> deliver)
		{
			_portFile = PortFile(context);
			_handshake = Handshake(context);
			_deliver = deliver;
			_listener = new TcpListener(IPAddress.Loopback, 0);
			_listener.Start();
			_port = ((IPEndPoint)_listener.LocalEndpoint).Port;
			File.WriteAllText(_portFile, _port.ToString());
			new Thread(Listen) { IsBackground = true, Name = "Single instance" }.Start();
		}

		private static string PortFile(ExecutionContextForm context)
		{
			return Path.Combine(context.UserDataPath, context.ExeName + ".instance");
		}

		private static string Handshake(ExecutionContextForm context)
		{
			return context.ProductCode + "|" + context.ExeName;
		}

		/// <summary>
		/// Hands args to a running copy; false when none answers (no port file, nothing listening, or
		/// not this program).
		/// </summary>
		public static bool SendToRunning(ExecutionContextForm context, string[] args)
		{
			string strPortFile = PortFile(context);
			int s32Port;
			if (!File.Exists(strPortFile) || !int.TryParse(File.ReadAllText(strPortFile).Trim(), out s32Port))
			{
				return false;
			}
			try
			{
				using (TcpClient oClient = new TcpClient())
				{
					oClient.Connect(IPAddress.Loopback, s32Port);
					oClient.ReceiveTimeout = TimeoutMilliseconds;
					oClient.SendTimeout = TimeoutMilliseconds;
					NetworkStream oStream = oClient.GetStream();
					BinaryWriter oWriter = new BinaryWriter(oStream, Encoding.UTF8);
					oWriter.Write(Handshake(context));
					oWriter.Write(args.Length);
					foreach (string strArg in args)
					{
						// Paths are made full here: the running copy has its own working directory.
						oWriter.Write((File.Exists(strArg) || Directory.Exists(strArg)) ? Path.GetFullPath(strArg) : strArg);
					}
					oWriter.Flush();
					return new BinaryReader(oStream, Encoding.UTF8).ReadBoolean();
				}
			}
			catch (SocketException)
			{
				return false;
			}
			catch (IOException)
			{
				return false;
			}
		}

		private void Listen()
		{
			while (true)
			{
				TcpClient oClient;
				try
				{
					oClient = _listener.AcceptTcpClient();
				}
				catch (SocketException)
				{
					return;
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				catch (InvalidOperationException)
				{
					return;
				}
				try
				{
					using (oClient)
					{
						oClient.ReceiveTimeout = TimeoutMilliseconds;
						oClient.SendTimeout = TimeoutMilliseconds;
						NetworkStream oStream = oClient.GetStream();
						BinaryReader oReader = new BinaryReader(oStream, Encoding.UTF8);
						if (oReader.ReadString() != _handshake)
						{
							continue;
						}
						int s32Count = oReader.ReadInt32();
						List<string> lstArgs = new List<string>();
						while (lstArgs.Count < s32Count)
						{
							lstArgs.Add(oReader.ReadString());
						}
						string[] astrArgs = lstArgs.ToArray();
						bool blnTaken = true;
						try
						{
							_deliver(astrArgs);
						}
						catch (InvalidOperationException)
						{
							// The UI is closing: the later start runs on its own.
							blnTaken = false;
						}
						new BinaryWriter(oStream, Encoding.UTF8).Write(blnTaken);
					}
				}
				catch (IOException)
				{ }
				catch (SocketException)
				{ }
			}
		}

		public void Dispose()
		{
			_listener.Stop();
			// The port file is left alone when a later copy has taken it over.
			try
			{
				if (File.Exists(_portFile) && File.ReadAllText(_portFile).Trim() == _port.ToString())
				{
					File.Delete(_portFile);
				}
			}
			catch (IOException)
			{ }
		}
	}
}
