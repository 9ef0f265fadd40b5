/*
 * Holds the primary scan section pointer and a shared colour palette for build-entity viewer
 * commands, plus helpers that draw feature sets as spheres. Subclasses pass the section in at
 * construction and call the draw helpers from their own command execution, using one of the
 * protected colours.
 */
#pragma warning disable 1591

using Viewer3d;
using System.Windows.Forms;
using System.Drawing;

using ConfigurationGui;

namespace BuildEntityGui
{
    public class BuildEntityCommandBase : Viewer3dCommandBase
    {
        /// <summary>
        /// Stored as a typed pointer; the constructor casts the untyped pointer it receives.
        /// </summary>
        protected unsafe data_management.ScanSection* mpPrimarySection;

        protected Viewer3d.Color3d mpSelectedColor;
        protected Viewer3d.Color3d mpHighlightedColor;
        protected Viewer3d.Color3d mpNewlyCreatedColor;
        protected Viewer3d.Color3d mpWhiteColor;
        protected Viewer3d.Color3d mpEmptyColor;
        protected Viewer3d.Color3d mpAxisXColor;
        protected Viewer3d.Color3d mpAxisYColor;
        protected Viewer3d.Color3d mpAxisZColor;

        public unsafe BuildEntityCommandBase(void* ppPrimarySection) : base(false)
        {
            mpPrimarySection = (data_management.ScanSection*)ppPrimarySection;
            
            // Selected items are drawn in opaque yellow, while highlighted and newly created items
            // share cyan.
            mpSelectedColor           = new Viewer3d.Color3d(Color.FromArgb(255, 255, 230, 51));
            mpHighlightedColor        = new Viewer3d.Color3d(Color.Cyan);
            mpNewlyCreatedColor       = new Viewer3d.Color3d(Color.Cyan);
            mpWhiteColor              = new Viewer3d.Color3d(Color.White);
            mpEmptyColor              = new Viewer3d.Color3d(Color.Empty);
            // The X, Y and Z axes use pure red, green and blue.
            mpAxisXColor              = new Viewer3d.Color3d(Color.FromArgb(255, 0, 0));
            mpAxisYColor              = new Viewer3d.Color3d(Color.FromArgb(0, 255, 0));
            mpAxisZColor              = new Viewer3d.Color3d(Color.FromArgb(0, 0, 255));

        }

        /// <summary>
        /// Draws a set of positioning features (a point array of their centres) as spheres of the
        /// features' size, grown by pAddToRadius.
        /// </summary>
        protected unsafe void DrawPositioningFeaturesSet(void* ppFeatures, ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter,
                                                         Viewer3d.Color3d ppColor, float pAddToRadius)
        {
            // Two three-float stack buffers are reinterpreted as vectors for the painter. The
            // offset stays zero, so every sphere is drawn at its own centre.
            float* lpCenter = stackalloc float[3];
            float* lpOffset = stackalloc float[3];
            lpOffset[0] = lpOffset[1] = lpOffset[2] = 0.0f;
            foreach (double[] lpFeature in ScanEntityNative.Of(ppFeatures).mpPoints)
            {
                for (int i = 0; i < 3; i++)
                {
                    // Each feature point is stored as doubles and narrowed to float one component
                    // at a time.
                    lpCenter[i] = (float)lpFeature[i];
                }
                // The radius is the fixed feature radius plus the extra amount; for example, 3.0 +
                // 1.0 gives 4.0 for highlighted features.
                ppPainter.DrawSphere((tvmet.Vector3f*)lpCenter, sFeatureRadius + pAddToRadius, ppColor, true, false, (tvmet.Vector3f*)lpOffset);
            }
        }

        /// <summary>
        /// Coded features are drawn exactly like positioning features but with no added radius, so
        /// they appear at the base size of 3.0.
        /// </summary>
        protected unsafe void DrawCodedFeaturesSet(void* ppFeatures, ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter,
                                                   Viewer3d.Color3d ppColor)
        {
            DrawPositioningFeaturesSet(ppFeatures, ppViewpointManager, ppPainter, ppColor, 0.0f);
        }

        // Radius (mm) of a positioning feature as drawn.
        private const float sFeatureRadius = 3.0f;
    }
}
