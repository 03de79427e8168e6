/*
 * Three plain data holders for a link: five numbered input values plus a schedule, output values
 * in On, Off and Track groups, and free text for location and remarks. None has logic or
 * validation, so each int stays zero and each string stays null until it is set.
 */
namespace VelriRex.API
{
    public class APILinkInputInfo
    {
        public int InputIn1 { get; set; }

        public int InputIn2 { get; set; }

        public int InputIn3 { get; set; }

        public int InputIn4 { get; set; }

        public int InputIn5 { get; set; }

        public int TrackSchedule { get; set; }
    }

    /// <summary>
    /// The numeric suffix is shared across the On, Off and Track groups, which gives three ints for
    /// each numbered output and fifteen in all.
    /// </summary>
    public class APILinkOutputInfo
    {
        public int OutputOn1 { get; set; }

        public int OutputOn2 { get; set; }

        public int OutputOn3 { get; set; }

        public int OutputOn4 { get; set; }

        public int OutputOn5 { get; set; }

        public int OutputOff1 { get; set; }

        public int OutputOff2 { get; set; }

        public int OutputOff3 { get; set; }

        public int OutputOff4 { get; set; }

        public int OutputOff5 { get; set; }

        public int OutputTrack1 { get; set; }

        public int OutputTrack2 { get; set; }

        public int OutputTrack3 { get; set; }

        public int OutputTrack4 { get; set; }

        public int OutputTrack5 { get; set; }
    }

    public class APILinkLocatioRemarks
    {
        public string Location { get; set; }

        public string Remarks { get; set; }
    }
}
