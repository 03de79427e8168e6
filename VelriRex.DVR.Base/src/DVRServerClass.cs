/*
 * Pairs one recorder's DVRInfo with a bindable list of its cameras; both start as empty objects,
 * and SaveDVRCameraList reads only the first server of a DVRServerListClass.
 */
using System.ComponentModel;
using Telratix.Common;

namespace VelriRex.DVR.Base
{
    public class DVRServerListClass : BindingList<DVRServerClass>
    {
    }

    public class DVRServerClass
    {
        private BindingList<DVRCameraClass> _cameraList = new BindingList<DVRCameraClass>();
        private DVRInfo _dvr = new DVRInfo();

        public DVRInfo Dvr
        {
            get { return _dvr; }
            set { _dvr = value; }
        }


        public BindingList<DVRCameraClass> _CameraList
        {
            get { return _cameraList; }
            set { _cameraList = value; }
        }

    }
}
