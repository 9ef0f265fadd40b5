namespace TrackingGui
{
	// state used to draw the scroll bar
	public enum ZoomScrollBarState
	{
		/// <summary>
		/// Numeric values are fixed explicitly; keep them stable.
		/// </summary>
		Normal   = 0,
		Hot      = 1,
		Active   = 2,
		Pressed  = 3,
		Disabled = 4
	}
}
