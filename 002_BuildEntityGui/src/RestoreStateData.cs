/*
 * Carries a panel's saved state between GetRestoreStateData and RestoreState. The copy constructor
 * copies only the array reference and the pointer values.
 */
namespace BuildEntityGui
{
	public unsafe class RestoreStateData
	{
		//-----------------------------------------------------------------------
		//
		// Constructor
		//
		//-----------------------------------------------------------------------
		public RestoreStateData()
		{
		}

		//-----------------------------------------------------------------------
		//
		// Copy constructor
		//
		//-----------------------------------------------------------------------
		public RestoreStateData(RestoreStateData ppToCopy)
		{
			StateInformation = ppToCopy.StateInformation;
			EntityPoint = ppToCopy.EntityPoint;
			EntityPointDirection = ppToCopy.EntityPointDirection;
		}

		//-----------------------------------------------------------------------
		//
		//	Data Members
		//
		//-----------------------------------------------------------------------
		public int[]			StateInformation;
		/// <summary>
		/// Raw native pointers; copies share them, and nothing in this class frees them.
		/// </summary>
		public EntityPoint*	EntityPoint;
		public EntityPointDirection* EntityPointDirection;
	}
}
