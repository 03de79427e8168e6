// The strongly typed resources of this assembly (file names of the scripts and schema snapshots that it runs
// beside itself), written for the Resources.resx beside this file.
namespace VelriRex.DataMigration.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("VelriRex.DataMigration.Properties.Resources", typeof(Resources).Assembly));

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>schema snapshot that the migration deploys: "caSnapshot211.snp".</summary>
        internal static string CA3000DBSNAPSHOT => ResourceManager.GetString("CA3000DBSNAPSHOT", Culture);
    }
}
