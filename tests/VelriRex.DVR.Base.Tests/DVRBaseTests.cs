using System;
using System.Linq;
using VelriRex.DVR.Base;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.DVR.Base.Tests
{
    public class DVRBaseTests
    {
        [Fact]
        public void ControlManagerMakesTheControlOfEachSupportedVendor()
        {
            var manager = new DVRControlManager();
            var made = new[] { DVRTYPES.LUXRIOT, DVRTYPES.MILESTONE, DVRTYPES.PELCOVIDEOXP, DVRTYPES.SALIENT, DVRTYPES.VIDEOINSIGHT, DVRTYPES.HITRON }
                .Select(v => manager.CreateDVRControl("1", v)).ToList();

            Assert.Equal(new[] { "caLuxriotControl", "caMilestoneVideoControl", "caPelcoVideoXpert", "caSalientControl", "caVideoInsightControlRestful" },
                made.Take(5).Select(c => c.GetType().Name));
            Assert.All(made.Take(5), c => Assert.Equal("1", c.OperatorID));
            Assert.Equal(new[] { "Ganz Cortrol", "DVR caMilestoneView - [Milestone Series]", "PelcoVideoXp", "Salient Server - [Complete View]", "Video Insight" },
                made.Take(5).Select(c => ((IVideoInterface)c).GetDisplayName()));
            // A vendor without a control here gets none, which the video service checks for.
            Assert.Null(made[5]);
            made.Take(5).ToList().ForEach(c => c.Dispose());
        }

        [Fact]
        public void VendorRulesSwitchOffRecordingAndPresetFields()
        {
            var config = new DVRConfigurationClass();
            Func<DVRTYPES, string> fields = v => { var e = config.IsDVRControlEnabled((int)v); return $"{e.EnableForceRecording} {e.EnablePTZPreset}"; };

            Assert.Equal("False False", fields(DVRTYPES.HITRON));
            Assert.Equal("False True", fields(DVRTYPES.VIDEOINSIGHT));
            Assert.Equal("True True", fields(DVRTYPES.LUXRIOT));
        }

        class WindowControl : BaseUserControl
        {
            public string Window => $"{_fromTime:HH:mm:ss}-{_toTime:HH:mm:ss}";
        }

        [Fact]
        public void AStartTimeAloneOpensAFiveSecondWindow()
        {
            using (var control = new WindowControl())
            {
                control.Initialize("7", 1, OpenMode.SearchVideo, new DateTime(2024, 3, 5, 10, 0, 0));
                Assert.Equal("10:00:00-10:00:05", control.Window);
                control.Initialize("7", 1, OpenMode.SearchVideo, new DateTime(2024, 3, 5, 9, 0, 0), new DateTime(2024, 3, 5, 9, 30, 0));
                Assert.Equal("09:00:00-09:30:00", control.Window);
                // Without a start the earlier window stays.
                control.Initialize("7", 1, OpenMode.SearchVideo, null, new DateTime(2024, 3, 5, 11, 0, 0));
                Assert.Equal("09:00:00-09:30:00", control.Window);
            }
        }
    }
}
