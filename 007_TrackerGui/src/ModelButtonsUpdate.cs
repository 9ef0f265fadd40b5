/*
 * Keeps the Accept and Clear buttons of the model creation panel in step with rigid body creation.
 * Each SetEnabled call asks the tracker GUI whether creation has started and reads the probing
 * manager's feature count, so the buttons hold no state of their own.
 */
using UtilitiesGui;
using Vx;
using System.Windows.Forms;

using PhotoDisplay;
using Viewer3d;

namespace TrackerGui
{
    //-----------------------------------------------------------------------------
    // helper class
    internal class ModelButtonsUpdate : CreateModelUpdateBase
    {
        public ModelButtonsUpdate(TrackerManagerGui ppTrackerGui, CreateModelControl ppControl, Button ppAcceptButton, Button ppClearButton)
            : base(ppTrackerGui, ppControl)
        {
            mpAcceptButton = ppAcceptButton;
            mpClearButton = ppClearButton;
        }

        /// <summary>
        /// Both buttons act only while rigid body creation runs; accepting also needs a feature.
        /// </summary>
        public override unsafe void SetEnabled()
        {
            bool lStarted = mpTrackerManagerGui.IsRigidBodyCreationStarted();
            mpClearButton.Enabled = lStarted;
            // While creation runs but no feature exists, Clear is enabled and Accept is not.
            mpAcceptButton.Enabled = lStarted && ProbingFunctions.GetFeatureCount(mpTrackerManagerGui.GetProbingManager()) > 0;
        }

        Button mpAcceptButton;
        Button mpClearButton;
    }
}
