/*
 * Carries one map's UID, numeric ID and name as event data. The constructor sets all three, and
 * each can be changed afterwards through its setter.
 */
using System;

namespace VelriRex.Mapping.Module
{
    public class MapMonitorEventArgs : EventArgs
    {
        private Guid _MapUID;

        public Guid MapUID
        {
            get { return _MapUID; }
            set { _MapUID = value; }
        }

        private int _MapID;

        public int MapID
        {
            get { return _MapID; }
            set { _MapID = value; }
        }

        private string _MapName;
        public string MapName
        {
            get { return _MapName; }
            set { _MapName = value; }
        }

        public MapMonitorEventArgs(Guid mapUId, int mapID, string mapName)
        {
            _MapUID = mapUId;
            _MapID = mapID;
            _MapName = mapName;
        }

    }
}
