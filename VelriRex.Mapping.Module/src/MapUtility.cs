using System.Text.RegularExpressions;
using System.Windows;
using VelriRex.Languages;
using VelriRex.Mapping.Components;
using VelriRex.Mapping.Facade;

namespace VelriRex.Mapping.Module
{
    /// <summary>
    /// Checks of a map's name and description before they are saved.
    /// </summary>
    public static class MapUtility
    {
        /// <summary>
        /// A map name must not be empty, must be made of the characters a name box takes, and must
        /// not be used by another map (mapID is the map itself). When showMessage is true the reason
        /// of a refusal is shown.
        /// </summary>
        public static bool ValidateMapName(string mapName, int mapID, bool showMessage)
        {
            string name = (mapName ?? string.Empty).Trim();
            string error = null;
            if (name.Length == 0)
                error = "Mapping_MapNameEmpty";
            else if (!Regex.IsMatch(name, FilteredTextBox.NameCharacters))
                error = "Mapping_NameInvalid";
            else if (new MapFacade().CheckMapByName(name, mapID))
                error = "Mapping_MapNameExistsError";
            if (error != null && showMessage)
                MessageBox.Show(LanguageLoader.GetText(error), LanguageLoader.GetText("Mapping_MapProperties"), MessageBoxButton.OK, MessageBoxImage.Warning);
            return error == null;
        }

        /// <summary>
        /// The name as ValidateMapName checks it, and a description of the same characters.
        /// </summary>
        public static bool ValidateMapProperties(string mapName, string mapDescription, int mapID)
        {
            if (!Regex.IsMatch((mapDescription ?? string.Empty).Trim(), FilteredTextBox.NameCharacters))
            {
                MessageBox.Show(LanguageLoader.GetText("Mapping_NameInvalid"), LanguageLoader.GetText("Mapping_MapProperties"), MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            return ValidateMapName(mapName, mapID, true);
        }
    }
}
