/*
 * Sets up three draw commands for Aicon sets: features, reference crosses and scale bars. Each
 * constructor passes false to the base and keeps the native set pointer, the colours for the
 * green, yellow, red and inactive states and the two quality thresholds. The cross and scale bar
 * commands also keep a line colour. The cross command's Clear frees its native buffers and coded
 * sets.
 */
using System;
using System.Collections.Specialized;

namespace Viewer3d
{
    public partial class DrawAiconFeaturesCommand
    {
        /// <summary>
        /// The Aicon features, coloured by quality: green from pGreenQualityMin, red up to
        /// pRedQualityMax, yellow between.
        /// </summary>
        public unsafe DrawAiconFeaturesCommand(void* ppAiconFeaturesSet, Color3d ppGreenColor, Color3d ppYellowColor, Color3d ppRedColor,
            Color3d ppInactiveColor, int pGreenQualityMin, int pRedQualityMax)
            : base(false)
        {
            mpAiconFeaturesSet = (aw*)ppAiconFeaturesSet;
            mpGreenColor = ppGreenColor;
            mpYellowColor = ppYellowColor;
            mpRedColor = ppRedColor;
            mpInactiveColor = ppInactiveColor;
            // The thresholds are stored as given; the constructor does not check how they compare.
            mGreenQualityMin = pGreenQualityMin;
            mRedQualityMax = pRedQualityMax;
        }
    }

    public partial class DrawAiconReferenceCrossCommand
    {
        public unsafe DrawAiconReferenceCrossCommand(void* ppReferenceCrossSet, Color3d ppGreenColor, Color3d ppYellowColor, Color3d ppRedColor,
            Color3d ppInactiveColor, Color3d ppLineColor, int pGreenQualityMin, int pRedQualityMax)
            : base(false)
        {
            mpReferenceCrossSet = (aw*)ppReferenceCrossSet;
            mpGreenColor = ppGreenColor;
            mpYellowColor = ppYellowColor;
            mpRedColor = ppRedColor;
            mpInactiveColor = ppInactiveColor;
            mpLineColor = ppLineColor;
            mGreenQualityMin = pGreenQualityMin;
            mRedQualityMax = pRedQualityMax;
        }

        /// <summary>
        /// Frees the cross's centre and ends and destroys its coded sets; each field is nulled.
        /// </summary>
        unsafe private void Clear()
        {
            if (mpCenter != null)
            {
                NativeHeap.Delete((void*)mpCenter);
                mpCenter = null;
            }
            if (mpEnds != null)
            {
                NativeHeap.Delete((void*)mpEnds);
                mpEnds = null;
            }
            // The count and flag are reset along with the buffers, so after clearing the cross has
            // no ends and no identified centre.
            mEndsCount = 0;
            mCenterIdentified = false;
            // Putting the four pointers in one array lets a single loop handle them. Each non-null
            // set is destroyed before its block is deleted.
            al*[] lSets = { mpGreenCodedSet3d, mpYellowCodedSet3d, mpRedCodedSet3d, mpInactiveCodedSet3d };
            foreach (al* lp3dSet in lSets)
            {
                if (lp3dSet != null)
                {
                    lp3dSet->destroy();
                    NativeHeap.Delete((void*)lp3dSet);
                }
            }
            // The array only holds copies of the pointers, so the fields are nulled here. A second
            // call to Clear then finds nothing to free.
            mpGreenCodedSet3d = null;
            mpYellowCodedSet3d = null;
            mpRedCodedSet3d = null;
            mpInactiveCodedSet3d = null;
        }
    }

    public partial class DrawAiconScaleBarCommand
    {
        public unsafe DrawAiconScaleBarCommand(void* ppScaleBarSet, Color3d ppGreenColor, Color3d ppYellowColor, Color3d ppRedColor,
            Color3d ppInactiveColor, Color3d ppLineColor, int pGreenQualityMin, int pRedQualityMax)
            : base(false)
        {
            mpScaleBarSet = (aw*)ppScaleBarSet;
            // The lines dictionary starts empty. HybridDictionary uses a list while it has few
            // entries and a hash table once it grows.
            mpScaleBarLines = new HybridDictionary();
            mpGreenColor = ppGreenColor;
            mpYellowColor = ppYellowColor;
            mpRedColor = ppRedColor;
            mpInactiveColor = ppInactiveColor;
            mpLineColor = ppLineColor;
            mGreenQualityMin = pGreenQualityMin;
            mRedQualityMax = pRedQualityMax;
        }
    }
}
