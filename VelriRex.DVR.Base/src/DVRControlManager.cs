using System;
using VelriRex.DVR.Base;

namespace VelriRex.DVR
{
    /// <summary>
    /// Creates the recorder control of a vendor. The vendor parts build on this one, so their
    /// controls are found by name in the host's folder; a vendor without a control gives null.
    /// </summary>
    public class DVRControlManager
    {
        public BaseUserControl CreateDVRControl(string operatorId, DVRTYPES vendor)
        {
            string typeName;
            switch (vendor)
            {
                case DVRTYPES.LUXRIOT: typeName = "VelriRex.DVR.Luxriot.caLuxriotControl, VelriRex.DVR.Luxriot"; break;
                case DVRTYPES.MILESTONE: typeName = "VelriRex.DVR.Milestone.caMilestoneVideoControl, VelriRex.DVR.Milestone"; break;
                case DVRTYPES.PELCOVIDEOXP: typeName = "VelriRex.DVR.PelcoVideoXpert.caPelcoVideoXpert, VelriRex.DVR.PelcoVideoXpert"; break;
                case DVRTYPES.SALIENT: typeName = "VelriRex.DVR.Salient.caSalientControl, VelriRex.DVR.Salient"; break;
                case DVRTYPES.VIDEOINSIGHT: typeName = "VelriRex.DVR.VideoInsightRestful.caVideoInsightControlRestful, VelriRex.DVR.VideoInsightRestful"; break;
                default: return null;
            }
            Type type = Type.GetType(typeName);
            return type == null ? null : (BaseUserControl)Activator.CreateInstance(type, operatorId);
        }
    }
}
