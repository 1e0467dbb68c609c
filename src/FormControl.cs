/*
 * Fits a form into the primary screen's working area and then places it. A form wider or taller
 * than the allowed size is shrunk, and autoscroll is turned on so its content stays reachable. The
 * position is then either centred, taken from the caller, or picked by a cascade. The cascade
 * keeps its offsets in static fields shared by all calls, so each uncentred form without a
 * position lands 10 pixels right and 20 down from the previous one. Optional locks then freeze the
 * form's size or location.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUAVIVIA
{
    static public class FormControl
    {
        /// <summary>
        /// Cascade offsets shared across calls; they grow with every cascaded placement and wrap
        /// back near the top-left corner.
        /// </summary>
        static int defaultPosFromLeft = 0;
        static int defaultPosFromTop = 0;

        static public void optimizeSizeLocation(Form f, bool autoscroll=true, bool alwaysCenter = true, int posFromTop = -1,  int posFromLeft = -1, bool lockFormSize = false, bool lockFormLocation = false)  //posFromTop==-1 and posFromLeft==-1 signal: leave it to me, I'll find an appropriate position :-)
        {
            // Manual start position makes Windows Forms honour the Location set at the end instead
            // of choosing its own.
            f.StartPosition = FormStartPosition.Manual;
            f.AutoScroll = autoscroll;
            f.AutoScrollPosition = new System.Drawing.Point(0, 0); //otherwise we cannot move the window at all!


            

            // Margins of 30 and 10 pixels are kept free; the same constants reappear in the
            // centring formulas below.
            int maxWidthOnScreen = Screen.PrimaryScreen.WorkingArea.Width  - 30;
            int maxHeightOnScreen = Screen.PrimaryScreen.WorkingArea.Height - 10;
            
            // The cascade runs only without centring and when either coordinate is missing; one
            // missing coordinate replaces both. The size limit then shrinks by the offset, so the
            // form still ends inside the screen.
            if (!alwaysCenter)
            {
                if ((posFromTop < 0) || (posFromLeft < 0))
                {
                    defaultPosFromLeft = defaultPosFromLeft + 10;
                    // Wraps at two thirds of the working area. Example: with a width of 1920, the
                    // limit is 1280, so a step from 1280 to 1290 resets the left offset to 10.
                    if (defaultPosFromLeft > ((Screen.PrimaryScreen.WorkingArea.Width * 2) / 3))
                    {
                        defaultPosFromLeft = 10;
                    }

                    defaultPosFromTop = defaultPosFromTop + 20;
                    if (defaultPosFromTop > ((Screen.PrimaryScreen.WorkingArea.Height * 2) / 3))
                    {
                        defaultPosFromTop = 20;
                    }

                    posFromLeft = defaultPosFromLeft;
                    posFromTop  = defaultPosFromTop;

                    maxWidthOnScreen = maxWidthOnScreen - posFromLeft;
                    maxHeightOnScreen = maxHeightOnScreen - posFromTop;
                }
            }

            if (f.Width > maxWidthOnScreen)
            {
                f.Width = maxWidthOnScreen;
                f.AutoScroll = true;
            }
            if (f.Height > maxHeightOnScreen)
            {
                f.Height = maxHeightOnScreen;
                f.AutoScroll = true;
            }


            // Centring happens only when both coordinates are negative; caller-given coordinates
            // win even with alwaysCenter set.
            if (alwaysCenter &&
                (posFromTop < 0) && (posFromLeft < 0))
            {
                posFromLeft = (Screen.PrimaryScreen.WorkingArea.Width - 30 - f.Width) / 2;
                posFromTop  = (Screen.PrimaryScreen.WorkingArea.Height - 10 - f.Height) / 2;
            }
            // A form that would run past the right edge is recentred horizontally, clamped at 0.
            // Example: width 1366, form 800, left 700 gives 1500 > 1336, so left becomes
            // (1366-30-800)/2 = 268.
            if ((posFromLeft + f.Width) > maxWidthOnScreen)
            {
                posFromLeft = Math.Max(0, (Screen.PrimaryScreen.WorkingArea.Width - 30 - f.Width) / 2);
            }
            // The same recentring and clamping is applied vertically.
            if ((posFromTop + f.Height) > maxHeightOnScreen)
            {
                posFromTop = Math.Max(0, (Screen.PrimaryScreen.WorkingArea.Height - 10 - f.Height) / 2);
            }




            f.Location = new Point(posFromLeft, posFromTop);
            // Equal minimum and maximum sizes stop the user from resizing the form.
            if (lockFormSize) { f.MinimumSize = f.Size; f.MaximumSize = f.Size; }
            // The handler captures the final location and snaps the form back to it after every
            // move.
            if (lockFormLocation) { Point locked = f.Location; f.Move += (sender, e) => f.Location = locked; }

            f.PerformLayout();   //appears to be necessary with .NET 6, otherwise no scroll bars appear  
        }

        static public class DevelopmentHistoryAndDependencies
        {
            static public string name = "QUAVIVIA FormControl";

            static public string[] historyLines = new string[]
            {
              "Version: 2.2.1 -- 2023-11-01",
              "  * fine tune the width/height reduction in auto-rezing the form",
              "Version: 2.2 -- 2022-02-15",
              "  * made compatible with .NET 6",
              "  * made compatible with new QUAVIVIA naming conventions",
              "Version: 2.1 -- 2022-01-22",
              "  * fundamental bug solved, new hieght/width was not applied",
              "Version: 2 -- 2022-01-22",
              "  * make the form a bit smaller than it was in v1 as it didn't work well on an old PC",
              "Version: 1 -- initial version",
              ""
            };
        }
    }
}
