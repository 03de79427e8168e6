/*
 * Holds the bindable state of one menu entry: its caption, image, enabled flag, command, colours
 * and list of child entries. Each setter stores the value and raises OnPropertyChanged only when
 * the new value differs from the stored one, so assigning the same value again sends no
 * notification. Entries start enabled with an empty child list. ResetColors returns both colours
 * to a transparent background and black text. Subclasses supply the key and the update logic that
 * are declared abstract at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows;

namespace VelriRex.Mapping.Module.Model
{
    /// <summary>
    /// TKeyType is the type GetKey returns, and every child entry uses the same key type.
    /// </summary>
    public abstract class MenuItemBase<TKeyType> : ModelBase<TKeyType>
    {
        #region Member Variables

        private string _displayText;
        private Image _image;
        private List<MenuItemBase<TKeyType>> _children;
        private bool _isEnabled;
        private ICommand _command;
        private object _commandParameter;
        private SolidColorBrush _backgroundColor;
        private SolidColorBrush _foregroundColor;
        /// <summary>
        /// These defaults are used only by ResetColors; BackgroundColor and ForegroundColor
        /// themselves stay null until they are set.
        /// </summary>
        private SolidColorBrush _defaultBackgroundColor = Brushes.Transparent;
        private SolidColorBrush _defaultForegroundColor = Brushes.Black;
        #endregion

        #region Constructors

        public MenuItemBase()
        {
            // _isEnabled starts as false, so this assignment does raise an IsEnabled change.
            IsEnabled = true;
            Children = new List<MenuItemBase<TKeyType>>();
        }

        #endregion

        #region Properties

        public string DisplayText
        {
            get
            {
                return _displayText;
            }
            set
            {
                // Strings compare by value, so assigning an equal string raises nothing.
                if (value != _displayText)
                {
                    _displayText = value;
                    OnPropertyChanged("DisplayText");
                }
            }
        }

        public Image Image
        {
            get
            {
                return _image;
            }
            set
            {
                // Image is compared by reference, as are the list, command and brush properties,
                // so a separate but identical object still counts as a change.
                if (value != _image)
                {
                    _image = value;
                    OnPropertyChanged("Image");
                }
            }
        }

        /// <summary>
        /// Only assigning a new list raises a notification; adding children to or removing them
        /// from the existing list raises none.
        /// </summary>
        public List<MenuItemBase<TKeyType>> Children
        {
            get
            {
                return _children;
            }
            set
            {
                if (value != _children)
                {
                    _children = value;
                    OnPropertyChanged("Children");
                }
            }
        }

        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                if (value != _isEnabled)
                {
                    _isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        public ICommand Command
        {
            get
            {
                return _command;
            }
            set
            {
                if (value != _command)
                {
                    _command = value;
                    OnPropertyChanged("Command");
                }
            }
        }

        public object CommandParameter
        {
            get
            {
                // The getter returns the entry itself, so a command bound with this parameter
                // receives the menu item that was invoked.
                return this;
            }
            set
            {
                if (value != _commandParameter)
                {
                    OnPropertyChanged("CommandParameter");
                }
            }
        }

        public SolidColorBrush BackgroundColor
        {
            get
            {
                return _backgroundColor;
            }
            set
            {
                if (value != _backgroundColor)
                {
                    _backgroundColor = value;
                    OnPropertyChanged("BackgroundColor");
                }
            }
        }

        public SolidColorBrush ForegroundColor
        {
            get
            {
                return _foregroundColor;
            }
            set
            {
                if (value != _foregroundColor)
                {
                    _foregroundColor = value;
                    OnPropertyChanged("ForegroundColor");
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Goes through the property setters, so bound views are notified whenever the colours
        /// actually change.
        /// </summary>
        public void ResetColors()
        {
            BackgroundColor = _defaultBackgroundColor;
            ForegroundColor = _defaultForegroundColor;
        }

        #endregion

        #region Abstract Members

        /// <summary>
        /// retrieve the key value of the object represented by the Model.
        /// normally cast to one of the "simple" value types eg. int, string, DateTime etc
        /// </summary>
        /// <returns></returns>
        public abstract override TKeyType GetKey();

        /// <summary>
        /// Conditionally update the Model properties from the data objects within.
        /// Would assume that the base class has already performed the base.Update() call
        /// </summary>
        /// <param name="newObjectProperties">
        /// A Model derived from the concrete type of the Model in which the method is invoked
        /// </param>
        public abstract override void Update(ModelBase<TKeyType> newObjectProperties);

        #endregion
    }
}
