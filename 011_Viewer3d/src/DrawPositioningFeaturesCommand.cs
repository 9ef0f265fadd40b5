/*
 * Draws every positioning feature set of a scan, giving the selected set its configured colors and
 * the other sets distinguishing colors. ExecuteCommand and QuickExecute differ only in which
 * offset they store in mOffsetToUse before both run InternalExecute. InternalExecute brings the
 * scan up to date and walks the sets in order. For each set it writes that set's colors into the
 * two reusable ToUse colors and then draws the set. Finally it unlocks the scan's primitives.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Viewer3d
{
    /// <summary>
    /// Draws ManagedFeature as spheres
    /// </summary>
    public partial class DrawPositioningFeaturesCommand : Viewer3dCommandBase
    {
        /// <summary>
        /// Pointer to the Scan
        /// </summary> 
        private unsafe Scan* mpScan;
        /// <summary>
        /// Color of the wanted features
        /// </summary>
        private Color3d mpAliveColor;
        /// <summary>
        /// Color of the unwanted features
        /// </summary>
        private Color3d mpInactiveColor;
        /// <summary>
        /// Selection color
        /// </summary>
        private Color3d mpSelectedColor;
        /// <summary>
        /// Color of the wanted features used only during the command execution
        /// </summary>
        private Color3d mpAliveColorToUse;
        /// <summary>
        /// Color of the unwanted features used only during the command execution
        /// </summary>
        private Color3d mpInactiveColorToUse;
        /// <summary>
        /// offset value used during quick refreshes
        /// </summary>
        private float mQuickOffset;
        /// <summary>
        /// offset value used during high refreshes
        /// </summary>
        private float mOffsetToUse;


        /// <summary>
        /// Constructor
        /// </summary>
        public unsafe DrawPositioningFeaturesCommand(Scan* ppScan, Color3d ppAliveColor, Color3d ppInactiveColor, Color3d ppSelectedColor, float pOffset, float pQuickOffset, [MarshalAs(UnmanagedType.U1)] bool pZoomFitEnabled)
            :
        base(false, pZoomFitEnabled)
        {
            mpScan = ppScan;
            mpAliveColor = ppAliveColor;
            mpInactiveColor = ppInactiveColor;
            mpSelectedColor = ppSelectedColor;
            // These two colors are scratch objects overwritten for every set drawn; the configured
            // colors are only read, never modified.
            mpAliveColorToUse = new Color3d();
            mpInactiveColorToUse = new Color3d();
            mQuickOffset = pQuickOffset;
            // Until the first execute, the full-quality offset is the one in use.
            mOffsetToUse = pOffset;
            try
            {
                // mOffset is the base-class offset, the value ExecuteCommand copies into
                // mOffsetToUse on each full refresh.
                mOffset = pOffset;
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// Throws a ViewerException in case of error
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool ExecuteCommand(ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter, Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache)
        {
            mOffsetToUse = mOffset;
            return InternalExecute(ppViewpointManager, ppPainter);
        }
        /// <summary>
        /// Throws a ViewerException in case of error
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool QuickExecute(ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter, Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache)
        {
            // Quick refreshes use the separate quick offset; the next full ExecuteCommand switches
            // back to mOffset.
            mOffsetToUse = mQuickOffset;
            return InternalExecute(ppViewpointManager, ppPainter);
        }

        /// <summary>
        /// Internal execution method
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe bool InternalExecute(ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter)
        {
            Random lRandom;

            // Get the Scan out of the smart pointer
            Scan* pScan = mpScan;
            if (pScan == null)
            {
                // No scan loaded => nothing to draw
                return true;
            }

            // Make sure the latest data will be displayed
            if ((Scan.DoWorkIfNeeded(pScan, 0, 100000) == -1))
            {
                // Stop updating
                return false;
            }

            // Check if the scan is displayable
            if (Scan.GetViewport(pScan) == null)
            {
                // Release the primitive
                Scan.UnlockPrimitives(pScan);
                return true;
            }

            // Enable/Disable lights, depending on the flag.
            ppPainter.EnableLights(mEnableLight);

            // The fixed seed makes the random colors repeat on every call, so sets beyond the
            // fifth unselected one keep the same colors across redraws.
            lRandom = new Random(2000);

            System.Drawing.Color lColor;
            System.Drawing.Color lColor1;

            System.Drawing.Color lColor2;
            System.Drawing.Color lColor3;
            System.Drawing.Color lColor4;
            System.Drawing.Color lColor5;
            System.Drawing.Color lColor6;
            System.Drawing.Color lColor7;
            int lValue;
            System.Drawing.Color lColor8;
            int lColR;
            int lColG;
            int lColB;
            System.Drawing.Color lColor9;
            System.Drawing.Color lColor10;

            UInt32 lColorCounter;
            UInt32 lPositioningFeatureSetCounter;
            ScanSection* lpSet;
            // Read once before the loop. A set counts as selected when its stored index equals
            // this value.
            int lSelectedFeaturesIndex = Scan.GetSelectedFeatureSetIndex(pScan);
            lColorCounter = 0;
            lPositioningFeatureSetCounter = 0;
            // The do-while needs this guard so it does not fetch set 0 of a scan with no sets. The
            // count is read again on each pass of the loop condition.
            if (0 < Scan.GetNumberOfPositioningFeatureSets(pScan))
            {
                do
                {
                    // The loop position is mapped to the set's stored index, which is then used
                    // both for the selection test and to fetch the set pointer.
                    lValue = Scan.GetPositioningFeatureSetIndex(pScan, (int)lPositioningFeatureSetCounter);
                    if (lValue == lSelectedFeaturesIndex)
                    {
                        // The selected set takes the configured alive and inactive colors and does
                        // not advance lColorCounter, so the palette below counts only unselected
                        // sets.
                        System.Drawing.Color myAliveColor;
                        myAliveColor = mpAliveColor.GetColor();
                        mpAliveColorToUse.SetColor(myAliveColor);
                        System.Drawing.Color myInactiveColor;
                        myInactiveColor = mpInactiveColor.GetColor();
                        mpInactiveColorToUse.SetColor(myInactiveColor);
                    }
                    else
                    {
                        // Unselected sets get one color for both alive and inactive features:
                        // cyan, magenta, yellow, orange and blue for the first five, then random
                        // colors. For example, stored indices 3, 7 and 9 with 7 selected give 3
                        // cyan, 7 the configured colors and 9 magenta.
                        if (lColorCounter == 0)
                        {
                            lColor3 = System.Drawing.Color.Cyan;
                            mpAliveColorToUse.SetColor(lColor3);
                            lColor2 = System.Drawing.Color.Cyan;
                            mpInactiveColorToUse.SetColor(lColor2);
                        }
                        else if (lColorCounter == 1)
                        {
                            lColor5 = System.Drawing.Color.Magenta;
                            mpAliveColorToUse.SetColor(lColor5);
                            lColor4 = System.Drawing.Color.Magenta;
                            mpInactiveColorToUse.SetColor(lColor4);
                        }
                        else if (lColorCounter == 2)
                        {
                            lColor1 = System.Drawing.Color.Yellow;
                            mpAliveColorToUse.SetColor(lColor1);
                            lColor = System.Drawing.Color.Yellow;
                            mpInactiveColorToUse.SetColor(lColor);
                        }
                        else if (lColorCounter == 3)
                        {
                            lColor7 = System.Drawing.Color.Orange;
                            mpAliveColorToUse.SetColor(lColor7);
                            lColor6 = System.Drawing.Color.Orange;
                            mpInactiveColorToUse.SetColor(lColor6);
                        }
                        else if (lColorCounter == 4)
                        {
                            lColor9 = System.Drawing.Color.Blue;
                            mpAliveColorToUse.SetColor(lColor9);
                            lColor8 = System.Drawing.Color.Blue;
                            mpInactiveColorToUse.SetColor(lColor8);
                        }
                        else
                        {
                            // Each channel is NextDouble()*255 truncated, so it falls in 0..254;
                            // alpha is fixed at 255.
                            lColR = (int)(lRandom.NextDouble() * 255);
                            lColG = (int)(lRandom.NextDouble() * 255);
                            lColB = (int)(lRandom.NextDouble() * 255);
                            lColor10 = System.Drawing.Color.FromArgb(255, lColR, lColG, lColB);
                            mpAliveColorToUse.SetColor(lColor10);
                            System.Drawing.Color lColorTemp;
                            lColorTemp = System.Drawing.Color.FromArgb(255, lColR, lColG, lColB);
                            mpInactiveColorToUse.SetColor(lColorTemp);
                        }
                        lColorCounter++;
                    }

                    // This set's colors were written into the ToUse fields just before it is
                    // drawn, and the next pass overwrites them.
                    lpSet = Scan.GetPositioningFeatureSetPointer(pScan, lValue);
                    DrawPositioningFeatureSet(Strategy.GetFeatureSet(lpSet), ppViewpointManager, ppPainter);

                    lPositioningFeatureSetCounter++;
                } while (lPositioningFeatureSetCounter < Scan.GetNumberOfPositioningFeatureSets(pScan));
            }

            // Unlocks the primitives after all sets are drawn, matching the unlock on the
            // viewport-null return.
            Scan.UnlockPrimitives(pScan);

            return true;
        }
    }
}
