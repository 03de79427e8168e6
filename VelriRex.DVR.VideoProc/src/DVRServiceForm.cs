using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Telratix.Common;
using VelriRex.DVR.Base;
using VelriRex.Messaging;

namespace VelriRex.DVR.VideoProc
{
    /// <summary>
    /// The video process window. It connects a recorder control for every recorder that has
    /// notifications enabled, and writes each video alert a control raises to the event table.
    /// </summary>
    public class DVRServiceForm : Form
    {
        private readonly ListBox lstStatus = new ListBox { Dock = DockStyle.Bottom, Height = 160, IntegralHeight = false };
        private readonly List<VideoServiceHelper> helpers = new List<VideoServiceHelper>();
        private readonly DVRVideoController controller = new DVRVideoController();

        public DVRServiceForm()
        {
            Text = "Video Service";
            Size = new Size(720, 480);
            Controls.Add(lstStatus);
            // The business layer serves a program that hands in its own assembly.
            BL.ClientDataHandler.ClientData.AccessModule = System.Reflection.Assembly.GetExecutingAssembly();
            Load += (sender, e) => ConnectNotificationServers();
        }

        private void ConnectNotificationServers()
        {
            try
            {
                DataSet ds = DVRVideoController.GetDVRNotificationServers();
                if (!MiscUtils.GotData(ds))
                {
                    ShowStatus("No recorder has notifications enabled.");
                    return;
                }
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    string dvrid = dr["DvrID"].ToString();
                    VideoServiceHelper helper = new VideoServiceHelper(this, dvrid);
                    helper.OnVideoAlertReceived += WriteAlert;
                    helpers.Add(helper);
                    ShowStatus(string.Format("Recorder {0}: {1}", dvrid, helper.isConnectd ? "connected" : "not connected"));
                }
            }
            catch (Exception ex)
            {
                ShowStatus("Recorders with notifications could not be read: " + ex.Message);
            }
        }

        private void WriteAlert(VideoEvent alert)
        {
            caAlertData data = new caAlertData
            {
                aEDate = alert.EventTime,
                aClass = alert.EventType,
                aDescription = alert.Message,
                aName = alert.ServerName + " " + alert.CameraName,
                aDeviceNo = alert.CameraNo,
                acaObjectID = alert.ServerID,
                aHasVideo = true
            };
            string result = controller.WriteToEventDatabase(ref data, 1);
            ShowStatus(alert.EventTime + " " + data.aName + ": " + alert.Message + (string.IsNullOrEmpty(result) ? "" : " (" + result + ")"));
        }

        private void ShowStatus(string text)
        {
            lstStatus.Items.Insert(0, text);
        }
    }
}
