namespace IxviMex
{
	//------------------------------------------------------------------------------
	//!	\enum	SelectionMode
	//! \date	05/17/2012
	//------------------------------------------------------------------------------
	public enum SelectionMode
	{
		/// <summary>
		/// Rectangle = 0 is the default; the three brush sizes use 2 to 4, in order of size.
		/// </summary>
		LargeBrush		= 4, // LargeBrushSelectionMode
		MedBrush		= 3, // MedBrushSelectionMode
		SmallBrush		= 2, // SmallBrushSelectionMode
		FreeForm		= 1, // FreeFormSelectionMode
		Rectangle		= 0, // RectangleSelectionMode
		NotSet			= -1 // no shape given (a depth-only menu item)
	}
}
