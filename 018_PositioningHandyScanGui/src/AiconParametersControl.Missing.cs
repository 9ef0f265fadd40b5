using System;

namespace PositioningHandyScanGui
{
    public partial class AiconParametersControl
    {
        /// <summary>
        /// Attaches the parameters of the Aicon link and shows them.
        /// </summary>
        public unsafe void AttachAiconIntegration(AiconIntegration* ppAiconIntegration)
        {
            AttachParameters(ppAiconIntegration->GetParameters());
            UpdateInterface();
        }
        //******************************************************************************
        /// <summary>
        /// Clears the scale bar values shown (the measurement they came from is gone)
        /// </summary>
        public void ResetLabelScaleValue()
        {
            ClearScaleBarInfo();
        }
    }
}
