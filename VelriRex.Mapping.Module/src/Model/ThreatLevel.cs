/*
 * Menu item model for one threat level, or for the root entry that MenuManager fills with them as
 * children. Setters raise PropertyChanged only when the value actually changes. Text and Current
 * also rebuild DisplayText, and ThreatColor derives the background and foreground brushes. The key
 * is Level.
 */
using VelriRex.Languages;
using VelriRex.Mapping.Facade.DataModel;
using System.Windows.Media;

namespace VelriRex.Mapping.Module.Model
{
    public class ThreatLevel : MenuItemBase<int>
    {

        private int _lockdownID;
        private int _level;
        private string _text;
        private bool _current;
        //Partitioned is used as an indicator to hyde the threatlevel for verification checks
        private bool _partitioned = true;
        private int _threatColor;
        private ThreatLevel _selectedChild;

        public ThreatLevel()
            : this(null)
        {
            
        }


        /// <summary>
        /// Given a data model, it sets text and color and marks the item current and not
        /// partitioned. Given null, the fields keep their defaults, so Partitioned stays true.
        /// </summary>
        public ThreatLevel(ThreatLevelDataModel activeThreatLevel)
        {
            if (activeThreatLevel != null)
            {
                Text = activeThreatLevel.Description;
                ThreatColor = activeThreatLevel.LockdownColor;
                Partitioned = false;
                Current = true;
            }
        }

        public int LockdownID
        {
            get { return _lockdownID; }
            set
            {
                if (value != _lockdownID)
                {
                    _lockdownID = value;
                    OnPropertyChanged("LockdownID");
                }
            }
        }

        public int Level
        {
            get { return _level; }
            set
            {
                if (value != _level)
                {
                    _level = value;
                    OnPropertyChanged("Level");
                }
            }
        }

        public string Text
        {
            get { return _text; }
            set
            {
                if (value != _text)
                {
                    _text = value;
                    SetDisplayText();
                    OnPropertyChanged("Text");
                }
            }
        }

        public bool Current
        {
            get { return _current; }
            set
            {
                if (value != _current)
                {
                    _current = value;
                    SetDisplayText();
                    OnPropertyChanged("Current");
                }
            }
        }

        public bool Partitioned
        {
            get { return _partitioned; }
            set
            {
                if (value != _partitioned)
                {
                    _partitioned = value;
                    OnPropertyChanged("Partitioned");
                }
            }
        }

        public int ThreatColor
        {
            get { return _threatColor; }
            set
            {
                if (value != _threatColor)
                {
                    _threatColor = value;
                    // FromWin32 reads the integer as a COLORREF, and the WPF color is then built
                    // with R and B swapped. For example, 0x0000FF gives R=255 from FromWin32, and
                    // FromRgb(0,0,255) makes blue.
                    var backColor = System.Drawing.ColorTranslator.FromWin32(_threatColor);
                    var converted = Color.FromRgb(backColor.B, backColor.G, backColor.R);

                    BackgroundColor = new SolidColorBrush(converted);
                    // The foreground is the inverted background so that the text contrasts with
                    // it.
                    ForegroundColor = new SolidColorBrush(GetInverseColor(converted));
                    OnPropertyChanged("ThreatColor");
                }
            }
        }

        public ThreatLevel SelectedChild
        {
            get { return _selectedChild; }
            set
            {
                if (value != _selectedChild)
                {
                    _selectedChild = value;
                    OnPropertyChanged("SelectedChild");
                }
            }
        }

        /// <summary>
        /// Level holds the list index that MenuManager assigns.
        /// </summary>
        public override int GetKey()
        {
            return Level;
        }

        public override void Update(ModelBase<int> newObjectProperties)
        {
        }

        private void SetDisplayText()
        {
            // Current items show the deactivate label before Text, and others show the activate
            // label. This is recomputed only when Text or Current changes.
            if (this.Current)
            {
                DisplayText = LanguageLoader.GetText("String_Deactivate") + " " + Text;
            }
            else
            {
                DisplayText = LanguageLoader.GetText("String_Activate") + " " + Text;
            }
        }

        private Color GetInverseColor(Color inColor)
        {
            // Grey 128,128,128 would invert to 127,127,127, almost the same shade, so it and
            // 128,128,64 get white text instead.
            if (inColor.R.Equals(128) && inColor.G.Equals(128) && (inColor.B.Equals(128) || inColor.B.Equals(64)))
                return Colors.White;

            return Color.FromRgb(FixColorByte(inColor.R), FixColorByte(inColor.G), FixColorByte(inColor.B));
        }
        private byte FixColorByte(byte b)
        {
            // Inverts one channel, so 0 becomes 255 and 200 becomes 55. It cannot overflow because
            // b is at most 255.
            return (byte)(255-b);
        }
    }
}
