namespace ConfigurationGui
{
	/// <summary>Members the main program (IxviMex) calls on the configuration hub that its files did not hold.</summary>
	public partial class ConfigurationGuiForm
	{
		/// <summary>Whether the scanner's processes fill large holes (the boundaries count is shown then).</summary>
		public unsafe bool IsLargeHoleFillingSupported() { return Supports(null, "LargeHoleFilling"); }
	}

	public partial class UserParametersEntities
	{
		/// <summary>The colour map boundaries the entities are drawn with (the colour map control's, not owned here).</summary>
		unsafe public void SetBoundaries(void* ppBoundaries)
		{
			mpBoundaries = (ErrorBoundaries*)ppBoundaries;
		}
	}
}
