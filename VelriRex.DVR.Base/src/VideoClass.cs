/*
 * Offers static helpers that create a DVRConfigurationClass per call and turn its tables into
 * DVRInfo lists, single DVRInfo records, or a DVRServerClass with cameras. Error handling differs:
 * GetDVRServers and GetDVRCameraList rethrow, and GetDVRListInfo logs and rethrows. GetDVRInfo and
 * GetDVRServerInfo log and return whatever was filled before the failure. Stored passwords go
 * through EncryptDVRPassword with encrypt false.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;


namespace VelriRex.DVR.Base
{
    public class VideoClass
    {
        /// <summary>
        /// Builds the five-entry list DVRConfigurationClass.GetDVRServers expects: vendorID,
        /// CatType 2, isActive 0, DVRServer text '000000' with its single quotes included, and
        /// OperID 0. Failures inside that call are logged there and give null, which this method
        /// returns as is.
        /// </summary>
        public static DataTable GetDVRServers(Int32 vendorID)
        {
            try
            {
                //get DVR servers based on vendorID (eg, 1=integral, 2=salient, 3=hitron, 4=dedicatedmicro
                ArrayList lstParams = new ArrayList();
                //get all DVR items; default values
                if (lstParams.Count == 0)
                {
                    lstParams.Add(vendorID);//1==Integral//2==Salient//3==EH Hitron//4==Dedicated Micro's NetView
                    lstParams.Add(2);
                    lstParams.Add(0);
                    lstParams.Add("'000000'");//DVRServerID
                    lstParams.Add(0);
                }
                DVRConfigurationClass dvrserverlist = new DVRConfigurationClass();
                return dvrserverlist.GetDVRServers(lstParams);
                                
            }
            catch (Exception)
            {
                throw;
            }
        }
      
        /// <summary>
        /// Returns null for ids shorter than 32 characters, non-Guid ids or failed reads, as
        /// decided in DVRConfigurationClass.GetDVRCameras.
        /// </summary>
        public static DataTable GetDVRCameraList(string DVRID)
        {
            try
            {
                DVRConfigurationClass dvrobj = new DVRConfigurationClass();
                return dvrobj.GetDVRCameras(DVRID);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Reads only the first row, by column name. A null table from GetDVRServerInfo throws on
        /// dt.Rows and is caught, giving a fresh DVRInfo with DVRVendor -1. A missing column or a
        /// DBNull in EnableNotification or Active throws partway through, so fields assigned before
        /// it stay set and the rest keep their defaults.
        /// </summary>
        public static DVRInfo GetDVRInfo(string DVRID)
        {
            DVRInfo info = new DVRInfo();
            try
            {
                DVRConfigurationClass dvrobj = new DVRConfigurationClass();
                DataTable dt = dvrobj.GetDVRServerInfo(DVRID);
                if (dt.Rows.Count > 0)
                {
                    info.DVRID = dt.Rows[0]["DVRID"].ToString();
                    info.ServerIP = dt.Rows[0]["ServerIP"].ToString();
                    info.UserID = dt.Rows[0]["UserName"].ToString();
                    info.Password = dvrobj.EncryptDVRPassword(dt.Rows[0]["Password"].ToString(), false);
                    info.DVRVendor = Convert.ToInt32(dt.Rows[0]["DVRVendor"]);
                    info.ServerName = dt.Rows[0]["ServerName"].ToString();
                    info.EnableDVRNotifications = (bool)dt.Rows[0]["EnableNotification"];
                    info.IsDvrActive = (bool)dt.Rows[0]["Active"];
                    info.Flag = MiscUtils.CheckIntNull("flag", dt.Rows[0]);
                }
            }
            catch (Exception ex)
            {
                VelriRex.InfoLogger.Logger.Log2File(ex.Message);
            }
            return info;
        }
        /// <summary>
        /// Returns null, not an empty list, when there are no server rows. Every row becomes one
        /// DVRInfo in table order, and any failure is written to the log file and rethrown, so no
        /// partial list is returned.
        /// </summary>
        public static List<DVRInfo> GetDVRListInfo(Int32 vendorId)
        {
            List<DVRInfo> lstDVRInfo = null;
            DVRInfo info = null;
            try
            {
                DataTable dt = VideoClass.GetDVRServers(vendorId);
                if (dt != null && dt.Rows.Count > 0)
                {
                    lstDVRInfo = new List<DVRInfo>();
                    DVRConfigurationClass dvrobj = new DVRConfigurationClass();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        info = new DVRInfo();
                        info.DVRID = dt.Rows[i]["DvrID"].ToString();
                        info.ServerName = dt.Rows[i]["ServerName"].ToString();
                        info.ServerIP = dt.Rows[i]["ServerIP"].ToString();
                        info.UserID = dt.Rows[i]["UserName"].ToString();
                         info.Password = dvrobj.EncryptDVRPassword(dt.Rows[i]["Password"].ToString(), false);
                        info.DVRVendor = Convert.ToInt32(dt.Rows[i]["DVRVendor"]);
                        info.EnableDVRNotifications = (bool)dt.Rows[i]["EnableNotification"];
                        info.IsDvrActive = (bool)dt.Rows[i]["Active"];
                        lstDVRInfo.Add(info);
                    }
                }
            }
            catch (Exception ex)
            {
                    VelriRex.InfoLogger.Logger.Log2File(ex.Message);
                throw;
            }
            return lstDVRInfo;
        }

        /// <summary>
        /// Reads the server row by position, so the first five columns of MapDVRConfig must be id,
        /// IP, user name, password and vendor in that order; Flag is the only server value read by
        /// name.
        /// </summary>
        public static DVRServerClass GetDVRServerInfo(string DVRID)
        {
            DVRServerClass server = new DVRServerClass();
            try
            {
                DVRConfigurationClass dvrobj = new DVRConfigurationClass();
                DataTable dt = dvrobj.GetDVRServerInfo(DVRID);

                if (dt.Rows.Count > 0)
                {
                    server.Dvr.DVRID = dt.Rows[0][0].ToString();
                    server.Dvr.ServerIP = dt.Rows[0][1].ToString();
                    server.Dvr.UserID = dt.Rows[0][2].ToString();
                    server.Dvr.Password = dvrobj.EncryptDVRPassword(dt.Rows[0][3].ToString(), false);
                    server.Dvr.DVRVendor = Convert.ToInt32(dt.Rows[0][4]);
                    server.Dvr.Flag = MiscUtils.CheckIntNull("flag", dt.Rows[0]);

                    // Cameras are loaded only when the server row exists. The id goes through the
                    // 32-character check in GetDVRCameras, and a null camera table leaves
                    // _CameraList empty.
                    DataTable dtcameras = dvrobj.GetDVRCameras(DVRID);


                    if (dtcameras != null && dtcameras.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtcameras.Rows.Count; i++)
                        {
                            DVRCameraClass cam = new DVRCameraClass();
                            // Camera rows are read as id at position 0, server id at 1 and name at
                            // 3, with VendorCameraID read by name. EnableNotification,
                            // TimeSchedule and Priority keep their defaults of false, 0 and 0.
                            cam.CameraID = Convert.ToInt32(dtcameras.Rows[i][0]);
                            cam.CameraName = dtcameras.Rows[i][3].ToString();
                            cam.DVRID = dtcameras.Rows[i][1].ToString();
                            cam.VendorCameraID = dtcameras.Rows[i]["VendorCameraID"].ToString();
                            server._CameraList.Add(cam);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Logs under its own event log source rather than the one WriteToEventLog uses,
                // then returns the server with whatever was filled before the exception.
                MiscUtils.WriteToEventLog("CardAccess.DVR.Common", "GetDVRServerInfo(): " + ex.Message, EventLogEntryType.Error);
            }
            return server;
        }
    }
}
