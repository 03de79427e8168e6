/*
 * Sets up the map carousel's layout and visual effects to match how many records it shows.
 * SetSelectedVisual is the entry point and calls exactly one private preset method. Each preset
 * writes into the ViewSettings of the XamDataCarousel it is given: items per page, a fixed item
 * path padding, and three effect stop lists for Y skew, Z order and scaling. Every preset clears
 * each list before refilling it, so calling it again, or switching from one preset to another,
 * replaces the earlier stops instead of adding to them. The class keeps no state of its own; the
 * carousel's settings are the only state touched.
 */
namespace VelriRex.Mapping.Module.WorkItems.MapBrowser
{
    // Helper class to set Visual Effects on Map Carousel when Records change
    class CarouselHelper
    {
        /// <summary>
        /// Compares the record count with 4, 6, 2 and 1 exactly. Any other value, including 0, 3,
        /// 5, negative numbers and anything above 6, falls through to ForRest, which shows 7 items
        /// per page. For example, 3 records get the seven-slot layout, not a three-slot one. The
        /// carousel is used without a null check, so a null argument throws on the first
        /// ViewSettings access inside the chosen preset.
        /// </summary>
        public static void SetSelectedVisual(Infragistics.Windows.DataPresenter.XamDataCarousel mapcarousel, int noofrecords)
        {
            if (noofrecords == 4)
            {
                ForFour(mapcarousel);

            }
            else if (noofrecords == 6)
            {
                ForSix(mapcarousel);
            }
            else if (noofrecords == 2)
            {
                ForTwo(mapcarousel);
            }
            else if (noofrecords == 1)
            {
                ForOne(mapcarousel);
            }
            else
            {
                ForRest(mapcarousel);
            }
        }

        /// <summary>
        /// Four-item layout. The emphasised slot is at offset 0.4 on the item path rather than at
        /// the centre, and the path is shifted right by 200 of left padding.
        /// </summary>
        private static void ForFour(Infragistics.Windows.DataPresenter.XamDataCarousel mapcarousel)
        {
            //Add Skew Angle Y
            Infragistics.Windows.Controls.CarouselViewSettings settings = mapcarousel.ViewSettings;

            // Uses the same count that SetSelectedVisual matched, so all four records fit on one
            // page.
            mapcarousel.ViewSettings.ItemsPerPage = 4;
            // Automatic padding is switched off and the padding is set by hand on the next line.
            // The Thickness order is left, top, right, bottom, so here it is 200 left and 5 top.
            mapcarousel.ViewSettings.ItemPathAutoPad = false;
            mapcarousel.ViewSettings.ItemPathPadding = new System.Windows.Thickness(200, 5, 0, 0);

            // Each stop pairs an offset along the item path, from 0 to 1, with a skew angle.
            // Traced through: -20 at 0.15, 0 at 0.4, back to -20 at 0.5, then +20 from 0.55 to
            // 0.85. The item at 0.4 is therefore drawn unskewed, while items on either side lean
            // in opposite directions.
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop1 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(.15, -20);
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop2 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(.4, 0);
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop3 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(0.5, -20);
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop4 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(0.55, 20);
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop5 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(0.85, 20);
            // Clearing first keeps stops from an earlier call out of the list. Without it, every
            // change of record count would stack another set of stops on top of the old ones.
            settings.SkewAngleYEffectStops.Clear();
            settings.SkewAngleYEffectStops.Add(stop1);
            settings.SkewAngleYEffectStops.Add(stop2);
            settings.SkewAngleYEffectStops.Add(stop3);
            settings.SkewAngleYEffectStops.Add(stop4);
            settings.SkewAngleYEffectStops.Add(stop5);

            //Add Z Order 
            Infragistics.Windows.Controls.ZOrderEffectStop stop11 = new Infragistics.Windows.Controls.ZOrderEffectStop(0, 0);
            // Z order is 0 at both ends and rises to 1 only at offset 0.4, so the item in that
            // slot is drawn above its neighbours. It drops back to 0 by 0.5.
            Infragistics.Windows.Controls.ZOrderEffectStop stop12 = new Infragistics.Windows.Controls.ZOrderEffectStop(.4, 1);
            Infragistics.Windows.Controls.ZOrderEffectStop stop13 = new Infragistics.Windows.Controls.ZOrderEffectStop(0.5, 0);
            Infragistics.Windows.Controls.ZOrderEffectStop stop14 = new Infragistics.Windows.Controls.ZOrderEffectStop(1, 0);
            settings.ZOrderEffectStops.Clear();
            settings.ZOrderEffectStops.Add(stop11);
            settings.ZOrderEffectStops.Add(stop12);
            settings.ZOrderEffectStops.Add(stop13);
            settings.ZOrderEffectStops.Add(stop14);

            //Add Scaling 
            Infragistics.Windows.Controls.ScalingEffectStop stop21 = new Infragistics.Windows.Controls.ScalingEffectStop(0, .4);
            // Scale rises from 0.4 at the start to 0.8 at offset 0.4, then falls back to 0.4 from
            // 0.5 to 1. This matches the skew and Z peaks, so the item at 0.4 appears twice the
            // size of the others.
            Infragistics.Windows.Controls.ScalingEffectStop stop22 = new Infragistics.Windows.Controls.ScalingEffectStop(0.4, 0.8);
            Infragistics.Windows.Controls.ScalingEffectStop stop23 = new Infragistics.Windows.Controls.ScalingEffectStop(0.5, 0.4);
            Infragistics.Windows.Controls.ScalingEffectStop stop24 = new Infragistics.Windows.Controls.ScalingEffectStop(0.6, 0.4);
            Infragistics.Windows.Controls.ScalingEffectStop stop25 = new Infragistics.Windows.Controls.ScalingEffectStop(1, 0.4);
            settings.ScalingEffectStops.Clear();
            settings.ScalingEffectStops.Add(stop21);
            settings.ScalingEffectStops.Add(stop22);
            settings.ScalingEffectStops.Add(stop23);
            settings.ScalingEffectStops.Add(stop24);
            settings.ScalingEffectStops.Add(stop25);
        }


        /// <summary>
        /// Two-item layout with 425 of left padding. Unlike the four-item preset, the raised and
        /// largest item is at the start of the path.
        /// </summary>
        private static void ForTwo(Infragistics.Windows.DataPresenter.XamDataCarousel mapcarousel)
        {
            //Add Skew Angle Y
            Infragistics.Windows.Controls.CarouselViewSettings settings = mapcarousel.ViewSettings;
            mapcarousel.ViewSettings.ItemsPerPage = 2;
            mapcarousel.ViewSettings.ItemPathAutoPad = false;
            mapcarousel.ViewSettings.ItemPathPadding = new System.Windows.Thickness(425, 0, 0, 0);

            // Skew stays at 0 through offsets 0.15 and 0.4, so the first slots are drawn flat. It
            // then flips from -20 at 0.5 to +20 from 0.55 onward.
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop1 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(.15, 0);
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop2 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(.4, 0);
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop3 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(0.5, -20);
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop4 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(0.55, 20);
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop5 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(0.85, 20);
            settings.SkewAngleYEffectStops.Clear();
            settings.SkewAngleYEffectStops.Add(stop1);
            settings.SkewAngleYEffectStops.Add(stop2);
            settings.SkewAngleYEffectStops.Add(stop3);
            settings.SkewAngleYEffectStops.Add(stop4);
            settings.SkewAngleYEffectStops.Add(stop5);

            //Add Z Order 
            Infragistics.Windows.Controls.ZOrderEffectStop stop11 = new Infragistics.Windows.Controls.ZOrderEffectStop(0, 1);
            // The first stop, (0, 1), puts the top of the Z order at the path start. Everything
            // from 0.4 on is at 0, which is the reverse of the four-item preset.
            Infragistics.Windows.Controls.ZOrderEffectStop stop12 = new Infragistics.Windows.Controls.ZOrderEffectStop(.4, 0);
            Infragistics.Windows.Controls.ZOrderEffectStop stop13 = new Infragistics.Windows.Controls.ZOrderEffectStop(0.5, 0);
            Infragistics.Windows.Controls.ZOrderEffectStop stop14 = new Infragistics.Windows.Controls.ZOrderEffectStop(1, 0);
            settings.ZOrderEffectStops.Clear();
            settings.ZOrderEffectStops.Add(stop11);
            settings.ZOrderEffectStops.Add(stop12);
            settings.ZOrderEffectStops.Add(stop13);
            settings.ZOrderEffectStops.Add(stop14);

            //Add Scaling 
            Infragistics.Windows.Controls.ScalingEffectStop stop21 = new Infragistics.Windows.Controls.ScalingEffectStop(0, .9);
            // Scale starts at 0.9 at offset 0 and eases to 0.8 at 0.4 before dropping to 0.4 at
            // 0.5, so the first item is the largest.
            Infragistics.Windows.Controls.ScalingEffectStop stop22 = new Infragistics.Windows.Controls.ScalingEffectStop(0.4, 0.8);
            Infragistics.Windows.Controls.ScalingEffectStop stop23 = new Infragistics.Windows.Controls.ScalingEffectStop(0.5, 0.4);
            Infragistics.Windows.Controls.ScalingEffectStop stop24 = new Infragistics.Windows.Controls.ScalingEffectStop(0.6, 0.4);
            Infragistics.Windows.Controls.ScalingEffectStop stop25 = new Infragistics.Windows.Controls.ScalingEffectStop(1, 0.4);
            settings.ScalingEffectStops.Clear();
            settings.ScalingEffectStops.Add(stop21);
            settings.ScalingEffectStops.Add(stop22);
            settings.ScalingEffectStops.Add(stop23);
            settings.ScalingEffectStops.Add(stop24);
            settings.ScalingEffectStops.Add(stop25);
        }


        /// <summary>
        /// Single-item layout, with the same 425 left padding as the two-item preset.
        /// </summary>
        private static void ForOne(Infragistics.Windows.DataPresenter.XamDataCarousel mapcarousel)
        {
            //Add Skew Angle Y
            Infragistics.Windows.Controls.CarouselViewSettings settings = mapcarousel.ViewSettings;
            mapcarousel.ViewSettings.ItemsPerPage = 1;
            mapcarousel.ViewSettings.ItemPathAutoPad = false;
            mapcarousel.ViewSettings.ItemPathPadding = new System.Windows.Thickness(425, 0, 0, 0);

            // Skew stays at 0 through offsets 0.15, 0.45 and 0.5, then goes to +20 from 0.55, so
            // an item anywhere in the first half of the path is drawn unskewed.
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop1 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(.15, 0);
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop2 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(.45, 0);
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop3 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(0.5, 0);
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop4 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(0.55, 20);
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop5 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(0.85, 20);

            settings.SkewAngleYEffectStops.Clear();
            settings.SkewAngleYEffectStops.Add(stop1);
            settings.SkewAngleYEffectStops.Add(stop2);
            settings.SkewAngleYEffectStops.Add(stop3);
            settings.SkewAngleYEffectStops.Add(stop4);
            settings.SkewAngleYEffectStops.Add(stop5);


            //Add Z Order 
            Infragistics.Windows.Controls.ZOrderEffectStop stop11 = new Infragistics.Windows.Controls.ZOrderEffectStop(0, 1);
            // This preset has only three Z stops: the value is 1 from 0 through 0.5 and 0 at the
            // end.
            Infragistics.Windows.Controls.ZOrderEffectStop stop12 = new Infragistics.Windows.Controls.ZOrderEffectStop(.5, 1);
            Infragistics.Windows.Controls.ZOrderEffectStop stop13 = new Infragistics.Windows.Controls.ZOrderEffectStop(1, 0);
            settings.ZOrderEffectStops.Clear();
            settings.ZOrderEffectStops.Add(stop11);
            settings.ZOrderEffectStops.Add(stop12);
            settings.ZOrderEffectStops.Add(stop13);

            //Add Scaling 
            Infragistics.Windows.Controls.ScalingEffectStop stop21 = new Infragistics.Windows.Controls.ScalingEffectStop(0, .8);
            // Scale holds at 0.8 from 0 through 0.5 and drops to 0.4 at 0.6. This gives a flat
            // plateau rather than the single peak the other presets use.
            Infragistics.Windows.Controls.ScalingEffectStop stop22 = new Infragistics.Windows.Controls.ScalingEffectStop(0.4, 0.8);
            Infragistics.Windows.Controls.ScalingEffectStop stop23 = new Infragistics.Windows.Controls.ScalingEffectStop(0.5, 0.8);
            Infragistics.Windows.Controls.ScalingEffectStop stop24 = new Infragistics.Windows.Controls.ScalingEffectStop(0.6, 0.4);
            Infragistics.Windows.Controls.ScalingEffectStop stop25 = new Infragistics.Windows.Controls.ScalingEffectStop(1, 0.4);
            settings.ScalingEffectStops.Clear();
            settings.ScalingEffectStops.Add(stop21);
            settings.ScalingEffectStops.Add(stop22);
            settings.ScalingEffectStops.Add(stop23);
            settings.ScalingEffectStops.Add(stop24);
            settings.ScalingEffectStops.Add(stop25);
        }


        /// <summary>
        /// Six-item layout with 100 left and 5 top padding. The emphasised slot is around offsets
        /// 0.4 to 0.45.
        /// </summary>
        private static void ForSix(Infragistics.Windows.DataPresenter.XamDataCarousel mapcarousel)
        {
            //Add Skew Angle Y
            Infragistics.Windows.Controls.CarouselViewSettings settings = mapcarousel.ViewSettings;
            mapcarousel.ViewSettings.ItemsPerPage = 6;
            mapcarousel.ViewSettings.ItemPathAutoPad = false;
            mapcarousel.ViewSettings.ItemPathPadding = new System.Windows.Thickness(100, 5, 0, 0);

            // Six skew stops are set: -20 at 0.15 and 0.3, 0 at 0.45, -20 at 0.5, and +20 at 0.55
            // and 0.85.
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop1 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(.15, -20);
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop2 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(.3, -20);
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop3 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(.45, 0);
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop4 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(0.5, -20);
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop5 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(0.55, 20);
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop6 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(0.85, 20);
            settings.SkewAngleYEffectStops.Clear();
            settings.SkewAngleYEffectStops.Add(stop1);
            settings.SkewAngleYEffectStops.Add(stop3);
            settings.SkewAngleYEffectStops.Add(stop4);
            settings.SkewAngleYEffectStops.Add(stop5);
            settings.SkewAngleYEffectStops.Add(stop6);
            // stop2 (offset 0.3) is added last, after the 0.85 stop, so the list is not in offset
            // order. The same is true of stop22 in the scaling list below. Keep in mind that a
            // stop's place in the list differs from its place on the path when reading or editing
            // these lists.
            settings.SkewAngleYEffectStops.Add(stop2);

            //Add Z Order 
            Infragistics.Windows.Controls.ZOrderEffectStop stop11 = new Infragistics.Windows.Controls.ZOrderEffectStop(0, 0);
            // The Z peak is at 0.45, while the scaling peak below is at 0.4.
            Infragistics.Windows.Controls.ZOrderEffectStop stop13 = new Infragistics.Windows.Controls.ZOrderEffectStop(0.45, 1);
            Infragistics.Windows.Controls.ZOrderEffectStop stop14 = new Infragistics.Windows.Controls.ZOrderEffectStop(0.5, 0);
            Infragistics.Windows.Controls.ZOrderEffectStop stop15 = new Infragistics.Windows.Controls.ZOrderEffectStop(1, 0);
            settings.ZOrderEffectStops.Clear();
            settings.ZOrderEffectStops.Add(stop11);
            settings.ZOrderEffectStops.Add(stop13);
            settings.ZOrderEffectStops.Add(stop14);
            settings.ZOrderEffectStops.Add(stop15);

            //Add Scaling 
            Infragistics.Windows.Controls.ScalingEffectStop stop21 = new Infragistics.Windows.Controls.ScalingEffectStop(0, .4);
            Infragistics.Windows.Controls.ScalingEffectStop stop22 = new Infragistics.Windows.Controls.ScalingEffectStop(.3, .4);
            // Scale is 0.4 at offsets 0 and 0.3, rises to 0.8 at 0.4, then returns to 0.4 from
            // 0.5. The 0.3 stop is the one appended last.
            Infragistics.Windows.Controls.ScalingEffectStop stop23 = new Infragistics.Windows.Controls.ScalingEffectStop(0.4, 0.8);
            Infragistics.Windows.Controls.ScalingEffectStop stop24 = new Infragistics.Windows.Controls.ScalingEffectStop(0.5, 0.4);
            Infragistics.Windows.Controls.ScalingEffectStop stop25 = new Infragistics.Windows.Controls.ScalingEffectStop(0.6, 0.4);
            Infragistics.Windows.Controls.ScalingEffectStop stop26 = new Infragistics.Windows.Controls.ScalingEffectStop(1, 0.4);
            settings.ScalingEffectStops.Clear();
            settings.ScalingEffectStops.Add(stop21);
            settings.ScalingEffectStops.Add(stop23);
            settings.ScalingEffectStops.Add(stop24);
            settings.ScalingEffectStops.Add(stop25);
            settings.ScalingEffectStops.Add(stop26);
            settings.ScalingEffectStops.Add(stop22);
        }

        /// <summary>
        /// Fallback for any count other than 1, 2, 4 or 6. It shows seven items per page with no
        /// left padding and puts the emphasised item at the centre of the path, at offset 0.5.
        /// </summary>
        private static void ForRest(Infragistics.Windows.DataPresenter.XamDataCarousel mapcarousel)
        {
            //Add Skew Angle Y
            Infragistics.Windows.Controls.CarouselViewSettings settings = mapcarousel.ViewSettings;
            mapcarousel.ViewSettings.ItemPathAutoPad = false;
            mapcarousel.ViewSettings.ItemsPerPage = 7;
            mapcarousel.ViewSettings.ItemPathPadding = new System.Windows.Thickness(0, 5, 0, 0);

            // Skew is -20 from 0.15 to 0.45, 0 at 0.5 and +20 from 0.55 to 0.85, so it is
            // symmetric around the centre item.
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop1 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(.15, -20);
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop2 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(.45, -20);
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop3 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(0.5, 0);
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop4 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(0.55, 20);
            Infragistics.Windows.Controls.SkewAngleYEffectStop stop5 = new Infragistics.Windows.Controls.SkewAngleYEffectStop(0.85, 20);
            settings.SkewAngleYEffectStops.Clear();
            settings.SkewAngleYEffectStops.Add(stop1);
            settings.SkewAngleYEffectStops.Add(stop2);
            settings.SkewAngleYEffectStops.Add(stop3);
            settings.SkewAngleYEffectStops.Add(stop4);
            settings.SkewAngleYEffectStops.Add(stop5);

            //Add Z Order 
            Infragistics.Windows.Controls.ZOrderEffectStop stop11 = new Infragistics.Windows.Controls.ZOrderEffectStop(0, 0);
            // Z order here and scaling below both peak at offset 0.5 (1 and 0.8). Elsewhere they
            // are 0 and 0.4.
            Infragistics.Windows.Controls.ZOrderEffectStop stop12 = new Infragistics.Windows.Controls.ZOrderEffectStop(0.5, 1);
            Infragistics.Windows.Controls.ZOrderEffectStop stop13 = new Infragistics.Windows.Controls.ZOrderEffectStop(1, 0);
            settings.ZOrderEffectStops.Clear();
            settings.ZOrderEffectStops.Add(stop11);
            settings.ZOrderEffectStops.Add(stop12);
            settings.ZOrderEffectStops.Add(stop13);


            //Add Scaling 
            Infragistics.Windows.Controls.ScalingEffectStop stop21 = new Infragistics.Windows.Controls.ScalingEffectStop(0, .4);
            Infragistics.Windows.Controls.ScalingEffectStop stop22 = new Infragistics.Windows.Controls.ScalingEffectStop(0.4, 0.4);
            Infragistics.Windows.Controls.ScalingEffectStop stop23 = new Infragistics.Windows.Controls.ScalingEffectStop(0.5, 0.8);
            Infragistics.Windows.Controls.ScalingEffectStop stop24 = new Infragistics.Windows.Controls.ScalingEffectStop(0.6, 0.4);
            Infragistics.Windows.Controls.ScalingEffectStop stop25 = new Infragistics.Windows.Controls.ScalingEffectStop(1, 0.4);
            settings.ScalingEffectStops.Clear();
            settings.ScalingEffectStops.Add(stop21);
            settings.ScalingEffectStops.Add(stop22);
            settings.ScalingEffectStops.Add(stop23);
            settings.ScalingEffectStops.Add(stop24);
            settings.ScalingEffectStops.Add(stop25);
        }

    }
}
