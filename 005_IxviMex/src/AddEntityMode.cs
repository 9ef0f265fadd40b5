/*
 * Lists the kinds of entity that can be added, numbered 0 to 8 with no gaps. AddReference is 0, so
 * it is also the enum's default value.
 */
namespace IxviMex
{
	//------------------------------------------------------------------------------
	//!	\enum	AddEntityMode
	//! \date	06/11/2012
	//------------------------------------------------------------------------------
	public enum AddEntityMode
	{
		AddReference		= 0,
		AddSphere			= 1,
		AddPlane			= 2,
		AddCylinder			= 3,
		AddCircle			= 4,
		AddLine				= 5,
		AddDistance			= 6,
		AddPoint			= 7,
		AddVxPolyLine		= 8
	};
}
