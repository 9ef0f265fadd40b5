/*
 * Lists the edition operations, numbered 0 to 5. Recycle is 0 and is therefore the default value,
 * even though Delete follows it in the list.
 */
namespace IxviMex
{
	//------------------------------------------------------------------------------
	//!	\enum	EditionMode
	//! \date	05/14/2012
	//------------------------------------------------------------------------------
	public enum EditionMode
	{
		UnprotectFacets			= 5,
		ProtectFacets			= 4,
		DecreaseResolution		= 3,
		IncreaseResolution		= 2,
		Recycle					= 0,
		Delete					= 1
	};
}
