using System;
using Xunit;

namespace VelriRex.DataMigration.Tests
{
    public class SnapshotTests
    {
        [Fact]
        public void TheSnapshotBesideTheProgramGivesItsSchemaVersion()
        {
            // the version that the program prints beside the database's ("snapshot version ...")
            Type type = Type.GetType("VelriRex.DataMigration.caDatabaseClass, VelriRex.DataMigration");
            Assert.Equal(300, (int)type.GetMethod("GetSnapShotVersion").Invoke(Activator.CreateInstance(type, true), null));
        }
    }
}
