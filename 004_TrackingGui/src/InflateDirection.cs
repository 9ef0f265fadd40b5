namespace TrackingGui
{
	// used to inflate result brush
	public enum InflateDirection
	{
		/// <summary>
		/// Numeric values are fixed explicitly; keep them stable.
		/// </summary>
		Left   = 0,
		Middle = 1,
		Right  = 2
	}
}
