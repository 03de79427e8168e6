/*
 * Creates a DeviceIcon while ignoring any exception, and builds the help file path from the
 * directory of the executing assembly.
 */
namespace VelriRex.Mapping.Module
{
    public class LoadSystem
    {
        public void LoadDeviceIcon()
        {
            try
            {
                new VelriRex.Mapping.Components.DeviceIcon();
            }
            catch
            {
            }
        }

        public static string HelpFileName()
        {
            string strExeFilePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            string thisPath = System.IO.Path.GetDirectoryName(strExeFilePath);
            return System.IO.Path.Combine(thisPath, "Help\\DynamicMaps.chm");
        }
    }
}
