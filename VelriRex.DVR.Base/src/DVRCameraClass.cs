/*
 * Holds one camera's settings as a serializable record; DVRServerClass keeps a bindable list of
 * them, VideoClass fills them from camera rows, and SaveDVRCameraList turns each one into save
 * parameters.
 */
using System;
using Telratix.Common;

namespace VelriRex.DVR.Base
{
    [Serializable]
    public class DVRCameraClass
    {
        public String DVRID { get; set; }
        public Int32 CameraID { get; set; }
        public String CameraName { get; set; }
        public bool EnableNotification { get; set; }
		public Int32 TimeSchedule { get; set; }
		public Int32 Priority { get; set; }
        public String VendorCameraID { get; set; }
        public int flag { get; set; }

        /// <summary>
        /// Returns a new instance with the listed values copied; string properties share the same
        /// immutable string objects, so changing a value on the copy never alters the original.
        /// </summary>
        public DVRCameraClass Clone()
        {
          return  new DVRCameraClass()
                    {
                        DVRID = DVRID,
                        CameraID = CameraID,
                        CameraName = CameraName,
                        EnableNotification = EnableNotification,
                        TimeSchedule = TimeSchedule,
                        Priority = Priority,
                        VendorCameraID = VendorCameraID
                    };
        }

    }
}
