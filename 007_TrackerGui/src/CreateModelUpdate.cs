namespace TrackerGui
{
    //-----------------------------------------------------------------------------
    // helper class
    internal class CreateModelUpdate : CreateModelUpdateBase
    {
        /// <summary>
        /// Root updater of the model creation panel: the model list and its accept and clear
        /// buttons.
        /// </summary>
        public CreateModelUpdate(CreateModelControl ppControl) : base(ppControl.mpTrackerManagerGui, ppControl)
        {
            AddChild(new ModelListDataGridViewUpdate(mpTrackerManagerGui, ppControl));
            AddChild(new ModelButtonsUpdate(mpTrackerManagerGui, ppControl, ppControl.mpAcceptModelButton, ppControl.mpClearModelButton));
        }
    }
}
