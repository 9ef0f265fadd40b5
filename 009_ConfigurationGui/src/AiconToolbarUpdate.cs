/*
 * Defines the concrete update nodes for the Aicon window. AiconFormUpdate is a root whose children
 * are the toolbar, main panel and button panel, and the button panel owns the accept/cancel node.
 * AiconToolbarUpdate is a second root: its static panel owns one node per toolbar button.
 * Constructors make controls visible and attach initial images. Later calls to Update recompute
 * text, images, enabled flags, keyboard shortcuts and button positions from the form's Aicon state
 * and the positioning GUI.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ProcessGui;

namespace ConfigurationGui
{
	#region ToolbarUpdate

	/// <summary>
	/// Node for the form's toolbar as seen from AiconFormUpdate. It only repaints the toolbar and
	/// does not change its buttons.
	/// </summary>
	internal class ToolbarUpdate : AiconControlUpdateBase
	{
		private AiconToolbar				mpToolBar;
		private ValueType							mpFormHeight;

		public ToolbarUpdate(AiconForm				ppAiconForm,
												 AiconToolbar	ppToolBar,
												 ValueType					ppFormHeight	)
			: base (ppAiconForm)
		{
			mpToolBar								= ppToolBar;
			mpFormHeight						= ppFormHeight;

			mpToolBar.Visible				= true;
			mpToolBar.Enabled				= true;
		}

		/// <summary>
		/// This calls the toolbar control's own Update, not the node's, and skips it while the
		/// toolbar is hidden.
		/// </summary>
		public override void SetState()
		{
			if (mpToolBar.Visible == true)
				mpToolBar.Update();
		}
	}

	#endregion ToolbarUpdate

	#region MainPanelUpdate

	/// <summary>
	/// Shows and enables the main panel once, at construction, and overrides no hook, so later
	/// Update calls leave the panel unchanged.
	/// </summary>
	internal class MainPanelUpdate : AiconControlUpdateBase
	{
		private Panel						mpPanel;
		private ValueType								mpFormHeight;

		public MainPanelUpdate(AiconForm		ppAiconForm,
													 Panel			ppPanel,
													 ValueType				ppFormHeight	)
			: base (ppAiconForm)
		{
			mpPanel						= ppPanel;
			mpFormHeight			= ppFormHeight;

			mpPanel.Visible		= true;
			mpPanel.Enabled		= true;
		}
	}

	#endregion MainPanelUpdate

	#region AcceptCancelButtonUpdate

	/// <summary>
	/// Enables and positions the accept and cancel buttons on the button panel from the Aicon
	/// state.
	/// </summary>
	internal class AcceptCancelButtonUpdate : AiconControlUpdateBase
	{
		private Panel						mpPanel;
		private Button					mpAcceptButton;
		private Button					mpCancelButton;

		public AcceptCancelButtonUpdate(AiconForm		ppAiconForm,
																		Panel			ppPanel,
																		Button		ppAcceptButton,
																		Button		ppCancelButton	)
			: base (ppAiconForm)
		{
			mpPanel							= ppPanel;
			mpAcceptButton			= ppAcceptButton;
			mpCancelButton			= ppCancelButton;

			mpAcceptButton.Visible	= true;
			mpCancelButton.Visible	= true;
		}

		/// <summary>
		/// When there is no positioning GUI, both buttons keep whatever Enabled value they already
		/// had.
		/// </summary>
		public override void SetEnabled()
		{
			if (mpAiconForm.GetConfigurationGuiForm().GetPositioningGui() == null)
				return;

			// For example, a ready model with state Stopped and the Aicon view hidden enables
			// accept, while state Running or a visible view disables it.
			if (mpAiconForm.GetConfigurationGuiForm().GetPositioningGui().IsAiconModelReady() == true
				&& (mpAiconForm.GetAiconState() == AiconForm.AiconState.Stopped ||
					mpAiconForm.GetAiconState() == AiconForm.AiconState.SensorDisconnected) &&
				mpAiconForm.IsAiconVisible() == false)
			{
				mpAcceptButton.Enabled = true;
			}
			else
			{
				mpAcceptButton.Enabled = false;
			}

			// Cancel uses the same state and visibility test as accept but does not require a
			// ready model, so it can be enabled while accept is not.
			if ((mpAiconForm.GetAiconState() == AiconForm.AiconState.Stopped ||
					mpAiconForm.GetAiconState() == AiconForm.AiconState.SensorDisconnected) &&
				mpAiconForm.IsAiconVisible() == false)
			{
				mpCancelButton.Enabled = true;
			}
			else
			{
				mpCancelButton.Enabled = false;
			}

		}

		/// <summary>
		/// Right-aligns cancel with an 8-pixel gap and puts accept 8 pixels to its left, clamped at
		/// 0. For example, a panel 300 wide with 75-wide buttons gives cancel.Left 217 and
		/// accept.Left 134.
		/// </summary>
		public override void SetLocation()
		{
			int	vertPos = -mpCancelButton.Width - 8;
			mpCancelButton.Left			= Math.Max(0, (mpPanel.Width + vertPos));

			vertPos									= -mpAcceptButton.Width - 8;
			mpAcceptButton.Left			= Math.Max(0, (mpCancelButton.Left + vertPos));
		}
	}

	#endregion AcceptCancelButtonUpdate

	#region ButtonPanelUpdate

	/// <summary>
	/// Shows and enables the button panel once and delegates the per-update work to its single
	/// accept/cancel child.
	/// </summary>
	internal class ButtonPanelUpdate : AiconControlUpdateBase
	{
		private Panel						mpPanel;
		private ValueType						mpFormHeight;

		public ButtonPanelUpdate(AiconForm	ppAiconForm,
														 Panel		ppPanel,
														 ValueType			ppFormHeight	)
			: base (ppAiconForm)
		{		
			mpPanel					= ppPanel;
			mpFormHeight		= ppFormHeight;

			mpPanel.Visible	= true;
			mpPanel.Enabled	= true;

			// The buttons come from fields on the form, so they must exist before this node is
			// constructed.
			AddChild(new AcceptCancelButtonUpdate(ppAiconForm, ppPanel, ppAiconForm.mpAcceptButton, ppAiconForm.mpCancelButton));
		}
	}

	#endregion ButtonPanelUpdate

	#region AiconFormUpdate

	/// <summary>
	/// Root node of the form's layout tree, with no hooks of its own.
	/// </summary>
	internal class AiconFormUpdate : AiconControlUpdateBase
	{
		private Form						mpForm;
		private ValueType							mpFormHeight;

		public AiconFormUpdate(AiconForm ppAiconForm)
			: base (ppAiconForm)
		{
			mpForm						= ppAiconForm;
			// The boxed zero is handed unchanged to each child node.
			mpFormHeight		= (ValueType)0;

			// Update visits the children in the order they are added: toolbar, then main panel,
			// then button panel.
			AddChild(new ToolbarUpdate(ppAiconForm, ppAiconForm.mpAiconToolbar, mpFormHeight));
			AddChild(new MainPanelUpdate(ppAiconForm, ppAiconForm.mpMainPanel, mpFormHeight));
			AddChild(new ButtonPanelUpdate(ppAiconForm, ppAiconForm.mpButtonPanel, mpFormHeight));
		}
	}

	#endregion AiconFormUpdate

	#region AiconToolbarUpdate

	/// <summary>
	/// Root of the toolbar's own update tree. It keeps the toolbar shown and refreshes the buttons
	/// through StaticPanelUpdate.
	/// </summary>
	internal class AiconToolbarUpdate : AiconControlUpdateBase
	{
		private AiconToolbar				mpToolBar;
		private ValueType							mpToolBarWidth;
		private ValueType							mpToolBarHeight;

		public AiconToolbarUpdate(AiconForm				ppAiconForm,
															AiconToolbar	ppToolBar	)
			: base (ppAiconForm)
		{
			mpToolBar					= ppToolBar;

			mpToolBarWidth		= (ValueType)0;
			mpToolBarHeight		= (ValueType)0;
	
			// The toolbar's width and height boxes are passed to the child, which stores them.
			AddChild(new StaticPanelUpdate(ppAiconForm, ppToolBar, ppToolBar.mpStaticPanel, mpToolBarWidth, mpToolBarHeight));
		}

		/// <summary>
		/// Because SetVisible runs before the children, the toolbar is already visible when the
		/// button nodes update.
		/// </summary>
		public override void SetVisible()
		{ if (mpToolBar.Visible == false) mpToolBar.Visible = true; }
	}

	#endregion AiconToolbarUpdate

	#region StaticPanelUpdate

	/// <summary>
	/// Node for the toolbar's static panel. It pins the panel at (0, 4) and owns one update node
	/// per button.
	/// </summary>
	internal class StaticPanelUpdate : AiconControlUpdateBase
	{
		private AiconToolbar				mpToolBar;
		private Panel							mpPanel;
		private ValueType							mpToolBarWidth;
		private ValueType							mpToolBarHeight;
		private ValueType							mpPanelWidth;
		private ValueType							mpPanelHeight;

		public StaticPanelUpdate(AiconForm			ppAiconForm,
														 AiconToolbar		ppToolBar,
														 Panel					ppPanel,
														 ValueType				ppToolBarWidth,
														 ValueType				ppToolBarHeight	)
			: base (ppAiconForm)
		{
			mpToolBar										= ppToolBar;
			mpPanel											= ppPanel;

			mpToolBarWidth							= ppToolBarWidth;
			mpToolBarHeight							= ppToolBarHeight;

			mpPanel.Visible							= true;
			mpPanel.Enabled							= true;
			// The location is set only once, here; later updates do not move the panel.
			mpPanel.Location						= new Point(0, 4);
			
			mpPanelWidth								= (ValueType)0;
			mpPanelHeight								= (ValueType)0;

			// The children update in this order: photo, reset, create model, edit model.
			AddChild(new PhotoButtonUpdate(			ppAiconForm,
																			ppToolBar,
																			ppToolBar.mpPhotoButton,
																			mpPanelWidth,
																			mpPanelHeight)				);

			AddChild(new ResetButtonUpdate(			ppAiconForm,
																			ppToolBar,
																			ppToolBar.mpResetButton,
																			mpPanelWidth,
																			mpPanelHeight)					);

			AddChild(new CreateModelButtonUpdate(	ppAiconForm,
																						ppToolBar,
																						ppToolBar.mpCreateModelButton,
																						mpPanelWidth,
																						mpPanelHeight)	);

			AddChild(new mpEditModelButtonUpdate(	ppAiconForm,
																						ppToolBar,
																						ppToolBar.mpEditModelButton,
																						mpPanelWidth,
																						mpPanelHeight)	);
		}

		/// <summary>
		/// Repeats the parent's check, so the toolbar is shown again even when this node is updated
		/// on its own.
		/// </summary>
		public override void SetVisible()
		{ if (mpToolBar.Visible == false) mpToolBar.Visible = true; }
	}

	#endregion StaticPanelUpdate

	#region PhotoButtonUpdate

	/// <summary>
	/// Drives the photo start/stop toggle button and its keyboard shortcut.
	/// </summary>
	internal class PhotoButtonUpdate : AiconControlUpdateBase
	{
		private AiconToolbar				mpToolBar;
		private VxScanToolBarButton	mpButton;
		private ValueType							mpPanelWidth;
		private ValueType							mpPanelHeight;

		public PhotoButtonUpdate(AiconForm				ppAiconForm,
														 AiconToolbar			ppToolBar,
														 VxScanToolBarButton	ppButton,
														 ValueType							ppPanelWidth,
														 ValueType							ppPanelHeight)	
			: base (ppAiconForm)
		{
			mpToolBar									= ppToolBar;
			mpButton									= ppButton;
			mpPanelWidth							= ppPanelWidth;
			mpPanelHeight							= ppPanelHeight;

			mpButton.Enabled						= true;
			mpButton.Visible						= true;

			// Sets the start image up front so the button has an image before the first SetState.
			mpButton.AttachButtonImage("mpPlayPhoto32", mpAiconForm.mpImageManager);
		}

		/// <summary>
		/// Copies the form's text-label setting only when it differs, then picks the stop or start
		/// image, text, tooltip and pushed look depending on whether the state is Running.
		/// </summary>
		public override void SetState()
		{
			if (mpButton.VxScanButtonShowText != mpAiconForm.GetShowToolBarTextLabel())
				mpButton.VxScanButtonShowText = mpAiconForm.GetShowToolBarTextLabel();

			// Any state other than Running, such as Stopped or SensorDisconnected, shows the start
			// image and an unpushed button.
			if (mpAiconForm.GetAiconState() == AiconForm.AiconState.Running)
			{
				mpButton.AttachButtonImage("mpStopPhoto32", mpAiconForm.mpImageManager);
				mpButton.VxScanButtonText = mpAiconForm.mpResourceManager.GetString("AiconToolBarPhotoButtonStopText");
				mpButton.VxScanButtonToolTip = mpAiconForm.mpResourceManager.GetString("AiconToolBarPhotoButtonStopToolTip");
				mpButton.VxScanButtonPushed			= true;
			}
			else
			{
				mpButton.AttachButtonImage("mpPlayPhoto32", mpAiconForm.mpImageManager);
				mpButton.VxScanButtonText				= mpAiconForm.mpResourceManager.GetString("AiconToolBarPhotoButtonStartText");
				mpButton.VxScanButtonToolTip		= mpAiconForm.mpResourceManager.GetString("AiconToolBarPhotoButtonStartToolTip");
				mpButton.VxScanButtonPushed			= false;
			}
		}

		public override void SetEnabled()
		{
			// Unlike the other toolbar buttons, photo depends only on the Aicon view being hidden,
			// not on the Aicon state.
			bool ppEnabled = !mpAiconForm.IsAiconVisible();

			VxScanToolBarButton ppButton = mpButton;
			if (ppButton.Enabled != ppEnabled)
				ppButton.Enabled = ppEnabled;

			// The TogglePhoto shortcut is set to the same flag on every call, so the keyboard path
			// follows the button.
			mpAiconForm.GetShortcutManager().EnableFunction((int)AiconForm.ShortcutManagerFunctions.TogglePhoto, ppEnabled);
		}

		/// <summary>
		/// The button is never hidden; this only restores visibility if something else cleared it.
		/// </summary>
		public override void SetVisible()
		{
			bool ppVisible = true;

			VxScanToolBarButton ppButton = mpButton;
			if (ppButton.Visible != ppVisible)
				ppButton.Visible = true;
		}
	}

	#endregion PhotoButtonUpdate

	#region ResetButtonUpdate

	/// <summary>
	/// Drives the reset button and its Reset shortcut.
	/// </summary>
	internal class ResetButtonUpdate : AiconControlUpdateBase
	{
		private AiconToolbar				mpToolBar;
		private VxScanToolBarButton	mpButton;
		private ValueType							mpPanelWidth;
		private ValueType							mpPanelHeight;

		public ResetButtonUpdate(AiconForm			ppAiconForm,
														 AiconToolbar		ppToolBar,
														 VxScanToolBarButton ppButton,
														 ValueType						ppPanelWidth,
														 ValueType						ppPanelHeight)	
			: base (ppAiconForm)
		{
			mpToolBar									= ppToolBar;
			mpButton									= ppButton;
			mpPanelWidth							= ppPanelWidth;
			mpPanelHeight							= ppPanelHeight;

			mpButton.Enabled						= true;
			mpButton.Visible						= true;

			mpButton.AttachButtonImage("mpResetModel32", mpAiconForm.mpImageManager);
		}

		public override void SetState()
		{
			if (mpButton.VxScanButtonShowText != mpAiconForm.GetShowToolBarTextLabel())
				mpButton.VxScanButtonShowText = mpAiconForm.GetShowToolBarTextLabel();
		}

		/// <summary>
		/// Because &amp; binds tighter than &amp;&amp;, the test groups as (Stopped &amp; not null)
		/// &amp;&amp; (count != 0 &amp; hidden); in state Running the left side is false and the
		/// image count is never read.
		/// </summary>
		public override void SetEnabled()
		{
			// The non-short-circuit & evaluates the other operands; GetPositioningGui is checked
			// for null before its images are counted.
			bool ppEnabled = (mpAiconForm.GetAiconState() == AiconForm.AiconState.Stopped &
				mpAiconForm.GetConfigurationGuiForm().GetPositioningGui() != null &&
				mpAiconForm.GetConfigurationGuiForm().GetPositioningGui().GetAiconImagesCount() != 0 &
				!mpAiconForm.IsAiconVisible());

			VxScanToolBarButton ppButton = mpButton;
			if (ppButton.Enabled != ppEnabled)
				ppButton.Enabled = ppEnabled;

			// The Reset shortcut gets the same flag as the button, including when it is disabled.
			mpAiconForm.GetShortcutManager().EnableFunction((int)AiconForm.ShortcutManagerFunctions.Reset, ppEnabled);
		}

		public override void SetVisible()
		{
			bool ppVisible = true;

			VxScanToolBarButton ppButton = mpButton;
			if (ppButton.Visible != ppVisible)
				ppButton.Visible = true;
		}
	}

	#endregion ResetButtonUpdate

	#region CreateModelButtonUpdate

	/// <summary>
	/// Drives the create-model button; it has no shortcut to keep in step.
	/// </summary>
	internal class CreateModelButtonUpdate : AiconControlUpdateBase
	{
		private AiconToolbar				mpToolBar;
		private VxScanToolBarButton	mpButton;
		private ValueType							mpPanelWidth;
		private ValueType							mpPanelHeight;

		public CreateModelButtonUpdate(AiconForm			ppAiconForm,
																	 AiconToolbar		ppToolBar,
																	 VxScanToolBarButton ppButton,
																	 ValueType						ppPanelWidth,
																	 ValueType						ppPanelHeight)	
			: base (ppAiconForm)
		{
			mpToolBar									= ppToolBar;
			mpButton									= ppButton;
			mpPanelWidth							= ppPanelWidth;
			mpPanelHeight							= ppPanelHeight;

			mpButton.Enabled						= true;
			mpButton.Visible						= true;

			mpButton.AttachButtonImage("mpCreateModel32", mpAiconForm.mpImageManager);
		}

		public override void SetState()
		{
			if (mpButton.VxScanButtonShowText != mpAiconForm.GetShowToolBarTextLabel())
				mpButton.VxScanButtonShowText = mpAiconForm.GetShowToolBarTextLabel();
		}

		/// <summary>
		/// For example, with the model ready to create, state SensorDisconnected and the view
		/// hidden, the button is enabled; a missing positioning GUI alone disables it.
		/// </summary>
		public override void SetEnabled()
		{
			// With bitwise & and |, every call runs even after an earlier one is false, and
			// GetPositioningGui is checked for null before it is used.
			bool ppEnabled = (
				(mpAiconForm.GetConfigurationGuiForm().GetPositioningGui() != null &&
				mpAiconForm.GetConfigurationGuiForm().GetPositioningGui().IsAiconReadyToCreateModel() == true)
				& ( (mpAiconForm.GetAiconState() == AiconForm.AiconState.Stopped)
					| (mpAiconForm.GetAiconState() == AiconForm.AiconState.SensorDisconnected))
				& !mpAiconForm.IsAiconVisible());

			VxScanToolBarButton ppButton = mpButton;
			if (ppButton.Enabled != ppEnabled)
				ppButton.Enabled = ppEnabled;
		}

		public override void SetVisible()
		{
			bool ppVisible = true;

			VxScanToolBarButton ppButton = mpButton;
			if (ppButton.Visible != ppVisible)
				ppButton.Visible = true;
		}
	}

	#endregion CreateModelButtonUpdate

	#region mpEditModelButtonUpdate

	/// <summary>
	/// Drives the edit-model button in the same way as the create-model node.
	/// </summary>
	internal class mpEditModelButtonUpdate : AiconControlUpdateBase
	{
		private AiconToolbar				mpToolBar;
		private VxScanToolBarButton	mpButton;
		private ValueType							mpPanelWidth;
		private ValueType							mpPanelHeight;

		public mpEditModelButtonUpdate(AiconForm			ppAiconForm,
																	 AiconToolbar		ppToolBar,
																	 VxScanToolBarButton ppButton,
																	 ValueType						ppPanelWidth,
																	 ValueType						ppPanelHeight)	
			: base (ppAiconForm)
		{
			mpToolBar									= ppToolBar;
			mpButton									= ppButton;
			mpPanelWidth							= ppPanelWidth;
			mpPanelHeight							= ppPanelHeight;

			mpButton.Enabled						= true;
			mpButton.Visible						= true;

			mpButton.AttachButtonImage("mpEditModel32", mpAiconForm.mpImageManager);
		}

		public override void SetState()
		{
			if (mpButton.VxScanButtonShowText != mpAiconForm.GetShowToolBarTextLabel())
				mpButton.VxScanButtonShowText = mpAiconForm.GetShowToolBarTextLabel();
		}

		/// <summary>
		/// Enabled only when a measurement is available, the state is Stopped or
		/// SensorDisconnected, and the Aicon view is hidden; a missing positioning GUI yields
		/// false.
		/// </summary>
		public override void SetEnabled()
		{
			bool ppEnabled = (
				(mpAiconForm.GetConfigurationGuiForm().GetPositioningGui() != null &&
				mpAiconForm.GetConfigurationGuiForm().GetPositioningGui().IsAiconMeasurementAvailable() == true)
				& ( (mpAiconForm.GetAiconState() == AiconForm.AiconState.Stopped)
					| (mpAiconForm.GetAiconState() == AiconForm.AiconState.SensorDisconnected))
				& !mpAiconForm.IsAiconVisible());

			VxScanToolBarButton ppButton = mpButton;
			if (ppButton.Enabled != ppEnabled)
				ppButton.Enabled = ppEnabled;
		}

		public override void SetVisible()
		{
			bool ppVisible = true;

			VxScanToolBarButton ppButton = mpButton;
			if (ppButton.Visible != ppVisible)
				ppButton.Visible = true;
		}
	}

	#endregion mpEditModelButtonUpdate
}
