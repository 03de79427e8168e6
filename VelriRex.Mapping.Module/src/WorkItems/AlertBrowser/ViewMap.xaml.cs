/*
 * A WPF user control that carries a map identifier next to its XAML content, and disposing it
 * clears both the content and the identifier.
 */
namespace VelriRex.Mapping.Module.WorkItems.AlertBrowser
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    using KnownObjects;

    /// <summary>
    /// Interaction logic for ViewMap.xaml
    /// </summary>
    public partial class ViewMap : UserControl, IDisposable
    {
        private Guid m_MapUID;

        public ViewMap()
        {
            this.InitializeComponent();
        }

        public Guid MapUID
        {
            get { return m_MapUID; }
            set { m_MapUID = value; }
        }

        public void Dispose()
        {
            // Detaches the whole visual tree from the control and leaves MapUID as Guid.Empty.
            this.Content = null;
            m_MapUID = Guid.Empty;
        }
    }
}
