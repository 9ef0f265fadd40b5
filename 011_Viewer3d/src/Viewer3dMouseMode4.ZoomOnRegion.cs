using System;
using System.Drawing;

namespace Viewer3d
{
    public unsafe partial class Viewer3dMouseMode4
    {
        /// <summary>
        /// Zooms on the confirmed rectangle: the view is centred on the rectangle's centre and
        /// the look distance scaled so that the rectangle fills the control.
        /// </summary>
        private void mpZoomOnRegion_SelectionConfirmed(Selection2dWrapper ppSelection)
        {
            RectangleF lRegion = ppSelection.GetGraphicPath().GetBounds();
            if ((lRegion.Width <= 0) || (lRegion.Height <= 0) || (mpViewer3dControl == null))
            {
                return;
            }
            mpTransformationsArray.Clear();
            raise_ViewpointTransformationObjectRequest(mpTransformationsArray);
            // The pan to the centre of the region, then the zoom about that centre.
            Translation(mpViewer3dControl.Width / 2.0 - (lRegion.X + lRegion.Width / 2.0),
                        mpViewer3dControl.Height / 2.0 - (lRegion.Y + lRegion.Height / 2.0));
            double lScale = Math.Max(lRegion.Width / mpViewer3dControl.Width, lRegion.Height / mpViewer3dControl.Height);
            foreach (ManageTransformation lpTransformation in mpTransformationsArray)
            {
                lpTransformation.SetObservationDistance(lpTransformation.GetObservationDistance() * lScale);
            }
            mpViewer3dControl.RefreshDisplay();
        }
    }
}
