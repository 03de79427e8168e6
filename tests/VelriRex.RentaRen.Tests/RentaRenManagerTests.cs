using System.IO;
using Xunit;

namespace VelriRex.RentaRen.Tests
{
    public class RentaRenManagerTests
    {
        [Fact]
        public void LicenceFileIsRefusedAndNoDongleIsFound()
        {
            // A licence file is present, so the check goes through the licence provider, which
            // grants nothing; the HASP key is not there either.
            string file = SoftwareLicenseDef.LicenseFilePath;
            bool created = !File.Exists(file);
            Directory.CreateDirectory(SoftwareLicenseDef.LicenseDir);
            if (created)
                File.WriteAllText(file, "<License/>");
            try
            {
                RentaRenManager manager = new RentaRenManager();

                Assert.Equal(LicenseStatus.Invalid, manager.LicenseStatus);
                Assert.False(manager.IsLicenseValid());
                Assert.Null(manager.CurrentLicense);
                Assert.False(manager.NeedsActivation);
            }
            finally
            {
                if (created)
                    File.Delete(file);
            }
        }
    }
}
