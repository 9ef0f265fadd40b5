/*
 * Shows the session configuration's folder string in a text box on each state refresh, leaving the
 * box untouched when there is no valid session.
 */
using System;
using System.Windows.Forms;

using UtilitiesGui;

namespace PhotogrammetryGui
{
	internal class TempFolderTextBoxUpdate : ConfigureSystemUpdateBase
	{
		private TextBox mpTextBox;

		public TempFolderTextBoxUpdate( ConfigureSystemControl ppControl, PhotogrammetryManagerGui ppPhotogrammetryGui, TextBox ppTextBox )
			: base( ppControl, ppPhotogrammetryGui )
		{
			mpTextBox = ppTextBox;
			mpTextBox.Tag = this;
		}
		public override void SetState()
		{
			if( mpPhotogrammetryManagerGui.IsSessionValid() )
			{
				unsafe
				{
					// The native string from c_str() is copied into a managed string up to its
					// terminating null character.
					mpTextBox.Text = new String( mpPhotogrammetryManagerGui.GetConfiguration()->folder.c_str() );
				}
			}
		}
	}
}
