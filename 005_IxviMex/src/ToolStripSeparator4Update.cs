/*
 * Keeps the separator it is given disabled and hidden from the moment it is constructed.
 * SetAvailable only ever hides it again, so this class never makes it visible.
 */
using System.Windows.Forms;

namespace IxviMex
{
	//------------------------------------------------------------------------------
	//!	\class	ToolStripSeparator4Update
	//! \date	07-26-2012
	//------------------------------------------------------------------------------
	internal class ToolStripSeparator4Update : ControlUpdateBase
	{
		ToolStripSeparator mpMenuItem;

		//------------------------------------------------------------------------------
		//!		\fn		public ToolStripSeparator4Update( VxScanForm ppVxScanForm, ToolStripSeparator ppMenuItem )
		//!		\brief	ToolStripSeparator4Update constructor
		//!		\param	void
		//!		\return	void
		//------------------------------------------------------------------------------
		public ToolStripSeparator4Update( VxScanForm ppVxScanForm, ToolStripSeparator ppMenuItem )
			: base( ppVxScanForm )
		{
			mpMenuItem = ppMenuItem;
			// Both flags are set here instead of waiting for the first update, so the separator is
			// already hidden before SetAvailable is ever called.
			mpMenuItem.Enabled = false;
			mpMenuItem.Available = false;
		}

		/// <summary>
		/// There is no SetEnabled override here, so only availability is maintained after
		/// construction.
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
