using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.DVR.Base;
using VelriRex.KnownObjects;
using VelriRex.Languages;

namespace VelriRex.DVR.Common
{
    /// <summary>
    /// Shows the video of an event's device: the camera linked to the device (the live-video
    /// lookups of the video service), its recorder, and the recorder's control made by
    /// DVRControlManager in a window (frmVideo), live or around the event's time.
    /// </summary>
    public class DVRShow
    {
        private readonly OpenMode mode;

        public DVRShow(OpenMode videoMode)
        {
            mode = videoMode;
        }

        /// <summary>Raised when the video window closes.</summary>
        public event EventHandler restDoubleClick;

        public Form frmVideo { get; set; }

        /// <summary>The recorder of the device's camera is active (read by DVRShowNow).</summary>
        public bool IsDvrActive { get; private set; }

        public void DVRShowNow(int pPanelNo, int pDeviceNo, DateTime pEventTime, Guid pCaObjectId, int pCatNumber, bool showMsg)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("PanelNo", DbType.Int32, pPanelNo);
            paramList.AddParam("DeviceNo", DbType.Int32, pDeviceNo);
            string query = pCatNumber == (int)EventCats.CatInp ? "getlivevideoforinput" : pCatNumber == (int)EventCats.CatTELRATIXZone ? "getlivevideofornapcopanelzone" : "getlivevideo";
            DataSet ds = ClientData.GetResultSet(query, paramList);
            if (!MiscUtils.GotData(ds))
            {
                IsDvrActive = true;
                if (showMsg)
                    MessageBox.Show(LanguageLoader.GetText("Mapping_DVRNotConfigured"));
                return;
            }
            DataRow dr = ds.Tables[0].Rows[0];
            DVRInfo info = VideoClass.GetDVRInfo(dr["DvrServerID"].ToString());
            IsDvrActive = info.IsDvrActive;
            if (!IsDvrActive)
                return;
            BaseUserControl video = new DVRControlManager().CreateDVRControl(ClientData.CurrentOperator.OperatorId.ToString(), (DVRTYPES)info.DVRVendor);
            if (video == null)
                return;
            int before = dr.Table.Columns.Contains("VideoStartTime") ? MiscUtils.CheckIntNull("VideoStartTime", dr) : 30;
            int after = dr.Table.Columns.Contains("VideoEndTime") ? MiscUtils.CheckIntNull("VideoEndTime", dr) : 30;
            if (frmVideo != null)
                frmVideo.Close();
            frmVideo = new Form { Text = info.ServerName, Size = new Size(640, 480) };
            frmVideo.FormClosed += (s, e) => { frmVideo = null; if (restDoubleClick != null) restDoubleClick(this, EventArgs.Empty); };
            video.Dock = DockStyle.Fill;
            frmVideo.Controls.Add(video);
            frmVideo.Show();
            if (mode == OpenMode.LiveVideo)
                video.Initialize(info.DVRID, Convert.ToInt32(dr["DvrCameraID"]), mode);
            else
                video.Initialize(info.DVRID, Convert.ToInt32(dr["DvrCameraID"]), mode, pEventTime.AddSeconds(-before), pEventTime.AddSeconds(after));
        }
    }
}
