/*
 * Holds a flat copy of a cached operator login, which LoginCache writes to and reads from XML. It
 * has public fields and a public parameterless constructor, the form that XmlSerializer reads and
 * writes.
 */
using System;

using VelriRex.KnownObjects;
using System.Collections.ObjectModel;


namespace VelriRex.Shell
{
	[Serializable()]
	public class LoginHolder
	{
		public LoginHolder()
		{ }

		/// <summary>
		/// SaveOperatorToCache overwrites this default with the save time.
		/// </summary>
		public DateTime DateSaved = DateTime.Now;
		public Guid OperatorID = Guid.Empty;
		public Guid RoleID = Guid.Empty;
		public string FirstName = string.Empty;
		public string LastName = string.Empty;
		public string LoginName = string.Empty;
		/// <summary>
		/// No default is set, so this and AllPlugins stay null unless they are assigned.
		/// </summary>
		public Collection<string> Plugins;
		public Collection<string> AllPlugins;
		public ThreatLevel MaxThreatLevel = ThreatLevel.NotSet;
		public bool CanChangeThreatLevel;
		/// <summary>
		/// Holds the hashed password, not the plain text.
		/// </summary>
		public string Password = string.Empty;
		public ClientAppDisplayType PreferredDisplayType = ClientAppDisplayType.Window;
		public int LanguageId = 1;
		public int AutoLoggOffTime;
		public int AutoAckTime;
		public bool DisableLogoff;
		public bool IsAdmin;
		public int EventCount;
		public int LoginAttempts;
		public DateTime LastLoginAttemptDt = DateTime.MinValue;
		public bool AdminPartition;
	}
}
