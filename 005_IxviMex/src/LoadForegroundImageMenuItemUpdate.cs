/*
 * Keeps a foreground-image menu item permanently disabled and hidden. Each override clears its
 * property if it is set and never sets it back, whatever the form's state.
 */
using System.Windows.Forms;

namespace IxviMex
{
	//------------------------------------------------------------------------------
	//!	\class	LoadForegroundImageMenuItemUpdate
	//! \date	19/11/2012
	//------------------------------------------------------------------------------
	internal class LoadForegroundImageMenuItemUpdate : ControlUpdateBase
	{
		/// <summary>
		/// The menu item given to the constructor. This class only ever switches it off.
		/// </summary>
		private ToolStripMenuItem	mpMenuItem;

		//------------------------------------------------------------------------------
		//!		\fn		public LoadForegroundImageMenuItemUpdate( VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem )
		//!		\brief	LoadForegroundImageMenuItemUpdate constructor
		//!		\param	void
		//!		\return	void
		//------------------------------------------------------------------------------
		public LoadForegroundImageMenuItemUpdate( VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem )
			: base( ppVxScanForm )
		{
			mpMenuItem = ppMenuItem;
		}

		/// <summary>
		/// Reads no form state, so every call gives the same result: the item ends up disabled.
		/// </summary>
		public override void SetEnabled()
		{
			if ( mpMenuItem.Enabled == true )
			{
				mpMenuItem.Enabled = false;
			}
		}

		/// <summary>
		/// Checking first leaves the item untouched when it is already hidden. Once hidden, it
		/// stays hidden on every later call.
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
