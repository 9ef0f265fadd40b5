/*
 * Mouse mode for 2D selection that hands its drawing to a DrawSelectionCommand sharing the same
 * Selection2dWrapper.
 */
using System.Runtime.InteropServices;

namespace Viewer3d
{
    /// <summary>
    /// 2D selection mouse mode command
    /// </summary>
    public class MouseMode4Command2d : MouseModeCommandBase
    {
        private Selection2dWrapper mpWrapper;
        private DrawSelectionCommand mpRectangleCommand;

        public MouseMode4Command2d(Selection2dWrapper ppWrapper)
        {
            mpWrapper = ppWrapper;
            // Created once per mouse mode and reused on every execute, so it checks the wrapper's
            // current selection each time.
            mpRectangleCommand = new DrawSelectionCommand(ppWrapper);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool ExecuteCommand(ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter, Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache)
        {
            return mpRectangleCommand.ExecuteCommand(ppViewpointManager, ppPainter, ppMouseManager, ppCache);
        }
    }
}
