using System.Collections.Generic;
using System.Data;

namespace VelriRex.API.RESTful.Services
{
    /// <summary>
    /// Body of ReaderConfiguration: the four sections of a reader and its categories.
    /// </summary>
    public class ReaderInfo
    {
        public APIReaderGeneralInfo ReaderGeneralInfo { get; set; }
        public APIReaderDoorControlInfo ReaderControlInfo { get; set; }
        public APIReaderOptionsInfo ReaderOptionsInfo { get; set; }
        public APIReaderPriorityInfo ReaderPriorityInfo { get; set; }
        public short[] ReaderCategories { get; set; }
    }

    /// <summary>
    /// Body of OperatorConfiguration.
    /// </summary>
    public class OperatorInfo
    {
        public APIOperatorGeneralInfo pOperatorGeneralInfo { get; set; }
        public APIOperatorPersonalInfo pOperatorPersonalInfo { get; set; }
    }

    /// <summary>
    /// Body of LinkConfiguration.
    /// </summary>
    public class LinkInfo
    {
        public APILinkGenrealInfo LinkGeneralInfo { get; set; }
        public APILinkInputInfo LinkInputInfo { get; set; }
        public APILinkOutputInfo LinkOutputInfo { get; set; }
        public APILinkLocatioRemarks LinkLocationInfo { get; set; }
    }

    /// <summary>
    /// Body of ActivityLinkConfiguration: the link and the panels, relays, readers, inputs and personnel it acts on.
    /// </summary>
    public class ActivityLinkInfo
    {
        public APIActivityLinkGeneralInfo ActivityLinkGeneralInfo { get; set; }
        public List<int> PanelList { get; set; }
        public DataTable RelayList { get; set; }
        public DataTable ReaderList { get; set; }
        public DataTable InputList { get; set; }
        public DataTable PersonnelList { get; set; }
    }
}
