/*
 * Finds the machine-wide license file when an instance is built, validates it through the license
 * provider named on the class, and turns the outcome into a status plus feature counts held in
 * base class fields. Later calls work on the extended license found then: activating it against
 * its activation limit, registering it and saving its pack, or unregistering it from the server,
 * clearing the pack and adding its serial to a banned list. The banned list is a per-machine
 * isolated storage file with one serial per line. The constructor marks a license whose serial
 * appears in that list as Invalid.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.Specialized;

using System.IO;
using System.IO.IsolatedStorage;

using Tallatra.Licensing;
using Tallatra.Licensing.Configuration;
using System.Windows.Forms;

using System.Xml.Serialization;

namespace VelriRex.RentaRen
{
	/// <summary>
	/// LicenseManager.IsValid in the constructor finds this provider through the attribute, so the
	/// provider decides how the license file is read and checked.
	/// </summary>
	[LicenseProvider(typeof(ExtendedLicenseProvider))]
	public class SoftwareLicenseDef : BaseLicenseObj
	{
		private VelriRex.Logging.ILog Log = VelriRex.Logging.Logger.GetLogger<SoftwareLicenseDef>();
		/// <summary>
		/// _license holds whatever the provider returned; _exLic points to the same object once it
		/// is known to be an extended license, and while _exLic is null most members below fall
		/// back to false or 0.
		/// </summary>
		private License _license = null;
		private ExtendedLicense _exLic = null;
		/// <summary>
		/// Both are filled only on failure: from the reason the extended license reports, from an
		/// exception message, or when the serial is banned.
		/// </summary>
		public bool ProfileMismatch = false;
		public string LicenseError = null;

		public const string CardAccessLicenseDirectory = @"CardAccess";
		/// <summary>
		/// Built by LicenseDir on first read and reused after that.
		/// </summary>
		private static string licenseDir = "";
		public const string CardAccessLicenseFile = "CardAccess.lic";
		private const string _restrictedLicenseFile = "RestrictedLicenses.dat";

		/// <summary>
		/// Combines the machine-wide application data folder with CardAccess, so every user on the
		/// machine reads the same license file.
		/// </summary>
		public static string LicenseDir
		{
			get
			{
				if (licenseDir == "")
					licenseDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), CardAccessLicenseDirectory);

				return licenseDir;
			}
		}

		public static string LicenseFilePath { get {  return Path.Combine(LicenseDir, CardAccessLicenseFile); } }

		/// <summary>
		/// The order of steps matters: directory, file, provider validation, license kind, limits,
		/// counts, then the banned-list check, with any failure ending in LicenseStatus.Invalid.
		/// </summary>
		internal SoftwareLicenseDef()
			: base()
		{
			LogMessage("Licensing - SoftwareLicenseDef() constructor started.");

			m_licMethod = LicenseMethod.Software;

			// The directory is created up front so that later saves of the license pack have
			// somewhere to go.
			if (Directory.Exists(LicenseDir) == false)
			{
				try
				{
					LogMessage("Licensing - SoftwareLicenseDef(): License directory: " + LicenseDir + " not found and creating.");
					Directory.CreateDirectory(LicenseDir);
				}
				catch
				{
					LogMessage("Licensing - SoftwareLicenseDef(): Creating License directory: " + LicenseDir + " failed.");
					m_licStatus = LicenseStatus.Invalid;
					// Returning here skips every later check, so the counts keep the base class
					// defaults.
					return; //license status is invalid
				}
			}

			if (File.Exists(LicenseFilePath) == true)
			{
				LogMessage("Licensing - SoftwareLicenseDef(): License file name: " + LicenseFilePath + " found");
				try
				{
					// is valid should be performed before License file is checked.
					if (LicenseManager.IsValid(typeof(SoftwareLicenseDef), this, out _license))
					{
						LogMessage("Licensing - SoftwareLicenseDef(): Valid License found.");

						// Only an extended license carries the trial, activation and count values
						// read below; for any other license _exLic stays null.
						if (_license.GetType().IsAssignableFrom(typeof(ExtendedLicense)))
						{
							_exLic = (ExtendedLicense)_license;

							if (_exLic.IsTrial == true)
							{
								LogMessage("Licensing - SoftwareLicenseDef(): Trial License.");
								m_licStatus = LicenseStatus.ValidTrial;
								m_isTrial = true;

								// When the trial has no TrialLimit, the status stays ValidTrial
								// with no end date checked.
								TrialLimit tl = (TrialLimit)_exLic.GetLimit(typeof(TrialLimit));
								if (tl != null)
								{
									// Example: Ends one hour in the past makes the license
									// Invalid; Ends three days ahead stores that remaining span in
									// m_trialDaysLeft.
									if (tl.Ends < DateTime.Now)
									{
										LogMessage("Licensing - SoftwareLicenseDef(): Trial Expired");
										m_licStatus = LicenseStatus.Invalid;
									}
									else
									{
										m_trialDaysLeft = tl.Ends.Subtract(DateTime.Now);
										LogMessage(string.Format("Licensing - SoftwareLicenseDef(): {0} days left", m_trialDaysLeft));
									}

								}
							}
							else if (_exLic.IsActivated == false) //license is for activation and not activated yet.
							{
								LogMessage("Licensing - SoftwareLicenseDef(): License not activated");

								// ActivationDaysLeft truncates, so a grace period ending 0.5 days
								// from now gives 0 and is treated as expired here.
								if (this.ActivationDaysLeft > 0)
								{
									m_licStatus = LicenseStatus.ValidNotActivated;
								}
								else
								{
									m_licStatus = LicenseStatus.ValidActivationExpired;
									LogMessage("Licensing - SoftwareLicenseDef(): Activation Expired");
								}
							}
							else
								m_licStatus = LicenseStatus.ValidFull;

							// An expired trial skips this block, so its counts are never read.
							if (m_licStatus != LicenseStatus.Invalid)
							{
								m_serialNumber = _exLic.SerialNumber;
								// Text that is not a number makes Convert.ToInt32 throw, which
								// lands in the catch below and marks the license Invalid.
								m_softwareCode = System.Convert.ToInt32(_exLic.Values["SoftwareCode"]);
								m_workstationCount = System.Convert.ToInt32(_exLic.Values["WorkstationCount"]);
								m_comServerCount = System.Convert.ToInt32(_exLic.Values["ComServerCount"]);
								m_panelCount = System.Convert.ToInt32(_exLic.Values["PanelCount"]);
								m_readerCount = System.Convert.ToInt32(_exLic.Values["ReaderCount"]);
								m_comPortCount = System.Convert.ToInt32(_exLic.Values["ComPortCount"]);
								m_dvrCount = System.Convert.ToInt32(_exLic.Values["DvrCount"]);
								m_telratixServerCount = System.Convert.ToInt32(_exLic.Values["TelratixServerCount"]);
								m_scriptServerCount = System.Convert.ToInt32(_exLic.Values["ScriptServerCount"]);
								m_apiCount = System.Convert.ToInt32(_exLic.Values["APICount"]);
								m_pivCount = System.Convert.ToInt32(_exLic.Values["PIVCount"]);
								// Only text that Boolean.TryParse accepts, such as "True" or
								// "false", is used; anything else, for example "yes", gives false.
								if (!Boolean.TryParse(_exLic.Values["CentralStationReporting"], out m_CentralStationReporting))
									m_CentralStationReporting = false;

								// Now check if this this licence is banned.
								if (this.IsLicenseInBannedList(_exLic.SerialNumber) == true)
								{
									// The counts read above stay in their fields even though the
									// status becomes Invalid.
									m_licStatus = LicenseStatus.Invalid;
									this.LicenseError = "License is banned from this computer!";
									LogMessage("Licensing - SoftwareLicenseDef(): License banned from this computer!");
								}

							}
						}
						else  //not ExtendedLicense
							_exLic = null;
					}
					else //other reasons Eg: file not found.
					{
						LogMessage("Licensing - SoftwareLicenseDef(): Is valid failed.");

						// The provider may still hand back the rejected license, and its reason
						// and profile flag are kept for callers to show.
						if (_license != null && _license.GetType().IsAssignableFrom(typeof(ExtendedLicense)))
						{
							LicenseError = (_license as ExtendedLicense).InvalidReason;
							ProfileMismatch = (_license as ExtendedLicense).ProfileMismatch;
						}

						_exLic = null;
						_license = null;
						m_licStatus = LicenseStatus.Invalid;
					}
				}
				catch (Exception ex)
				{
					// Any exception during validation leaves no license objects held and the
					// status Invalid.
					_exLic = null;
					_license = null;
					m_licStatus = LicenseStatus.Invalid;
					LicenseError = ex.Message;

					string log = string.Format("Licensing - SoftwareLicenseDef(): Error: {0}. ", ex.Message);

					if (ex.InnerException != null)
						log += string.Format("\nInner Exception: {0}", ex.InnerException.Message);

					if (Log != null)
						Log.Error(log);

				}
			}
			else
			{
				LogMessage("Licensing - SoftwareLicenseDef(): License file name: " + LicenseFilePath + " not found");
				m_licStatus = LicenseStatus.Invalid;
			}
			LogMessage("Licensing - SoftwareLicenseDef() constructor completed.");
		}

		/// <summary>
		/// Only _license is disposed; _exLic refers to the same object.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_license != null)
				{
					_license.Dispose();
					_license = null;
				}

			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Reads the Registered meta value that RegisterLicense writes; missing or empty text gives
		/// false, and text Convert.ToBoolean rejects is caught and also gives false.
		/// </summary>
		public override bool IsRegistered
		{
			get
			{
				if (_exLic != null)
				{
					string registered = _exLic.MetaValues["Registered"];
					if (!string.IsNullOrEmpty(registered))
					{
						try
						{
							return Convert.ToBoolean(registered);
						}
						catch
						{
							return false;
						}
					}
				}

				return false;
			}
		}

		/// <summary>
		/// True only when an extended license was found and is not yet activated; with no extended
		/// license it is false.
		/// </summary>
		public bool NeedsActivation
		{
			get
			{
				if (Log != null && Log.IsDebugEnabled)
					Log.DebugFormat("Licensing - NeedsActivation get started.");

				bool returnValue = false;

				if (_exLic != null)
				{
					returnValue = !_exLic.IsActivated;

				}
				else
					returnValue = false;

				if (Log != null && Log.IsDebugEnabled)
					Log.DebugFormat("Licensing - NeedsActivation get completed. returnValue: {0}", returnValue);

				return returnValue;
			}
		}
		/// <summary>
		/// Note: This value is valid only if NeedsActivation is true (i.e there is an activation limit for the license).
		/// If the value is zero or less License has already expired. If positive its number of days left.
		/// </summary>

		public int ActivationDaysLeft
		{
			get
			{
				if (Log != null && Log.IsDebugEnabled)
					Log.DebugFormat("Licensing - ActivationDaysLeft get started.");

				int returnValue = 0;

				if (_exLic != null)
				{
					ActivationLimit al = GetActivationLimit();

					if (al != null)
					{
						// TotalDays is truncated toward zero: 2.7 days left gives 2, and a grace
						// period 1.3 days past gives -1.
						returnValue = (int)((al.GracePeriod - DateTime.UtcNow).TotalDays);
					}
					else
						returnValue = 0;
				}
				else
					returnValue = 0;

				if (Log != null && Log.IsDebugEnabled)
					Log.DebugFormat("Licensing - ActivationDaysLeft get completed. returnValue: {0}", returnValue);

				return returnValue;
			}
		}

		/// <summary>
		/// Returns the first ActivationLimit among the license limits, or null when there is none
		/// or no extended license.
		/// </summary>
		protected ActivationLimit GetActivationLimit()
		{
			if (Log != null && Log.IsDebugEnabled)
				Log.DebugFormat("Licensing - GetActivationLimit() started");

			ActivationLimit al = null;

			if (_exLic != null)
			{
				foreach (Limit limit in _exLic.Limits)
				{
					if (limit is ActivationLimit)
					{
						al = limit as ActivationLimit;
						break;
					}
				}
			}

			if (Log != null && Log.IsDebugEnabled)
				Log.DebugFormat("Licensing - GetActivationLimit() completed");


			return al;
		}

		/// <summary>
		/// Compares the serial case-insensitively against each line of the banned file in isolated
		/// storage; a missing file, or a read error that is logged and swallowed, gives false.
		/// </summary>
		protected bool IsLicenseInBannedList(string serialNumber)
		{
			if (Log != null && Log.IsDebugEnabled)
				Log.DebugFormat("Licensing - IsLicenseInBannedList(serialNumber: {0}) started", serialNumber);

			bool result = false;

			try
			{
				IsolatedStorageFile isoStore = GetIsoStore();

				try
				{
					StreamReader reader = null;

					try
					{
						// Used as an existence check: an empty array means nothing has been banned
						// yet.
						string[] fileNames = isoStore.GetFileNames(_restrictedLicenseFile);

						if (fileNames.Length != 0)
						{
							reader = new StreamReader(new IsolatedStorageFileStream(_restrictedLicenseFile, FileMode.Open, isoStore));

							bool bRead = false;
							while (false == bRead)
							{
								string line = reader.ReadLine();
								if (null != line)
								{
									// Example: a stored line "ab12" matches the serial "AB12".
									if (line.ToLower().Equals(serialNumber.ToLower()))
									{
										result = true;
										break;
									}
								}
								else
								{
									bRead = true;
								}
							}

							reader.Close();
						}
					}
					catch (Exception err)
					{
						if (Log != null)
							Log.DebugFormat("Licensing - IsLicenseInBannedList(serialNumber: {0}) Error: {1}", serialNumber, err);
					}
				}
				finally
				{
					// The store is closed whether or not reading succeeded.
					isoStore.Close();
				}
			}
			catch (Exception err)
			{
				// Reached when the store itself cannot be opened; a message box is shown only in
				// an interactive session.
				if (Environment.UserInteractive) MessageBox.Show("Exception in IsLicenseInBannedList: " + Environment.NewLine + err.Message);
				if (Log != null)
					Log.DebugFormat("Licensing - IsLicenseInBannedList(serialNumber: {0}) Error: {1}", serialNumber, err);
			}

			if (Log != null && Log.IsDebugEnabled)
				Log.DebugFormat("Licensing - IsLicenseInBannedList(serialNumber: {0}) completed. result: {1}", serialNumber, result);

			return result;
		}

		/// <summary>
		/// The machine-scoped store for this assembly, so the banned list is shared by every user
		/// of the machine.
		/// </summary>
		private IsolatedStorageFile GetIsoStore()
		{
			IsolatedStorageFile isoStore = IsolatedStorageFile.GetMachineStoreForAssembly();
			return isoStore;
		}

		/// <summary>
		/// Rewrites the banned file as its existing lines plus the new serial, each kept once.
		/// </summary>
		protected void WriteLicenseToBannedList(string serialNumber)
		{
			if (Log != null && Log.IsDebugEnabled)
				Log.DebugFormat("Licensing - WriteLicenseToBannedList(serialNumber: {0}) started", serialNumber);

			try
			{
				IsolatedStorageFile isoStore = GetIsoStore();

				try
				{
					StringCollection fileContents = new StringCollection();

					string[] fileNames = isoStore.GetFileNames(_restrictedLicenseFile);

					StreamWriter writer;

					// if not empty
					if (fileNames.Length != 0)
					{
						StreamReader reader = new StreamReader(new IsolatedStorageFileStream(_restrictedLicenseFile, FileMode.Open, isoStore));
						while (false == reader.EndOfStream)
						{
							string line = reader.ReadLine();
							// Duplicates are dropped by exact, case-sensitive match, so "AB12" and
							// "ab12" would both be kept.
							if (null != line)
								if (false == fileContents.Contains(line))
									fileContents.Add(line);
						}

						reader.Close();

						// The old file must be deleted first because FileMode.CreateNew below
						// throws if the file already exists.
						isoStore.DeleteFile(_restrictedLicenseFile);
					}

					if (false == fileContents.Contains(serialNumber))
						fileContents.Add(serialNumber);

					writer = null;

					try
					{
						writer = new StreamWriter(new IsolatedStorageFileStream(_restrictedLicenseFile, FileMode.CreateNew, isoStore));

						foreach (string line in fileContents)
							writer.WriteLine(line);

						writer.Close();
					}
					catch (Exception err)
					{
						if (Log != null)
							Log.DebugFormat("Licensing - WriteLicenseToBannedList(serialNumber: {0}) Error: {1}", serialNumber, err);
					}
				}
				finally
				{
					isoStore.Close();
				}
			}
			catch (Exception err)
			{
				if (Environment.UserInteractive) MessageBox.Show("Exception in WriteLicenseToBannedList: " + Environment.NewLine + err.Message);
				if (Log != null)
					Log.DebugFormat("Licensing - WriteLicenseToBannedList(serialNumber: {0}) Error: {1}", serialNumber, err);
			}

			if (Log != null && Log.IsDebugEnabled)
				Log.DebugFormat("Licensing - WriteLicenseToBannedList(serialNumber: {0}) completed", serialNumber);
		}

		/// <summary>
		/// Returns 1 for success and 0 for failure; for an activation license the value comes
		/// straight from ActivationLimit.Activate.
		/// </summary>
		public override int ActivateLicense()
		{
			if (Log != null && Log.IsDebugEnabled)
				Log.DebugFormat("Licensing - ActivateLicense() started");

			int result = 0; // 0 is failure, 1 is success.

			if (_exLic != null)
			{
				if (_exLic.IsActivated == false) //license not already activated.
				{
					if (_exLic.IsActivation == true) // license is for Activation.
					{
						ActivationLimit al = GetActivationLimit();

						if (al != null)
						{
							// Without an ActivationLimit an activation license cannot be
							// activated, so the result stays 0.
							result = al.Activate(typeof(SoftwareLicenseDef));
						}
						else
							result = 0;
					}
					else //For no restriction -> Unlimited license.
						result = 1;
				}
				else //already activated.
					result = 1;
			}
			else
			{
				result = 0;
			}

			if (Log != null && Log.IsDebugEnabled)
				Log.DebugFormat("Licensing - ActivateLicense() completed. result: {0}", result);

			return result;
		}

		/// <summary>
		/// Shows the registration form and, when it returns true, records the registration in the
		/// license pack and saves it.
		/// </summary>
		public override bool RegisterLicense()
		{
			if (Log != null && Log.IsDebugEnabled)
				Log.DebugFormat("Licensing - RegisterLicense() started");

			bool result = false;

			if (_exLic != null)
			{
				bool res = _exLic.ShowRegistrationForm();
				if (res == true)
				{
					// Convert.ToString(true) stores "True", which IsRegistered later parses back
					// to true.
					_exLic.MetaValues["Registered"] = Convert.ToString(true);

					ExtendedLicensePack lp = _exLic.LicensePack;
					lp.Save();
					// Skipped when running as a service, where there is no user to see the
					// message.
					if (!ConfigSettings.RunningAsService)
						MessageBox.Show("License Registered!");
				}
				result = res;
			}
			else
				result = false;

			if (Log != null && Log.IsDebugEnabled)
				Log.DebugFormat("Licensing - RegisterLicense() completed. result: {0}", result);

			return result;
		}

		/// <summary>
		/// Unregisters from the server, then empties and saves the local pack and bans the serial
		/// so that a later constructor rejects this license.
		/// </summary>
		public override bool UnregisterLicense()
		{
			if (Log != null && Log.IsDebugEnabled)
				Log.DebugFormat("Licensing - UnregisterLicense() started");

			bool result = false;

			if (_exLic != null)
			{
				// The second argument is this assembly's simple name with ".lsk" appended.
				bool res = _exLic.UnregisterFromServer(true, typeof(SoftwareLicenseDef).Assembly.GetName().Name + ".lsk");
				if (res == true)
				{
					try
					{
						// The serial and pack are taken before the fields are cleared, because
						// both are needed afterwards.
						string serialNumber = _exLic.SerialNumber;

						ExtendedLicensePack lp = _exLic.LicensePack;

						_exLic = null;
						_license = null;
						lp.Clear();
						lp.Save();

						// The banned-list check avoids a needless rewrite when the serial is
						// already listed.
						if (false == this.IsLicenseInBannedList(serialNumber))
							this.WriteLicenseToBannedList(serialNumber);
					}
					catch
					{
						// A failure in the local cleanup is reported as false.
						res = false;
					}
				}
				result = res;
			}
			else
				result = false;

			if (Log != null && Log.IsDebugEnabled)
				Log.DebugFormat("Licensing - UnregisterLicense() completed. result: {0}", result);

			return result;
		}

		/// <summary>
		/// Replaces the license pack with one loaded from XML, saved where the current pack lives;
		/// any exception gives false.
		/// </summary>
		public bool SaveNewSoftLicPack(string licensePackXML)
		{
			if (Log != null && Log.IsDebugEnabled)
				Log.DebugFormat("Licensing - SaveNewSoftLicPack() started");

            ExtendedLicensePack newLicPack;
            string location;
            bool saveToShared;

			try
			{
                // Cloning keeps the current pack untouched, and the location and shared flag are
                // read from it before the XML is loaded.
                newLicPack = _exLic.LicensePack.Clone() as ExtendedLicensePack;
                location = newLicPack.Location;
                saveToShared = newLicPack.SaveToShared;
                newLicPack.FromXmlString(licensePackXML);

				if (saveToShared)
				{
					newLicPack.Save(location, true);
				}
				else
				{
					newLicPack.Save(true);
				}

				// Points the extended license at the newly saved pack.
				_exLic.SurrogateLicensePack = newLicPack.Location;
				return true;
			}
			catch
			{
				return false;
			}

		}
		

		/// <summary>
		/// Returns every banned serial in lower case; a missing file gives an empty list, and a
		/// read error returns whatever was read before it.
		/// </summary>
		public List<string> GetBannedSerialNumbers()
		{
			if (Log != null && Log.IsDebugEnabled)
				Log.DebugFormat("Licensing - GetBannedSerialNumbers() started");

			List<string> result = new List<string>();

			try
			{
				IsolatedStorageFile isoStore = GetIsoStore();

				try
				{
					StreamReader reader = null;

					try
					{
						string[] fileNames = isoStore.GetFileNames(_restrictedLicenseFile);

						if (fileNames.Length != 0)
						{
							reader = new StreamReader(new IsolatedStorageFileStream(_restrictedLicenseFile, FileMode.Open, isoStore));

							bool bRead = false;
							while (false == bRead)
							{
								string line = reader.ReadLine();
								if (null != line)
								{
									result.Add(line.ToLower());
								}
								else
								{
									bRead = true;
								}
							}

							reader.Close();
						}
					}
					catch { }
				}
				finally
				{
					isoStore.Close();
				}
			}
			catch (Exception err)
			{
				if (Environment.UserInteractive) MessageBox.Show("Exception in GetBannedSerialNumbers: " + Environment.NewLine + err.Message);
				if (Log != null)
					Log.DebugFormat("Licensing - GetBannedSerialNumbers() Error: {0}", err);
			}

			if (Log != null && Log.IsDebugEnabled)
				Log.DebugFormat("Licensing - GetBannedSerialNumbers() completed");

			return result;
		}
		/// <summary>
		/// Writes only when debug logging is on, so the constructor's progress messages cost
		/// nothing otherwise.
		/// </summary>
		private void LogMessage(string message)
		{
			if (Log != null && Log.IsDebugEnabled)
				Log.Debug(message);
		}
	}
}
