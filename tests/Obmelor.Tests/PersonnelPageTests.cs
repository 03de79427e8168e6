using System.Data;
using System.Runtime.Serialization;
using Obmelor.Web.Controllers;
using VelriRex.KnownObjects;
using Xunit;

namespace Obmelor.Tests
{
    /// <summary>The personnel page's badge edits, as its controller keeps them.</summary>
    public class PersonnelPageTests
    {
        [Fact]
        public void ABadgeNumberChangedAfterAnAccessGroupWasTakenOffGoesIntoTheGroupsLeft()
        {
            var controller = (PersonnelController)FormatterServices.GetUninitializedObject(typeof(PersonnelController));
            controller.bc = new BusinessLayerClass();
            DataTable access = controller.bc.WriteData.Data.Tables.Add("BadgeAccess");
            access.Columns.Add("Badge", typeof(long));
            access.Columns.Add("Facility", typeof(int));
            access.Rows.Add(100L, 12);
            access.Rows.Add(100L, 12);
            access.AcceptChanges();
            controller.Badge = 100;
            access.Rows[0].Delete();

            controller.UpdateBadgeFields(200);

            Assert.Equal(200L, access.Rows[1]["Badge"]);
            Assert.Equal(DataRowState.Deleted, access.Rows[0].RowState);
        }
    }
}
