using System;

namespace ConfigurationGui
{
	public partial class AiconForm
	{
		/// <summary>Accepting the model closes the window and keeps the parameters applied.</summary>
		private void mpAcceptButton_Click(object sender, EventArgs e)
		{
			this.HideForm(true);
		}
	}
}
