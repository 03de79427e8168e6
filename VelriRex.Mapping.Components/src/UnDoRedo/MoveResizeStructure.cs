namespace VelriRex.Mapping.Components.UnDoRedo
{
    using System.Windows;

    /// <summary>
    /// Defines the <see cref="MoveResizeStructure" />
    /// </summary>
    internal class MoveResizeStructure
    {
        /// <summary>
        /// Defines the IndexNumber
        /// </summary>
        public int IndexNumber;

        /// <summary>
        /// Defines the margin
        /// </summary>
        public Point margin;

        /// <summary>
        /// Defines the width
        /// </summary>
        public double width;

        /// <summary>
        /// Defines the height
        /// </summary>
        public double height;

        /// <summary>
        /// Defines the UiElement
        /// </summary>
        public FrameworkElement UiElement;
    }
}
