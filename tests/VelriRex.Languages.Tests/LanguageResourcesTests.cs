using System.Data;
using System.Drawing;
using System.Globalization;
using VelriRex.Languages;
using Xunit;

namespace VelriRex.Languages.Tests
{
    public class LanguageResourcesTests
    {
        [Fact]
        public void TextComesBackByKeyAsTheDesignerGivesIt()
        {
            Assert.Equal("Source: Database", LanguageLoader.GetText("String_Source_Database"));
            Assert.Equal("Time & Schedules", LanguageLoader.GetText("String_TimeSchedulesAmp"));
            Assert.Equal("No event has been selected to create an activity link.\nSelect from one of the events.",
                LanguageLoader.GetText("ACLinkView_EventNameNoSelected"));
            // Keys are matched without regard to case; a colon is added only where the text has none.
            Assert.Equal("Lock:", LanguageLoader.GetText("string_lock", true));
            Assert.Equal("Source:", LanguageLoader.GetText("String_Source", true));
        }

        [Fact]
        public void TranslateTableTakesTheStringKeyAndKeepsTextWithoutOne()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("DisplayMember");
            dt.Rows.Add("Source Database");
            dt.Rows.Add("No Such & Text");
            LanguageHelper.TranslateTable(ref dt, "List", new[] { "DisplayMember" });
            Assert.Equal("Source: Database", dt.Rows[0][0]);
            Assert.Equal("No Such  Text", dt.Rows[1][0]);
        }

        [Fact]
        public void PicturesComeBackByName()
        {
            Assert.IsType<Bitmap>(ImageLoader.GetImage("Abort"));
            Assert.IsType<Icon>(ImageLoader.GetIcon("Community"));
            // A name that holds a string, not a picture, gives no image.
            Assert.Null(ImageLoader.GetImage("String_Source_Database"));
        }

        [Fact]
        public void MissingKeyTakesTheLoadersOwnPath()
        {
            Assert.Null(LanguageLoader.GetText("No_Such_Key"));
            Assert.Equal("Fallback", LanguageLoader.GetText("No_Such_Key_Either", "Fallback"));
            Assert.Equal("Value does not exist for ", LanguageLoader.GetText(null));
            Assert.Null(ImageLoader.GetImage("No_Such_Key"));
            Assert.Null(ImageLoader.GetIcon("Abort"));
        }

        [Fact]
        public void MissingKeyAskedFirstWithoutADefaultGivesTheDefaultLater()
        {
            Assert.Null(LanguageLoader.GetText("No_Such_Key_Asked_Twice"));
            Assert.Equal("Fallback", LanguageLoader.GetText("No_Such_Key_Asked_Twice", "Fallback"));
        }

        [Fact]
        public void DesignatorBeforeTheHourIsNotAddedAgain()
        {
            CultureInfo culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            culture.DateTimeFormat.LongTimePattern = "tt h:mm:ss";
            LanguageHelper.InitGlobalDateTimeFormat(culture);
            Assert.Equal("tt h:mm", LanguageHelper.GLOBAL_FORMAT_HOUR_MINUTE);
        }
    }
}
