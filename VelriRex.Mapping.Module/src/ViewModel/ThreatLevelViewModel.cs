/*
 * Drives a threat-level menu whose root entry shows the current lockdown. Refresh reads
 * partitioned threat-level data from SystemFacade and merges it into the root's children, matching
 * on LockdownID. A DispatcherTimer fires every three seconds: TimerTick picks which active child
 * to show, and ActivateThreatLevel copies that child's text and colours onto the root, or restores
 * the no-lockout caption. Save, run by each entry's command, asks for confirmation, toggles the
 * level through SystemFacade, refreshes and sends a coded message. Refresh and TimerTick both take
 * _locker before they touch the children.
 */
using VelriRex.Mapping.Facade;
using VelriRex.Mapping.Facade.DataModel;
using VelriRex.Mapping.Module.Manager;
using VelriRex.Mapping.Module.Model;
using VelriRex.Languages;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace VelriRex.Mapping.Module.ViewModel
{
    public class ThreatLevelViewModel : ViewModelBase
    {
        #region Member Variables

        private MenuManager _manager = new MenuManager();
        /// <summary>
        /// Serializes Refresh and TimerTick so the child list is not read and rewritten at the same
        /// time.
        /// </summary>
        private object _locker = new object();

        private ObservableCollection<ThreatLevel> _menuItems = new ObservableCollection<ThreatLevel>();
        /// <summary>
        /// The root entry is the only item placed in MenuItems. It holds the lockdown levels as
        /// children and the shown level in SelectedChild.
        /// </summary>
        private ThreatLevel _mainThreatLevel;
        private DispatcherTimer _timer;

        #endregion

        #region Properties
        public ObservableCollection<ThreatLevel> MenuItems
        {
            get
            {
                return _menuItems;
            }
            set
            {
                if (value != _menuItems)
                {
                    _menuItems = value;
                    OnPropertyChanged("MenuItems");
                }
            }
        }

        #endregion

        #region Constructor

        public ThreatLevelViewModel()
        {
            _mainThreatLevel = new ThreatLevel();
            _mainThreatLevel.BackgroundColor = System.Windows.Media.Brushes.Transparent;
            _mainThreatLevel.ForegroundColor = System.Windows.Media.Brushes.Black;
            _mainThreatLevel.DisplayText = LanguageLoader.GetText("Mapping_ThreatNoLockout");
            _mainThreatLevel.Image = new Image() { Source = new BitmapImage(new Uri("pack://application:,,,/Resources/threat.png")) };
            _mainThreatLevel.Command = new RelayCommand(Save);

            // Children are loaded before the root goes into MenuItems, so the menu first appears
            // with its full list.
            Refresh();
            MenuItems.Add(_mainThreatLevel);

            _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromSeconds(3);
            // The first tick only arrives after three seconds, on this thread's dispatcher, so
            // attaching Tick after Start still catches it.
            _timer.Start();

            _timer.Tick += TimerTick;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Creates a new SystemFacade for each call, and changes nothing when that facade returns
        /// null.
        /// </summary>
        public void Refresh()
        {
            lock (_locker)
            {
                using (SystemFacade systemFacade = new SystemFacade())
                {
                    List<ThreatLevelDataModel> threatLevels = systemFacade.GetPartitionedThreatLevelData();
                    if (threatLevels != null)
                    {
                        for (int i = 0; i < threatLevels.Count; i++)
                        {
                            ThreatLevelDataModel threatLevelData = threatLevels[i];

                            // Existing children are found by LockdownID, so they are updated in
                            // place and keep their identity and selection across refreshes.
                            MenuItemBase<int> menuItemBase = _mainThreatLevel.Children.FirstOrDefault(x => (x as ThreatLevel).LockdownID == threatLevelData.LockdownID);
                            if (menuItemBase == null)
                            {
                                ThreatLevel threatLevel = new ThreatLevel();
                                // Level is the row's position in the returned list; for example,
                                // the third row gets Level 2. It sets the order TimerTick cycles
                                // in and is the value Save sends.
                                threatLevel.Level = i;
                                threatLevel.Text = threatLevelData.Description;
                                threatLevel.ThreatColor = threatLevelData.LockdownColor;
                                threatLevel.LockdownID = threatLevelData.LockdownID;
                                threatLevel.Partitioned = false;
                                // Each new child runs Save through its own command, and the root
                                // uses the same handler.
                                threatLevel.Command = new RelayCommand(Save);
                                threatLevel.Current = threatLevelData.Active;
                                _mainThreatLevel.Children.Add(threatLevel);
                            }
                            else
                            {
                                (menuItemBase as ThreatLevel).Level = i;
                                (menuItemBase as ThreatLevel).Text = threatLevelData.Description;
                                (menuItemBase as ThreatLevel).ThreatColor = threatLevelData.LockdownColor;
                                (menuItemBase as ThreatLevel).LockdownID = threatLevelData.LockdownID;
                                (menuItemBase as ThreatLevel).Partitioned = false;
                                (menuItemBase as ThreatLevel).Current = threatLevelData.Active;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Steps through the active levels in Level order, one step per tick. With active levels 1,
        /// 3 and 4 and nothing selected, the caption shows 1, then 3, then 4, then 1 again. With a
        /// single active level, an existing selection of that level is kept.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            if (_mainThreatLevel != null)
            {
                lock (_locker)
                {
                    // Only children flagged Current take part in the rotation.
                    IEnumerable<MenuItemBase<int>> current = _mainThreatLevel.Children.Where(x => x is ThreatLevel && (x as ThreatLevel).Current);

                    if (current != null && current.Count() > 0)
                    {
                        IOrderedEnumerable<MenuItemBase<int>> orderedCurrent = current.OrderBy(x => (x as ThreatLevel).Level);

                        // When nothing is selected yet, the lowest active level is shown first.
                        if (_mainThreatLevel.SelectedChild == null)
                        {
                            if (orderedCurrent.Count() > 0)
                            {
                                _mainThreatLevel.SelectedChild = (orderedCurrent.ElementAt(0) as ThreatLevel);
                            }
                        }
                        else
                        {
                            // A single active level that is already selected and still Current
                            // stays selected; otherwise the selection moves. For example, if only
                            // level 4 is active and level 1 is still selected after being
                            // deactivated, 1 is below 4, so the loop picks 4.
                            if (orderedCurrent.Count() > 1 || !_mainThreatLevel.SelectedChild.Current)
                            {
                                ThreatLevel lastLevel = orderedCurrent.Last() as ThreatLevel;
                                // At or past the highest active level, the rotation wraps back to
                                // the lowest one.
                                if (_mainThreatLevel.SelectedChild.Level >= lastLevel.Level)
                                {
                                    _mainThreatLevel.SelectedChild = (orderedCurrent.ElementAt(0) as ThreatLevel);

                                }
                                else
                                {
                                    for (int i = 0; i < orderedCurrent.Count(); i++)
                                    {
                                       
                                        ThreatLevel tl = orderedCurrent.ElementAt(i) as ThreatLevel;

                                        if (tl.Level > _mainThreatLevel.SelectedChild.Level)
                                        {
                                            _mainThreatLevel.SelectedChild = tl;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // When no level is active, the selection is cleared, and
                        // ActivateThreatLevel then shows the no-lockout caption.
                        _mainThreatLevel.SelectedChild = null;
                    }

                    // This runs on every tick, so the root's caption and colours are rewritten
                    // even when the selection did not move.
                    ActivateThreatLevel();
                }
            }
        }

        private void ActivateThreatLevel()
        {
            if (_mainThreatLevel.SelectedChild == null)
            {
                _mainThreatLevel.DisplayText = LanguageLoader.GetText("Mapping_ThreatNoLockout");
                _mainThreatLevel.ResetColors();
            }
            else
            {
                _mainThreatLevel.DisplayText = _mainThreatLevel.SelectedChild.Text;
                _mainThreatLevel.SelectedChild.Current = true;
                _mainThreatLevel.BackgroundColor = _mainThreatLevel.SelectedChild.BackgroundColor;
                _mainThreatLevel.ForegroundColor = _mainThreatLevel.SelectedChild.ForegroundColor;
            }
        }

        #endregion

        #region Public Methods
        
        /// <summary>
        /// Acts only on a ThreatLevel with non-empty Text; anything else, including null, returns
        /// silently.
        /// </summary>
        public void Save(object parameter)
        {
            if (parameter is ThreatLevel)
            {
                ThreatLevel threatLevel = parameter as ThreatLevel;
               
                if (string.IsNullOrEmpty(threatLevel.Text)) {
                    return;
                };
                var msg = string.Empty;
                var msgTitle = string.Empty;
                // The prompt offers to deactivate a level that is Current and to activate one that
                // is not; the same text is used for both the title and the message.
                if (threatLevel.Current)
                {
                   msgTitle = LanguageLoader.GetText("String_ThreatDeactivatePrompt");
                   msg = LanguageLoader.GetText("String_ThreatDeactivatePrompt");
                }
                else
                {
                    msgTitle = LanguageLoader.GetText("String_ThreatActivatePrompt");
                    msg = LanguageLoader.GetText("String_ThreatActivatePrompt");
                }

                // Yes is the default button; answering No leaves everything unchanged.
                if (MessageBox.Show("[" + threatLevel.Text + "] - " + msg, msgTitle, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                {
                    using (SystemFacade systemFacade = new SystemFacade())
                    {
                        // The facade receives the inverted flag, and the local flag is flipped
                        // only after that call returns.
                        systemFacade.updateThreatLevel(threatLevel.LockdownID, !threatLevel.Current);
                    }

                    threatLevel.Current = !threatLevel.Current;

                    // Refresh then reloads Current for every level from the facade. The coded
                    // message carries the level's position in the list, not its LockdownID.
                    Refresh();
                    AthenCodedMessage.SendCodedMessage(threatLevel.Level);
                }
            }
        }

        #endregion
    }
}
