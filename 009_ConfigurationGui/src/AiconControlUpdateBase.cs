/*
 * Builds a tree of update nodes that refresh the controls of one AiconForm. Each node keeps the
 * form it was built for and a list of child nodes, and its getters only forward to that form or to
 * its ConfigurationGuiForm. Update walks the tree depth first, and subclasses override the empty
 * Set hooks.
 */
using System.Collections;
using System.Windows.Forms;
using System.Resources;

namespace ConfigurationGui
{
	#region AiconControlUpdateBase

	internal class AiconControlUpdateBase 
	{
		protected AiconForm mpAiconForm;
		/// <summary>
		/// Filled only through AddChild; Update casts every element back to AiconControlUpdateBase,
		/// so any other object stored here would throw during Update.
		/// </summary>
		protected ArrayList mpChilds;

		public AiconControlUpdateBase(AiconForm ppAiconForm)
		{
			mpAiconForm = ppAiconForm;
			mpChilds = new ArrayList();
		}

		public void AddChild(AiconControlUpdateBase ppChild)
		{ mpChilds.Add(ppChild); }

		public virtual void SetState() {}
		public virtual void SetEnabled() {}
		public virtual void SetVisible() {}
		public virtual void SetAvailable() {}
		public virtual void SetLocation() {}
	
		public ConfigurationGuiForm.GuiState GetGuiState()
		{ return mpAiconForm.GetConfigurationGuiForm().GetGuiState(); }

		public AiconForm.AiconState GetAiconState()
		{ return mpAiconForm.GetAiconState(); }

		public bool IsAiconVisible()
		{ return mpAiconForm.IsAiconVisible(); }

		public ConfigurationGuiForm.ProcessMode GetScanMode()
		{ return mpAiconForm.GetConfigurationGuiForm().GetProcessMode(); }

		public ConfigurationGuiForm GetConfigurationGuiForm()
		{ return mpAiconForm.GetConfigurationGuiForm(); }

		public bool GetShowToolBarTextLabel()
		{ return mpAiconForm.GetShowToolBarTextLabel(); }

		public ShortcutManager GetShortcutManager()
		{ return mpAiconForm.GetShortcutManager(); }

		public ResourceManager GetRessourceManager()
		{ return mpAiconForm.mpResourceManager; }

		/// <summary>
		/// SetVisible and SetAvailable run before the children, while SetState, SetEnabled and
		/// SetLocation run after them, so a parent places itself only after all its children are
		/// fully updated.
		/// </summary>
		public void Update()
		{
			SetVisible();
			SetAvailable();

			IEnumerator myEnumerator = mpChilds.GetEnumerator();
			while (myEnumerator.MoveNext())
				((AiconControlUpdateBase)(myEnumerator.Current)).Update();

			SetState();
			SetEnabled();
			SetLocation();
		}
	}

	#endregion AiconControlUpdateBase

}
