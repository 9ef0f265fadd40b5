/*
 * Builds the updater tree of the details control. The root itself shows nothing, and its
 * constructor adds six children: one for each count or selection label and one for the bundle
 * result label and grid. Each child receives the same control, the same manager and the root's
 * expando flag, which starts false.
 */
using System;
using System.Windows.Forms;

namespace PhotogrammetryGui
{
    internal class DetailsPhotogrammetryControlUpdate : DetailsPhotogrammetryControlUpdateBase
    {
        // display "states":
        ValueType mpExpandoHeight = false;

        /// <summary>
        /// Root updater of the details control: one child per label and the bundle result grid.
        /// </summary>
        public DetailsPhotogrammetryControlUpdate(DetailsPhotogrammetryControl ppControl, PhotogrammetryManagerGui ppPhotogrammetryGui)
            : base(ppControl, ppPhotogrammetryGui)
        {
            AddChild(new PoseCountControlUpdate(ppControl, ppPhotogrammetryGui, ppControl.mpPoseCountLabel, mpExpandoHeight));
            AddChild(new CodedFeatureCountControlUpdate(ppControl, ppPhotogrammetryGui, ppControl.mpCodedFeatureCountLabel, mpExpandoHeight));
            AddChild(new UncodedFeatureCountControlUpdate(ppControl, ppPhotogrammetryGui, ppControl.mpUncodedFeatureCountLabel, mpExpandoHeight));
            AddChild(new SelectedPoseIdControlUpdate(ppControl, ppPhotogrammetryGui, ppControl.mpSelectedPoseIdLabel, mpExpandoHeight));
            AddChild(new SelectedEntityIdControlUpdate(ppControl, ppPhotogrammetryGui, ppControl.mpSelectedFeatureLabel, mpExpandoHeight));
            // Building the bundle child also clears its grid and writes the row names, so that
            // happens here, before any SetState.
            AddChild(new BundleResultControlUpdate(ppControl, ppPhotogrammetryGui, ppControl.mpBundleResultLabel, ppControl.mpBundleResultDataGridView, mpExpandoHeight));
        }
    }
}
