// Stand-in for Infragistics.Windows.Themes: each theme is a set of styles for the vendor's own controls. The
// stand-in controls derive from WPF controls and take the WPF theme, so every set here is an empty dictionary.
using System.Windows;

namespace Infragistics.Windows.Themes
{
    public abstract class ResourceSet
    {
        private readonly ResourceDictionary resources = new ResourceDictionary();

        public ResourceDictionary Resources
        {
            get { return resources; }
        }
    }

    public class EditorsAero : ResourceSet { }
    public class PrimitivesAero : ResourceSet { }
    public class DataPresenterAero : ResourceSet { }
    public class PrimitivesLunaNormal : ResourceSet { }
    public class DataPresenterLunaNormal : ResourceSet { }
    public class PrimitivesLunaSilver : ResourceSet { }
    public class DataPresenterLunaSilver : ResourceSet { }
    public class PrimitivesLunaOlive : ResourceSet { }
    public class DataPresenterLunaOlive : ResourceSet { }
    public class PrimitivesRoyale : ResourceSet { }
    public class DataPresenterRoyale : ResourceSet { }
}
