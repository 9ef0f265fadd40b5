/*
 * Lists three ways to show a tracking sequence, numbered 0 to 2. Graphics is 0 and is therefore
 * the default value.
 */
namespace IxviMex
{
	//------------------------------------------------------------------------------
	//!	\enum	TrackingSequenceShowMode
	//! \date	05/17/2012
	//------------------------------------------------------------------------------
	public enum TrackingSequenceShowMode
	{
		Projection	= 2, // PROJECTION
		Table		= 1, // TABLE
		Graphics	= 0 // GRAPHIQUES
	}
}
