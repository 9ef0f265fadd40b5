namespace IxviMex
{
	//------------------------------------------------------------------------------
	//!	\enum	SelectionDepth
	//! \date	05/17/2012
	//------------------------------------------------------------------------------
	public enum SelectionDepth
	{
		/// <summary>
		/// Through = 0 is the default, so an uninitialised depth selects through the model rather
		/// than only what is visible.
		/// </summary>
		Visible			= 1,
		Through			= 0,
		NotSet			= -1 // no depth given (a shape-only menu item)
	};
}
