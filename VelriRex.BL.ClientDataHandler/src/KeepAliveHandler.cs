/*
 * Keeps this client checked in with the server: a lazily built singleton starts a five-second
 * timer, and each tick calls ClientData.KeepAliveCheckIn. RegReader keeps a per-application
 * LastShutdown value under the current user's registry hive, which sets the startup delay.
 */
using System;

using System.Timers;
using System.Threading;
using Microsoft.Win32;
using VelriRex.KnownObjects;


namespace VelriRex.BL.ClientDataHandler
{
	public sealed class KeepAliveHandler
	{
		private static volatile KeepAliveHandler _keepAlive;
		private static object syncRoot = new Object();

		private ClientAppType clientAppType;
		private System.Timers.Timer _keepAliveTimer = null;
		private object _lock = new object();

		private KeepAliveHandler() { }

		/// <summary>
		/// Double-checked locking; the volatile field keeps the unlocked read from seeing a
		/// half-built instance.
		/// </summary>
		public static KeepAliveHandler Instance
		{
			get
			{
				if (_keepAlive == null)
				{
					lock (syncRoot)
					{
						if (_keepAlive == null)
							_keepAlive = new KeepAliveHandler();
					}
				}
				return _keepAlive;
			}
		}

		/// <summary>
		/// Every call replaces the application type used by later ticks, but only the first call
		/// creates a timer.
		/// </summary>
		public void CreateTimer(ClientAppType apptype)
		{
			clientAppType = apptype;
			StartKeepAliveTimer();
		}

		private void StartKeepAliveTimer()
		{
			lock (_lock)
			{
            if (_keepAliveTimer == null)
			{
				// A stored 0 delays the first check-in by ten seconds while _lock is held. A
				// missing or unreadable value also reads as 0 and gets the same delay.
				if (RegReader.ReadShutdownStatus(clientAppType.ToString()) == 0)
					Thread.Sleep(10000);

				_keepAliveTimer = new System.Timers.Timer();
				_keepAliveTimer.Elapsed -= new ElapsedEventHandler(_keepAliveTimer_Elapsed);
				_keepAliveTimer.Elapsed += new ElapsedEventHandler(_keepAliveTimer_Elapsed);
				_keepAliveTimer.Interval = 5000;
				_keepAliveTimer.Start();

				// Checks in at once instead of waiting for the first tick. Writing 0 afterwards
				// means a later start that still finds 0 waits ten seconds.
				ClientData.KeepAliveCheckIn(clientAppType, Constants.MachineName);
				RegReader.WriteShutdownStatus(clientAppType.ToString(), 0);
			}
			}

		}

		/// <summary>
		/// With no SynchronizingObject set, ticks run on thread-pool threads. A check-in slower
		/// than five seconds can overlap the next one.
		/// </summary>
		private void _keepAliveTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			ClientData.KeepAliveCheckIn(clientAppType, Constants.MachineName);
		}
	}

	public static class RegReader
	{
		public static int ReadShutdownStatus(string serviceName)
		{
			int shutdownStatus = 0;
			RegistryKey rKey = null;
			try
			{
				rKey = Registry.CurrentUser.OpenSubKey("Software\\Tallatra Access\\Services\\" + serviceName);
				if (rKey != null)
				{
					object retValue = rKey.GetValue("LastShutdown");
					// A value that is not a DWORD makes this cast throw, and the catch leaves the
					// result at 0.
					shutdownStatus = (int)retValue;
				}
			}
			catch { }
			finally
			{
				if (rKey != null)
					rKey.Close();
			}
			return shutdownStatus;
		}

		public static void WriteShutdownStatus(string serviceName, int status)
		{
			try
			{

				RegistryKey regKey = Registry.CurrentUser;
				if (regKey != null)
				{
					RegistryKey myKey = regKey.CreateSubKey("Software\\Tallatra Access\\Services\\" + serviceName);
					if (myKey != null)
					{
						myKey.SetValue("LastShutdown", status, RegistryValueKind.DWord);
						myKey.Close();
					}
					regKey.Close();
				}
			}
			catch { }
		}
	}
}
