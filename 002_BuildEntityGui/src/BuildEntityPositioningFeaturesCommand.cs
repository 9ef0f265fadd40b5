#pragma warning disable 1591

using Viewer3d;
using System.Windows.Forms;

using ConfigurationGui;
using data_management;

namespace BuildEntityGui
{
    /// <summary>
    /// Draws the positioning features and coded features that the feature or point build panel
    /// highlights, but only while that panel is in its selection state.
    /// </summary>
    public class BuildEntityPositioningFeaturesCommand : BuildEntityCommandBase
    {

        private BuildEntityFeaturesControl mpEntityControl;
        private BuildPointFeaturesControl mpPointControl;

	    private float mAddToRadius;

        public unsafe BuildEntityPositioningFeaturesCommand(void* ppPrimarySection, BuildEntityFeaturesControl ppEntityControl,
                                                            BuildPointFeaturesControl ppPointControl) : base(ppPrimarySection)
        {
            mpEntityControl = ppEntityControl;
            mpPointControl = ppPointControl;
            mAddToRadius = 0.0f;
        }

        public override unsafe bool ExecuteCommand(ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter, Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache)
        {
	        //we don't have primitive so much because we define it by our onw (3 special points for a triangle, etc, so we need to work 
            //with light enabled )
	        ppPainter.EnableLights(mEnableLight);

	        // Nothing is drawn for a panel that is not set or that has left the selection state,
	        // so highlights disappear once the selection is confirmed.
	        if ( (mpEntityControl != null) && (mpEntityControl.mCurrentState == AddEntityMethodBase.ControlState.Selection) )
	        {
		        //the control must provide the selected or hilighted featurs through this functions
		        //the control makes the selection through the featuresEntitySelectorControl (the member form the control)
		        if (mpEntityControl.mpFeaturesEntitySelectorControl.GetHighlightedFeatures() != null)
		        {
                     // Each getter is called twice, once for the null check and once for drawing;
                     // a null result means there is nothing highlighted to draw.
                     DrawPositioningFeaturesSet(mpEntityControl.mpFeaturesEntitySelectorControl.GetHighlightedFeatures(), 
			                                    ppViewpointManager, ppPainter, mpHighlightedColor, 1.0f);
		        }
		        if  (mpEntityControl.mpFeaturesEntitySelectorControl.GetHighlightedCodedFeatures() != null)
                {
                    DrawCodedFeaturesSet(mpEntityControl.mpFeaturesEntitySelectorControl.GetHighlightedCodedFeatures(),
                                         ppViewpointManager, ppPainter, mpHighlightedColor);
                }
	        }

	        // Checked separately from the entity panel, so if both panels are set and selecting,
	        // both sets of highlights are drawn.
	        if ((mpPointControl != null) && (mpPointControl.mCurrentState == AddEntityMethodBase.ControlState.Selection))
	        {
		        //the control must provide the selected or hilighted featurs through this functions
		        //the control makes the selection through the featuresEntitySelectorControl (the member form the control)
		        if (mpPointControl.mpFeaturesEntitySelectorControl.GetHighlightedFeatures() != null)
		        {
			        DrawPositioningFeaturesSet(mpPointControl.mpFeaturesEntitySelectorControl.GetHighlightedFeatures(),
                                           ppViewpointManager, ppPainter, mpHighlightedColor, 1.0f);
		        }
		        if  (mpPointControl.mpFeaturesEntitySelectorControl.GetHighlightedCodedFeatures() != null)
                {
                    DrawCodedFeaturesSet(mpPointControl.mpFeaturesEntitySelectorControl.GetHighlightedCodedFeatures(),
                                         ppViewpointManager, ppPainter, mpHighlightedColor);
                }
        
	        }
	        // Always reports success, even when neither panel is set and nothing was drawn.
	        return true;
        }
    }
}
