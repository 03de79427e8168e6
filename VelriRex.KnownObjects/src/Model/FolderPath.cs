using System;
using System.IO;

namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Folders that the workstation keeps its own files in, beside the settings file (the common
    /// application data folder, under CardAccess).
    /// </summary>
    public static class FolderPath
    {
        /// <summary>The folder of the alert sound files (*.wav), made if it is missing.</summary>
        public static string GetSoundFilesPath()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CardAccess", "Sounds");
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
