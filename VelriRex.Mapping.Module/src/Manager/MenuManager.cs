/*
 * Builds the threat-level menu: one root ThreatLevel whose children come one per entry of the
 * facade's partitioned list, null entries included. At most one child, the one matching the first
 * active threat level, is marked current and becomes the root's SelectedChild. GetThreatMenuItem
 * resets the root to the no-lockout text, fills the children, and then either copies the selected
 * child's text and colors onto the root or resets it again. The facade is disposed before the root
 * is returned, and GetMenuItems wraps that root in an observable collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using VelriRex.Languages;
using VelriRex.Mapping.Facade;
using VelriRex.Mapping.Facade.DataModel;
using VelriRex.Mapping.Module.Model;

namespace VelriRex.Mapping.Module.Manager
{
    public class MenuManager
    {
        public ObservableCollection<ThreatLevel> GetMenuItems()
        {
            var menu = new ObservableCollection<ThreatLevel>();
            var staus = GetThreatMenuItem();

            menu.Add(staus);
            return menu;

        }

        /// <summary>
        /// Resets the root to the no-lockout text and neutral brushes, and clears Current only on
        /// children that are not Partitioned.
        /// </summary>
        private void DeactivateThreatLevel(ThreatLevel main)
        {
            main.BackgroundColor = Brushes.Transparent;
            main.ForegroundColor = Brushes.Black;
            main.DisplayText = LanguageLoader.GetText("Mapping_ThreatNoLockout");
            foreach (ThreatLevel tl in main.Children)
            {
                if (tl != null && !tl.Partitioned) // Do nothing for partitioned.  we want it hidden in here always
                {
                    tl.Current = false;
                }
            }
        }

        public ThreatLevel GetThreatMenuItem()
        {
            ThreatLevel tmi = new ThreatLevel();
            tmi.BackgroundColor = Brushes.Transparent;
            tmi.ForegroundColor = Brushes.Black;
            tmi.DisplayText = LanguageLoader.GetText("Mapping_ThreatNoLockout");
            var img = new Image();
            Uri resourceUri = new Uri(@"pack://application:,,,/Resources/threat.png");
            img.Source = new BitmapImage(resourceUri);
            tmi.Image = img;

            using (var facade = new SystemFacade())
            {
                List<ThreatLevelDataModel> activeThreatLevel = facade.GetActiveThreatLevel();
                var tlList = facade.GetPartitionedThreatLevelData();

                // No children exist yet, so here this only resets the root's text and colors.
                DeactivateThreatLevel(tmi);

                if(tlList != null)
                {
                    for (var i = 0; i < tlList.Count; i++)
                    {
                        var currLevel = tlList[i];
                        ThreatLevelDataModel currActiveLevel = null;

                        if (activeThreatLevel != null && activeThreatLevel.Count > 0)
                        {
                            // Only the first active level is used, and the same one is read on
                            // every pass.
                            currActiveLevel = activeThreatLevel[0];
                        }

                        var subTmi = new ThreatLevel();
                        // Level is the list index and serves as the child's key through GetKey.
                        subTmi.Level = i;

                        // LockdownID is one-based and i is zero-based, so LockdownID 3 matches
                        // index 2. That child takes the active level's description and color
                        // instead of the list entry's.
                        if (currActiveLevel != null && i == (currActiveLevel.LockdownID-1))
                        {
                            subTmi.Text = currActiveLevel.Description;
                            subTmi.ThreatColor = currActiveLevel.LockdownColor;
                            subTmi.Partitioned = false;
                            subTmi.LockdownID = currActiveLevel.LockdownID;
                            subTmi.Current = true;
                            if (subTmi.Current)
                            {
                                tmi.SelectedChild = subTmi;
                            }
                        }
                        else if (currLevel != null)
                        {
                            subTmi.Text = currLevel.Description;
                            subTmi.ThreatColor = currLevel.LockdownColor;
                            subTmi.LockdownID = currLevel.LockdownID;
                            subTmi.Partitioned = false;
                            subTmi.Current = false;
                            if (subTmi.Current)
                            {
                                tmi.SelectedChild = subTmi;
                            }
                        }
                        else
                        {
                            // A null list entry yields a disabled child that stays Partitioned.
                            subTmi.IsEnabled = false;
                            subTmi.Partitioned = true;
                        }
                        tmi.Children.Add(subTmi);
                    }
                }
                
                // An empty but non-null active list still goes through ActivateThreatLevel, which
                // finds no selected child and falls back to the no-lockout text.
                if (activeThreatLevel != null)
                {
                    ActivateThreatLevel(tmi);
                }
                else
                {
                    DeactivateThreatLevel(tmi);
                }

                return tmi;
            }
        }

        /// <summary>
        /// Mirrors the selected child's text and brushes onto the root. The child's brushes were
        /// derived in its ThreatColor setter.
        /// </summary>
        private void ActivateThreatLevel(ThreatLevel main)
        {
            if (main.SelectedChild == null)
            {
                main.DisplayText = LanguageLoader.GetText("Mapping_ThreatNoLockout");
                main.ResetColors();
            }
            else
            {

                main.DisplayText = main.SelectedChild.Text;
                main.SelectedChild.Current = true;
                main.BackgroundColor = main.SelectedChild.BackgroundColor;
                main.ForegroundColor = main.SelectedChild.ForegroundColor;
            }

        }
    }
}
