// Stand-in for the Tallatra.Licensing library (licence files, activation and registration), which
// can't be had. It always refuses: the provider grants no licence, activation, registration and
// unregistration fail, and no licence pack can be loaded or saved. Only the members 081 calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Tallatra.Licensing
{
    public class ExtendedLicenseProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            if (allowExceptions)
                throw new LicenseException(type, instance, "No licence can be granted: the licensing library is not available.");
            return null;
        }
    }

    public abstract class Limit
    {
    }

    public class TrialLimit : Limit
    {
        public DateTime Ends { get; set; }
    }

    public class ActivationLimit : Limit
    {
        public DateTime GracePeriod { get; set; }

        /// <summary>Activation always fails (0).</summary>
        public int Activate(Type licensedType)
        {
            return 0;
        }
    }

    public class ExtendedLicense : License
    {
        private ExtendedLicense() { }

        public override string LicenseKey => string.Empty;
        public bool IsTrial => false;
        public bool IsActivated => false;
        public bool IsActivation => false;
        public bool ProfileMismatch => false;
        public string InvalidReason => "No licence: the licensing library is not available.";
        public string SerialNumber => string.Empty;
        public Dictionary<string, string> Values { get; } = new Dictionary<string, string>();
        public Dictionary<string, string> MetaValues { get; } = new Dictionary<string, string>();
        public List<Limit> Limits { get; } = new List<Limit>();
        public ExtendedLicensePack LicensePack => null;
        public string SurrogateLicensePack { get; set; }

        public Limit GetLimit(Type limitType)
        {
            return null;
        }

        public bool ShowRegistrationForm()
        {
            return false;
        }

        public bool UnregisterFromServer(bool removeLocal, string keyFile)
        {
            return false;
        }

        public override void Dispose()
        {
        }
    }

    public class ExtendedLicensePack : ICloneable
    {
        public string Location { get; private set; }
        public bool SaveToShared { get; private set; }

        public void FromXmlString(string xml)
        {
            throw new LicenseException(typeof(ExtendedLicensePack), this, "Licence packs can't be read: the licensing library is not available.");
        }

        public void Save() { Save(Location, false); }
        public void Save(bool overwrite) { Save(Location, overwrite); }
        public void Save(string location) { Save(location, false); }

        public void Save(string location, bool overwrite)
        {
            throw new LicenseException(typeof(ExtendedLicensePack), this, "Licence packs can't be saved: the licensing library is not available.");
        }

        public void Clear()
        {
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    public static class DebugInfoProvider
    {
        public static void AddDebugInfo(string info)
        {
            System.Diagnostics.Trace.WriteLine(info);
        }
    }
}

namespace Tallatra.Licensing.Configuration
{
    public static class ConfigSettings
    {
        public static bool RunningAsService => !Environment.UserInteractive;
    }
}
