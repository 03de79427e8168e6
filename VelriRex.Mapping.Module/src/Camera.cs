/*
 * Keeps camera entries that pair a camera id and a server Guid with a view object of the caller's
 * type T. CameraCollection creates entries through AddCamera and finds them again by the same id
 * and server pair.
 */
using System;
using System.Collections.ObjectModel;

namespace VelriRex.Mapping.Module
{

    public class CameraObj<T>
    {
        private int cameraID;

        public int CameraID
        {
            get { return cameraID; }
            set { cameraID = value; }
        }
        private Guid serverID;

        public Guid ServerID
        {
            get { return serverID; }
            set { serverID = value; }
        }

        public CameraObj(int pCameraID, Guid pServerID, T pCameraFormView)
        {
            ServerID = pServerID;
            CameraID = pCameraID;
            CameraFormView = pCameraFormView;
        }

        private T cameraFormView;

        public T CameraFormView
        {
            get { return cameraFormView; }
            set { cameraFormView = value; }
        }
    }

    public class CameraCollection<T> : Collection<CameraObj<T>>
	{
		public CameraObj<T> AddCamera(int pCameraID, Guid pServerID, T pCameraFormView)
		{
			CameraObj<T> camera = new CameraObj<T>(pCameraID, pServerID, pCameraFormView);
			base.Add(camera);
			return camera;
		}

		/// <summary>
		/// Scans the list in order and returns the first entry that matches both camera id and
		/// server. AddCamera doesn't reject duplicates, so if camera 5 has two entries on one
		/// server, the one added first is returned. Comparing the Guids as text gives the same
		/// answer as comparing them directly.
		/// </summary>
		public CameraObj<T> Item(int pCameraID, Guid pServerID)
		{
            // Iterrate through all the camera objects in the list
			foreach (CameraObj<T> cameraObject in this)
			{
                // Check if the camera ID matches the ID on the input.
				if (cameraObject.CameraID.Equals(pCameraID))
				{
                    // Check if the server id also matches.
					if(cameraObject.ServerID.ToString().Equals(pServerID.ToString()))
                        return cameraObject;
				}
			}
			// No match gives null, so callers check before using the entry.
			return null;
		}
	}
}
