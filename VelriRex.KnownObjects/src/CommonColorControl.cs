/*
 * Holds the UI colors: a mapping from threat level to color, plus fixed colors for the login
 * screen, all returned by static members that keep no state.
 */
using System.Drawing;

namespace VelriRex.KnownObjects
{
    public static class CommonColorControl
    {
        public static Color GetThreatLevelColor(ThreatLevel threatLevel)
        {
            switch (threatLevel)
            {
                case ThreatLevel.Low:
                    return Color.Green;
                case ThreatLevel.Guarded:
                    return Color.Blue;
                case ThreatLevel.Elevated:
                    return Color.Yellow;
                case ThreatLevel.High:
                    return Color.Orange;
                case ThreatLevel.Severe:
                    return Color.Red;
                // Any ThreatLevel value not listed above, such as an integer cast to the enum,
                // falls through to brown rather than throwing.
                default :
                    return Color.Brown;
            }
        }

        /// <summary>
        /// Each login property returns a constant; System.Drawing.Color is a struct, so every
        /// caller gets its own copy.
        /// </summary>
        public static Color LoginBackgroundColor
        {
            get
            {
                return Color.Silver;
            }
        }

        public static Color LoginBorderColor
        {
            get
            {
                return Color.FromArgb(70, 49, 141); // purple
            }
        }

        public static Color LoginLargeTextColor
        {
            get
            {
                return Color.FromArgb(136, 178, 90); // light green
            }
        }

        public static Color LoginRedColor
        {
            get
            {
                return Color.FromArgb(153, 32, 55); // red
            }
        }

        
    }
}
