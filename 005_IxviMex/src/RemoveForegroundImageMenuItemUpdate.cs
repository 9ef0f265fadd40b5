/*
 * Keeps a foreground-image removal menu item switched off. Both overrides turn their property off
 * when it is on and never turn it on, regardless of display type or GUI state.
 */
using System.Windows.Forms;

namespace IxviMex
{
	//------------------------------------------------------------------------------
	//!	\class	RemoveForegroundImageMenuItemUpdate
	//! \date	19/11/2012
	//------------------------------------------------------------------------------
	internal class RemoveForegroundImageMenuItemUpdate : ControlUpdateBase
	{
		/// <summary>
		/// The menu item given to the constructor. Neither override ever enables it or makes it
		/// visible.
		/// </summary>
		private ToolStripMenuItem	mpMenuItem;

		//------------------------------------------------------------------------------
		//!		\fn		public RemoveForegroundImageMenuItemUpdate( VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem )
		//!		\brief	RemoveForegroundImageMenuItemUpdate constructor
		//!		\param	void
		//!		\return	void
		//------------------------------------------------------------------------------
		public RemoveForegroundImageMenuItemUpdate( VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem )
			: base( ppVxScanForm )
		{
			mpMenuItem = ppMenuItem;
		}

		/// <summary>
		/// The state is tested before writing, so a repeated call on an already disabled item
		/// changes nothing.
		/// </summary>
		public override void SetEnabled()
		{
			if ( mpMenuItem.Enabled == true )
			{
				mpMenuItem.Enabled = false;
			}
		}

		/// <summary>
		/// Unlike the selection updaters, no display type or parameter is consulted, so the item
		/// stays hidden in every mode.
		/// </summary>
		public override void SetAvailable()
		{
			if ( mpMenuItem.Available == true )
			{
				mpMenuItem.Available = false;
			}
		}
	};
}
