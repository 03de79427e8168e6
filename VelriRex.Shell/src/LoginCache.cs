/*
 * Keeps a per-machine copy of an operator's login so that a login can be checked against local
 * data. SaveOperatorToCache copies the operator's fields into a LoginHolder and writes it as XML
 * to isolated storage, in a file named after the lower-cased login name. GetOperatorFromCache
 * reads that file back and rebuilds an operator only if the hash of the given password matches the
 * stored hash and the record is under 48 hours old. Both methods close the store when they finish,
 * and they catch and ignore exceptions, so a failed read gives null.
 */
using System;
using System.Linq;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
using System.IO;

using VelriRex.KnownObjects;


namespace VelriRex.Shell
{
	/// <summary>
	/// This class is used for operator login NOT Active Directory 
	/// </summary>
	public static class LoginCache
	{
		/// <summary>
		/// Uses the machine-scoped store for this assembly, so every user account on the machine
		/// sees the same cached logins.
		/// </summary>
		private static IsolatedStorageFile GetIsoStore()
		{
			return IsolatedStorageFile.GetMachineStoreForAssembly();
		}

		/// <summary>
		/// Returns null for an empty name or password, a missing file, a wrong password, an expired
		/// record or any exception.
		/// </summary>
		public static CurrentOperatorClass GetOperatorFromCache(string loginName, string password)
		{
			if (string.IsNullOrEmpty(loginName) || string.IsNullOrEmpty(password))
			{
				return null;
			}
			CurrentOperatorClass op = null;
			try
			{
				IsolatedStorageFile store = GetIsoStore();
				try
				{
					StreamReader reader = null;
					try
					{
						// The pattern is the exact file name, so at most one file matches;
						// lower-casing means "Admin" and "admin" both look up admin.login.
						string[] files = store.GetFileNames(string.Format("{0}.login", loginName.ToLower()));
						if (files.Length > 0)
						{
							reader = new StreamReader(new IsolatedStorageFileStream(files[0], FileMode.Open, store));
							XmlSerializer theSerializer = new XmlSerializer(typeof(LoginHolder));
							object obj = theSerializer.Deserialize(reader);
							if (obj != null)
							{
								LoginHolder op2 = obj as LoginHolder;
								// For example, a record saved 50 hours ago gives TotalHours 50,
								// which fails the check below and leaves op null.
								TimeSpan ts = DateTime.Now - op2.DateSaved;
								// The stored Password is the hash written by SaveOperatorToCache,
								// so the hash of the supplied password is what gets compared.
								if (CurrentOperatorClass.GenerateHashedPassword(password) == op2.Password && ts.TotalHours < 48)
								{
									op = new CurrentOperatorClass(op2.OperatorID, op2.RoleID, op2.FirstName, op2.LastName,
										op2.LoginName, op2.Plugins, op2.AllPlugins, op2.MaxThreatLevel, op2.CanChangeThreatLevel,
										password, false, false, op2.PreferredDisplayType, op2.LanguageId, op2.AutoLoggOffTime, op2.AutoAckTime,
										op2.DisableLogoff, op2.IsAdmin, op2.EventCount, op2.LoginAttempts, op2.LastLoginAttemptDt, op2.AdminPartition);
								}
							}
						}
					}
					catch { }
					finally
					{
						if (reader != null)
						{
							reader.Close();
						}
					}
				}
				finally
				{
                    store.Close();
				}
			}
			catch { }
			return op;
		}

		/// <summary>
		/// Does nothing when oper is null or has no login name.
		/// </summary>
		public static void SaveOperatorToCache(CurrentOperatorClass oper)
		{
			if (oper != null && !string.IsNullOrEmpty(oper.OperatorLoginName))
			{
				LoginHolder op2 = new LoginHolder();
				// This timestamp is where GetOperatorFromCache starts counting the 48-hour limit.
				op2.DateSaved = DateTime.Now;
				op2.OperatorID = oper.OperatorId;
				op2.RoleID = oper.RoleId;
				op2.FirstName = oper.OperatorFirstName;
				op2.LastName = oper.OperatorLastName;
				op2.LoginName = oper.OperatorLoginName;
				op2.Plugins = oper.AuthorizedPlugins;
				op2.MaxThreatLevel = oper.MaxThreatLevel;
				op2.CanChangeThreatLevel = oper.CanChangeThreatLevel;
				op2.Password = oper.HashedPassword;
				op2.PreferredDisplayType = oper.PreferredDisplayType;
				op2.AutoLoggOffTime = oper.AutoLogOffTime;
				op2.AutoAckTime = oper.AutoAckTime;
				op2.LanguageId = oper.LanguageId;
				op2.AllPlugins = oper.AllPlugins;
				op2.DisableLogoff = oper.DisableLogoff;
				op2.IsAdmin = oper.IsAdmin;
				op2.EventCount = oper.EventCount;
				op2.LoginAttempts = oper.LoginAttempts;
				op2.LastLoginAttemptDt = oper.LastLoginAttemptDt;
				op2.AdminPartition = oper.AdminPartition;
				IsolatedStorageFile store = GetIsoStore();
				try
				{
					// An earlier file is deleted first because FileMode.CreateNew below throws if
					// the file already exists.
					string[] files = store.GetFileNames(string.Format("{0}.login", op2.LoginName.ToLower()));
					if (files.Length > 0)
					{
						//file is here from earlier login; use files[0].contains fails, because ad.login contains admin.login so we get a owrong file,
                        store.DeleteFile(files[0]);
					}
					{
						using (StreamWriter writer = new StreamWriter(new IsolatedStorageFileStream(string.Format("{0}.login", op2.LoginName.ToLower()),
							System.IO.FileMode.CreateNew, store)))
						{
							XmlSerializer theSerializer = new XmlSerializer(typeof(LoginHolder));
							theSerializer.Serialize(writer, op2);
							writer.Flush();
						}
					}
				}
				catch { }
				finally
				{
					store.Close();
				}
			}
		}
	}
}
