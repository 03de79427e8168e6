/*
 * ReaderConfigurationModel gathers four fixed groups of reader settings: general, door control,
 * options and priority. Each group is a nested class whose constructor assigns constant defaults.
 * Each group is created once by a get-only property initializer, so every ReaderConfigurationModel
 * carries the same values and never holds a null group. The general, door control and priority
 * groups can't be changed after construction, while the options group has public setters that
 * callers may change on an instance.
 */
using System.Web;

namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class ReaderConfigurationModel
    {
        /// <summary>
        /// The initializer runs when the outer object is constructed, and with no setter this
        /// reference can't later be swapped for another instance or null.
        /// </summary>
        public APIReaderGeneralInfoModel readerGeneralInfo { get; } = new APIReaderGeneralInfoModel();

        public APIReaderDoorControlInfoModel readerControlInfo { get; } = new APIReaderDoorControlInfoModel();

        /// <summary>
        /// Only this group's properties have setters, so changing the configuration after
        /// construction is limited to the options values.
        /// </summary>
        public APIReaderOptionsInfoModel readerOptionsInfo { get; } = new APIReaderOptionsInfoModel();


        public APIReaderPriorityInfoModel readerPriorityInfo { get; } = new APIReaderPriorityInfoModel();

        /// <summary>
        /// Every bool in this group defaults to true and both ints default to 0, so the group
        /// always describes an enabled reader named "Reader 1".
        /// </summary>
        public class APIReaderGeneralInfoModel
        {
            /// <summary>
            /// All properties below are get-only auto-properties, which C# lets only the
            /// constructor assign, so these literals are the only values callers ever see.
            /// </summary>
            public APIReaderGeneralInfoModel()
            {
                readerName = "Reader 1";
                readerType = 0;
                enabled = true;
                reportBypass = true;
                bypassUnlock = true;
                noTransForValid = true;
                timeShcedViolateOver = true;
                reportAccessAfterOpe = true;
                badgeUseRegister = true;
                escortEnabled = true;
                noSound = true;
                doubleReadUnlocked = true;
                alarmShuntReader = true;
                maxShuntTime = 0;
            }

            /// <summary>
            /// With no setter, these values can be changed only by editing the constructor literals
            /// above.
            /// </summary>
            public string readerName { get; }
            public int readerType { get; }
            public bool enabled { get; }
            public bool reportBypass { get; }
            public bool bypassUnlock { get; }
            public bool noTransForValid { get; }
            public bool timeShcedViolateOver { get; }
            public bool reportAccessAfterOpe { get; }
            public bool badgeUseRegister { get; }
            public bool escortEnabled { get; }
            public bool noSound { get; }
            public bool doubleReadUnlocked { get; }
            public bool alarmShuntReader { get; }
            public int maxShuntTime { get; }

        }

        /// <summary>
        /// Every int here defaults to 0, and keypadEnabled and disableDuress are the only flags,
        /// both true.
        /// </summary>
        public class APIReaderDoorControlInfoModel
        {
            /// <summary>
            /// As in the general group, these constructor assignments are the only writes the
            /// get-only properties can receive.
            /// </summary>
            public APIReaderDoorControlInfoModel()
            {
                cardOnlyTimeSchedule = 0;
                freeAccessTimeSchedule = 0;
                degradeModeTimeSchedule = 0;
                sensorInput = 0;
                bypassInput = 0;
                strikeRelay = 0;
                keypadEnabled = true;
                disableDuress = true;
                commonCode = 0;
                cardPinSchedule = 0;
                commonCodeSchedule = 0;
            }
            public int cardOnlyTimeSchedule { get; }
            public int freeAccessTimeSchedule { get; }
            public int degradeModeTimeSchedule { get; }
            public int sensorInput { get; }
            public int bypassInput { get; }
            public int strikeRelay { get; }
            public bool keypadEnabled { get; }
            public bool disableDuress { get; }
            public int commonCode { get; }
            public int cardPinSchedule { get; }
            public int commonCodeSchedule { get; }
        }

        /// <summary>
        /// Unlike the other three groups, these properties have public setters, so the constructor
        /// values are starting values that callers may overwrite.
        /// </summary>
        public class APIReaderOptionsInfoModel
        {
            /// <summary>
            /// Each int starts at 0 and the single flag, apbViolateOverride, starts at true.
            /// </summary>
            public APIReaderOptionsInfoModel()
            {
                shuntRelay = 0;
                doorStrikeTime = 0;
                doorStrikeTimeType = 0;
                lockControl = 0;
                timeAttendanceType = 0;
                twoPersonReaderType = 0;
                multiBadgeReadTime = 0;
                intrusionDelay = 0;
                stdAPBType = 0;
                apbExitFromArea = 0;
                apbEntryToArea = 0;
                apbViolateOverride = true;
                durationUseTime = 0;
                otlControlType = 0;
                stillOpenDelay = 0;
                repeatStillOpenAlert = 0;
                otlEnableSchedule = 0;
            }
            /// <summary>
            /// A value set here changes only this instance, because each ReaderConfigurationModel
            /// creates its own options object.
            /// </summary>
            public int shuntRelay { get; set; }
            public int doorStrikeTime { get; set; }
            public int doorStrikeTimeType { get; set; }
            public int lockControl { get; set; }
            public int timeAttendanceType { get; set; }
            public int twoPersonReaderType { get; set; }
            public int multiBadgeReadTime { get; set; }
            public int intrusionDelay { get; set; }
            public int stdAPBType { get; set; }
            public int apbExitFromArea { get; set; }
            public int apbEntryToArea { get; set; }
            public bool apbViolateOverride { get; set; }
            public int durationUseTime { get; set; }
            public int otlControlType { get; set; }
            public int stillOpenDelay { get; set; }
            public int repeatStillOpenAlert { get; set; }
            public int otlEnableSchedule { get; set; }
        }

        /// <summary>
        /// The 36 properties form 12 groups of three: one int that defaults to 0 and two bools that
        /// default to true.
        /// </summary>
        public class APIReaderPriorityInfoModel
        {
            /// <summary>
            /// The first seven groups pair their int with a Resp flag and a ConsoleRelay flag, and
            /// the last five, from bypass on, pair it with Resp and EnableAck instead.
            /// </summary>
            public APIReaderPriorityInfoModel()
            {
                forceDoorPrior = 0;
                forcedDoorResp = true;
                forcedConsoleRelay = true;
                openTooLongPrior = 0;
                openTooLongResp = true;
                openTooLongConsoleRelay = true;
                duressPrior = 0;
                duressResp = true;
                duressConsoleRelay = true;
                trackedBadgePrior = 0;
                trackedBadgeResp = true;
                trackedBadgeConsoleRelay = true;
                voidBadgePrior = 0;
                voidBadgeResp = true;
                voidBadgeConsoleRelay = true;
                apbViolatePrior = 0;
                apbViolateResp = true;
                apbViolateConsoleRelay = true;
                otherDeniedPrior = 0;
                otherDeniedResp = true;
                otherDeniedConsoleRelay = true;
                bypassPrior = 0;
                bypassResp = true;
                bypassEnableAck = true;
                freeAccessPrior = 0;
                freeAccessResp = true;
                freeAccessEnableAck = true;
                manualDoorPrior = 0;
                manualDoorResp = true;
                manualDoorEnableAck = true;
                commonCodePrior = 0;
                commonCodeResp = true;
                commonCodeEnableAck = true;
                validAccessPrior = 0;
                validAccessResp = true;
                validAccessEnableAck = true;
            }
            /// <summary>
            /// These get-only values match the constructor above, so changing a default means
            /// editing the matching assignment there.
            /// </summary>
            public int forceDoorPrior { get; }
            public bool forcedDoorResp { get; }
            public bool forcedConsoleRelay { get; }
            public int openTooLongPrior { get; }
            public bool openTooLongResp { get; }
            public bool openTooLongConsoleRelay { get; }
            public int duressPrior { get; }
            public bool duressResp { get; }
            public bool duressConsoleRelay { get; }
            public int trackedBadgePrior { get; }
            public bool trackedBadgeResp { get; }
            public bool trackedBadgeConsoleRelay { get; }
            public int voidBadgePrior { get; }
            public bool voidBadgeResp { get; }
            public bool voidBadgeConsoleRelay { get; }
            public int apbViolatePrior { get; }
            public bool apbViolateResp { get; }
            public bool apbViolateConsoleRelay { get; }
            public int otherDeniedPrior { get; }
            public bool otherDeniedResp { get; }
            public bool otherDeniedConsoleRelay { get; }
            /// <summary>
            /// The three EnableAck-style groups start here, replacing the ConsoleRelay flag used by
            /// the groups above.
            /// </summary>
            public int bypassPrior { get; }
            public bool bypassResp { get; }
            public bool bypassEnableAck { get; }
            public int freeAccessPrior { get; }
            public bool freeAccessResp { get; }
            public bool freeAccessEnableAck { get; }
            public int manualDoorPrior { get; }
            public bool manualDoorResp { get; }
            public bool manualDoorEnableAck { get; }
            public int commonCodePrior { get; }
            public bool commonCodeResp { get; }
            public bool commonCodeEnableAck { get; }
            public int validAccessPrior { get; }
            public bool validAccessResp { get; }
            public bool validAccessEnableAck { get; }

        }
    }
}
