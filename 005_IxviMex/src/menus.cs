using System;
using System.Windows.Forms;
using System.IO;

using ConfigurationGui;
using Viewer3d;
using System.Xml.Serialization;

namespace IxviMex
{
	/// <summary>
	/// Callback content for updating controls from the "File->Open features..." menu
	/// </summary>
	class FileOpenFeaturesMenuUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenu;

		public FileOpenFeaturesMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			// Starts disabled and hidden until the first refresh pass computes the real state.
			mpMenu.Enabled = false;
			mpMenu.Available = false;
		}

		public override void SetEnabled()
		{
			// Enabled * Idle * (not moving volume) * (not moving projected texture primitive)

			bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Running);
			lEnabled &= !GetSurfaceParameters().IsMovingVolume();
			lEnabled &= !IsMovingTextureProjectionPrimitive();
			lEnabled &= !IsFacetsEditionModeEnabled();
			lEnabled &= !IsViewTextureVisible();
			// The session check comes last and is joined with &&, so a missing session wins over
			// every activity flag computed above.
			lEnabled = GetConfigurationGuiForm().IsSessionValid() && lEnabled;

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			// The property is written only on change, so repeated refresh passes do not make the
			// menu strip redraw.
			if (lMenu.Enabled != lEnabled)
				lMenu.Enabled = lEnabled;
		}

		public override void SetAvailable()
		{
			// Idle ou Edit

			bool lAvailable = ((GetConfigurationGuiForm().IsFeaturesImportSupported()) && (GetDisplayMode() == DisplayMode.Full));

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Available != lAvailable)
				lMenu.Available = lAvailable;
		}
	}

	/// <summary>
	/// Callback content for updating controls from the "File->Open texture..." menu
	/// </summary>
	class FileOpenTextureMenuUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenu;

		public FileOpenTextureMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			mpMenu.Available = false;
		}

		public override void SetAvailable()
		{
			// Idle ou Edit

			bool lAvailable = ((GetConfigurationGuiForm().IsTextureSupported()) && (GetDisplayMode() == DisplayMode.Full));

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Available != lAvailable)
				lMenu.Available = lAvailable;
		}

		public override void SetEnabled()
		{
			// Enabled * Idle ou Edit * (not facets edition mode)

			bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Running);

			lEnabled &= !IsFacetsEditionModeEnabled();

			// Needs a valid surface, since a texture is loaded onto an existing surface; the
			// session is not checked here.
			lEnabled = GetConfigurationGuiForm().IsSurfaceValid() && lEnabled;

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Enabled != lEnabled)
				lMenu.Enabled = lEnabled;
		}
	}

	/// <summary>
	/// Callback content for updating controls from the "File->Open texture photo..." menu
	/// </summary>
	class FileOpenTextureSnapshotMenuUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenu;

		public FileOpenTextureSnapshotMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			mpMenu.Available = false;
		}

		public override void SetAvailable()
		{
			// Idle ou Edit

			bool lAvailable = ((GetConfigurationGuiForm().IsTextureSupported()) && (GetDisplayMode() == DisplayMode.Full));

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Available != lAvailable)
				lMenu.Available = lAvailable;
		}

		public override void SetEnabled()
		{
			// Enabled * Idle ou Edit * (not facets edition mode)

			bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Running);

			lEnabled &= !IsFacetsEditionModeEnabled();

			lEnabled = GetConfigurationGuiForm().IsSurfaceValid() && lEnabled;

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Enabled != lEnabled)
				lMenu.Enabled = lEnabled;
		}
	}

	/// <summary>
	/// Callback content for updating controls from the "File->Open tracking model..." menu
	/// </summary>
	class FileOpenTrackingModelMenuUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenu;

		public FileOpenTrackingModelMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			mpMenu.Available = false;
		}

		public override void SetAvailable()
		{
			// Display mode == Idle

			bool lAvailable = (GetDisplayMode() == DisplayMode.Full);

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Available != lAvailable)
				lMenu.Available = lAvailable;
		}

		/// <summary>
		/// Unlike the other File-&gt;Open entries, this one checks no session, surface or scan,
		/// only the activity state and facets edition mode.
		/// </summary>
		public override void SetEnabled()
		{
			// Enabled * Idle ou Edit * (not facets edition mode)

			bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Running);
			lEnabled &= !IsFacetsEditionModeEnabled();

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Enabled != lEnabled)
				lMenu.Enabled = lEnabled;
		}
	}

	/// <summary>
	/// Callback content for updating controls from the "File->" menu
	/// </summary>
	class FileSeparator1MenuUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripSeparator mpMenu;

		public FileSeparator1MenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripSeparator ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			mpMenu.Available = false;
		}

		public override void SetAvailable()
		{
			// (HIDDEN)

			bool lAvailable = (GetDisplayMode() == DisplayMode.Full);

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripSeparator lMenu = mpMenu;

			if (lMenu.Available != lAvailable)
				lMenu.Available = lAvailable;
		}
	}

	/// <summary>
	/// Callback content for updating controls from the "File->Save session..." menu
	/// </summary>
	class FileSaveSessionMenuUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenu;

		public FileSaveSessionMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = false;
			mpMenu.Available = false;
		}

		public override void SetEnabled()
		{
			// Enabled * Idle * (not moving volume) * (not moving projected texture primitive)

			bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Running);
			lEnabled &= !GetSurfaceParameters().IsMovingVolume();
			lEnabled &= !IsMovingTextureProjectionPrimitive();
			lEnabled &= !IsFacetsEditionModeEnabled();
			lEnabled &= !IsViewTextureVisible();
			// Saving a session depends on a valid scan rather than a valid session, and also needs
			// the view texture hidden.
			lEnabled = GetConfigurationGuiForm().IsScanValid() && lEnabled;

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Enabled != lEnabled)
				lMenu.Enabled = lEnabled;
		}

		public override void SetAvailable()
		{
			// (HIDDEN)

			bool lAvailable = (GetDisplayMode() == DisplayMode.Full);

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Available != lAvailable)
				lMenu.Available = lAvailable;
		}
	}

	/// <summary>
	/// Callback content for updating controls from the "File->Save facets..." menu
	/// </summary>
	class FileSaveFacetsMenuUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenu;

		public FileSaveFacetsMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = false;
			// Starts available, unlike most File entries, because SetAvailable ties it to scan
			// support rather than the display mode.
			mpMenu.Available = true;
		}

		public override void SetEnabled()
		{
			// Enabled * Idle * (not moving volume) * (not moving projected texture primitive)

			bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Running);
			// Facets edition mode is not checked here, so facets can be saved while they are being
			// edited, unlike the other save entries.
			lEnabled &= !GetSurfaceParameters().IsMovingVolume();
			lEnabled &= !IsMovingTextureProjectionPrimitive();
			lEnabled &= !IsViewTextureVisible();
			lEnabled = GetConfigurationGuiForm().IsSurfaceValid() && lEnabled;

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Enabled != lEnabled)
				lMenu.Enabled = lEnabled;
		}

		public override void SetAvailable()
		{
			// Available whenever scanning is supported, independent of the display mode.
			bool lAvailable = GetConfigurationGuiForm().IsScanSupported();

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Available != lAvailable)
				lMenu.Available = lAvailable;
		}
	}

	/// <summary>
	/// Callback content for updating controls from the "File->Save features..." menu
	/// </summary>
	class FileSaveFeaturesMenuUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenu;

		public FileSaveFeaturesMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = false;
			// Starts available; visibility then follows feature export support only.
			mpMenu.Available = true;
		}

		public override void SetEnabled()
		{
			// Enabled * Idle * (not moving volume) * (not moving projected texture primitive)
			bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Running);
			lEnabled &= !GetSurfaceParameters().IsMovingVolume();
			lEnabled &= !IsMovingTextureProjectionPrimitive();
			lEnabled &= !IsFacetsEditionModeEnabled();
			lEnabled &= !IsViewTextureVisible();
			// Uses a non-empty current scan instead of a session or surface validity check.
			lEnabled &= !GetConfigurationGuiForm().IsCurrentScanEmpty();

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Enabled != lEnabled)
				lMenu.Enabled = lEnabled;
		}

		public override void SetAvailable()
		{
			bool lAvailable = GetConfigurationGuiForm().IsFeaturesExportSupported();

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Available != lAvailable)
				lMenu.Available = lAvailable;
		}
	}

	/// <summary>
	/// Callback content for updating controls from the "File->Save texture..." menu
	/// </summary>
	class FileSaveTextureMenuUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenu;

		public FileSaveTextureMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			mpMenu.Available = false;
		}

		public override void SetAvailable()
		{
			// Idle ou Edit

			bool lAvailable = ((GetConfigurationGuiForm().IsTextureSupported()) && (GetDisplayMode() == DisplayMode.Full));

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Available != lAvailable)
				lMenu.Available = lAvailable;
		}

		public override void SetEnabled()
		{
			// Enabled * Idle ou Edit * (not moving volume) * (not moving projected texture primitive)

			bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Running);
			// Unlike the facets and features save entries, the texture save does not check whether
			// the view texture is visible.
			lEnabled &= !GetSurfaceParameters().IsMovingVolume();
			lEnabled &= !IsMovingTextureProjectionPrimitive();

			lEnabled &= !IsFacetsEditionModeEnabled();

			lEnabled = GetConfigurationGuiForm().IsSurfaceValid() && lEnabled;

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Enabled != lEnabled)
				lMenu.Enabled = lEnabled;
		}
	}

	/// <summary>
	/// Callback content for updating controls from the "File->Save texture photo..." menu
	/// </summary>
	class FileSaveTextureSnapshotMenuUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenu;

		public FileSaveTextureSnapshotMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			mpMenu.Available = false;
		}

		public override void SetAvailable()
		{
			// Idle ou Edit

			bool lAvailable = ((GetConfigurationGuiForm().IsTextureSupported()) && (GetDisplayMode() == DisplayMode.Full));

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Available != lAvailable)
				lMenu.Available = lAvailable;
		}

		public override void SetEnabled()
		{
			// Enabled * Idle ou Edit * (not moving volume) * (not moving projected texture primitive)

			bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Running);
			lEnabled &= !GetSurfaceParameters().IsMovingVolume();
			lEnabled &= !IsMovingTextureProjectionPrimitive();

			lEnabled &= !IsFacetsEditionModeEnabled();

			lEnabled = GetConfigurationGuiForm().IsSurfaceValid() && lEnabled;

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Enabled != lEnabled)
				lMenu.Enabled = lEnabled;
		}
	}

	/// <summary>
	/// Callback content for updating controls from the "File->Save tracking model..." menu
	/// </summary>
	unsafe class FileSaveTrackingModelMenuUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenu;

		public FileSaveTrackingModelMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			mpMenu.Available = false;
		}

		public override void SetAvailable()
		{
			// Display mode == Idle

			bool lAvailable = (GetDisplayMode() == DisplayMode.Full);

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Available != lAvailable)
				lMenu.Available = lAvailable;
		}

		public override void SetEnabled()
		{
			// Enabled * Idle ou Edit * (not moving projected texture primitive)

			bool lEnabled = false;
			// With no scan loaded the entry stays disabled whatever the activity state, because
			// lEnabled keeps its false default.
			if (GetConfigurationGuiForm().GetScan() != null)
			{
				lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
				lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Running);
				lEnabled &= !GetSurfaceParameters().IsMovingVolume();
				lEnabled &= !IsMovingTextureProjectionPrimitive();
				lEnabled &= !IsFacetsEditionModeEnabled();
				// The native scan pointer is read only after the null check on GetScan() above, so
				// the cast never sees a null scan; a null tracking model keeps the entry disabled.
				lEnabled &= ((IntPtr)NativeFunctions.GetTrackingModel((Scan*)GetConfigurationGuiForm().GetScan()) != IntPtr.Zero);
			}

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Enabled != lEnabled)
				lMenu.Enabled = lEnabled;
		}
	}

	/// <summary>
	/// Callback content for updating controls from the "File->Export tracking sequence..." menu
	/// </summary>
	unsafe class FileExportTrackingSequenceMenuUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenu;

		public FileExportTrackingSequenceMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			mpMenu.Available = false;
		}

		public override void SetAvailable()
		{
			// Display mode == Idle

			bool lAvailable = (GetDisplayMode() == DisplayMode.Full);

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Available != lAvailable)
				lMenu.Available = lAvailable;
		}

		public override void SetEnabled()
		{
			// Enabled * Idle ou Edit * (not moving projected texture primitive)

			bool lEnabled = false;
			if (GetConfigurationGuiForm().GetScan() != null)
			{
				lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
				lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Running);
				lEnabled &= !GetSurfaceParameters().IsMovingVolume();
				lEnabled &= !IsMovingTextureProjectionPrimitive();
				lEnabled &= !IsFacetsEditionModeEnabled();
				// Same guard as the tracking model entry: the tracking sequence is queried only
				// for a non-null scan, and a null sequence leaves the entry disabled.
				lEnabled &= ((IntPtr)NativeFunctions.GetTrackingSequence((Scan*)GetConfigurationGuiForm().GetScan()) != IntPtr.Zero);
			}

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Enabled != lEnabled)
				lMenu.Enabled = lEnabled;
		}
	}

	/// <summary>
	/// Callback content for updating controls from the "File->Export entity VRML file" menu
	/// </summary>
	class FileExportEntityMenuUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenu;

		public FileExportEntityMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			mpMenu.Available = false;
		}

		public override void SetAvailable()
		{
			// Idle ou Edit

			bool lAvailable = GetConfigurationGuiForm().IsScanValid() &&
				(((GetDisplayType() == DisplayType.Entities) || (GetDisplayType() == DisplayType.Entity)) &&
					(GetConfigurationGuiForm().IsEntityCreationSupported() && ((GetDisplayMode() == DisplayMode.Full) || (GetDisplayMode() == DisplayMode.EditReference) || (GetDisplayMode() == DisplayMode.EditReferenceWithParameters))));

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Available != lAvailable)
				lMenu.Available = lAvailable;
		}

		public override void SetEnabled()
		{
			// Enabled * Idle ou TemporalSimpleEdit ou RequestedSimpleEdit

			bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Running);
			// Enabled only needs Idle or Run with a valid scan, as the availability test already
			// filters display type and mode.
			lEnabled = GetConfigurationGuiForm().IsScanValid() && lEnabled;

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Enabled != lEnabled)
				lMenu.Enabled = lEnabled;
		}
	}

	/// <summary>
	/// Callback content for updating controls from the "File->" menu
	/// </summary>
	class FileSeparator3MenuUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripSeparator mpMenu;

		public FileSeparator3MenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripSeparator ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			mpMenu.Available = true;
		}

		public override void SetAvailable()
		{
			// The separator follows the same support flag as the import entry below it, so both
			// appear and disappear together.
			bool lAvailable = GetConfigurationGuiForm().IsImportScanSupported();

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripSeparator lMenu = mpMenu;

			if (lMenu.Available != lAvailable)
				lMenu.Available = lAvailable;
		}
	}

	/// <summary>
	/// Callback content for updating controls from the "File->Import surface from..." menu
	/// </summary>
	class FileImportSurfaceMenuUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenu;

		public FileImportSurfaceMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			mpMenu.Available = true;
		}

		public override void SetEnabled()
		{
			// Enabled * (surface != NULL)

			bool lEnabled = !GetConfigurationGuiForm().IsCurrentScanEmpty();

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Enabled != lEnabled)
				lMenu.Enabled = lEnabled;
		}

		public override void SetAvailable()
		{
			bool lAvailable = GetConfigurationGuiForm().IsImportScanSupported();

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Available != lAvailable)
				lMenu.Available = lAvailable;
		}
	}

	/// <summary>
	/// Callback content for updating controls from the "File->" menu
	/// </summary>
	class FileSeparator2MenuUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripSeparator mpMenu;

		public FileSeparator2MenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripSeparator ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			mpMenu.Available = true;
		}

		public override void SetAvailable()
		{
			// The quit entry and its separator follow the form's control box flag, so hiding the
			// window controls also hides quit.
			bool lAvailable = GetControlBox();

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripSeparator lMenu = mpMenu;

			if (lMenu.Available != lAvailable)
				lMenu.Available = lAvailable;
		}
	}

	/// <summary>
	/// Callback content for updating controls from the "File->Quit" menu
	/// </summary>
	class FileQuitMenuUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenu;

		public FileQuitMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			mpMenu.Available = true;
		}

		public override void SetAvailable()
		{
			bool lAvailable = GetControlBox();

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Available != lAvailable)
				lMenu.Available = lAvailable;
		}
	}

	/// <summary>
	/// Callback content for updating controls from the "File->" menu
	/// </summary>
	class FileMenuUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenu;

		public FileMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = false;
			mpMenu.Available = false;

			// Children are registered in menu order; each one owns the Enabled and Available state
			// of exactly one item, so an item added to the designer needs its own entry here or it
			// keeps its constructor state.
			AddChild(new FileNewSessionMenuUpdate(ppVxScanForm, ppVxScanForm.mpFileNewSessionToolStripMenuItem));
			AddChild(new FileOpenSessionMenuUpdate(ppVxScanForm, ppVxScanForm.mpFileOpenSessionToolStripMenuItem));
			AddChild(new FileOpenFeaturesMenuUpdate(ppVxScanForm, ppVxScanForm.mpFileOpenPositioningFeaturesToolStripMenuItem));
			AddChild(new FileOpenTextureMenuUpdate(ppVxScanForm, ppVxScanForm.mpFileOpenTextureToolStripMenuItem));
			AddChild(new FileOpenTextureSnapshotMenuUpdate(ppVxScanForm, ppVxScanForm.mpFileOpenTexturePhotoToolStripMenuItem));
			AddChild(new FileOpenTrackingModelMenuUpdate(ppVxScanForm, ppVxScanForm.mpFileOpenTrackingModelToolStripMenuItem));
			AddChild(new FileSeparator1MenuUpdate(ppVxScanForm, ppVxScanForm.mpFileToolStripSeparator1));
			AddChild(new FileSaveSessionMenuUpdate(ppVxScanForm, ppVxScanForm.mpFileSaveSessionToolStripMenuItem));
			AddChild(new FileSaveFacetsMenuUpdate(ppVxScanForm, ppVxScanForm.mpFileSaveFacetsToolStripMenuItem));
			AddChild(new FileSaveFeaturesMenuUpdate(ppVxScanForm, ppVxScanForm.mpFileSavePositioningFeaturesToolStripMenuItem));
			AddChild(new FileSaveTextureMenuUpdate(ppVxScanForm, ppVxScanForm.mpFileSaveTextureToolStripMenuItem));
			AddChild(new FileSaveTextureSnapshotMenuUpdate(ppVxScanForm, ppVxScanForm.mpFileSaveTexturePhotoToolStripMenuItem));
			AddChild(new FileSaveTrackingModelMenuUpdate(ppVxScanForm, ppVxScanForm.mpFileSaveTrackingModelToolStripMenuItem));
			AddChild(new FileExportTrackingSequenceMenuUpdate(ppVxScanForm, ppVxScanForm.mpFileExportTrackingSequenceToolStripMenuItem));
			AddChild(new FileExportEntityMenuUpdate(ppVxScanForm, ppVxScanForm.mpFileExportEntityToolStripMenuItem));
			AddChild(new FileSeparator3MenuUpdate(ppVxScanForm, ppVxScanForm.mpFileToolStripSeparator3));
			AddChild(new FileImportSurfaceMenuUpdate(ppVxScanForm, ppVxScanForm.mpFileImportSurfaceToolStripMenuItem));
			AddChild(new FileSeparator2MenuUpdate(ppVxScanForm, ppVxScanForm.mpFileToolStripSeparator2));
			AddChild(new FileQuitMenuUpdate(ppVxScanForm, ppVxScanForm.mpFileQuitToolStripMenuItem));
		}

		public override void SetEnabled()
		{
			// Enabled * (Idle or Run) * (not protect facets mode)

			bool lEnabled = NativeFunctions.HasAvailableChildren(mpMenu) && ((GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) || (GetGuiState() == ConfigurationGuiForm.GuiState.Running));
			// Protecting facets disables the whole File menu, even though no child checks this
			// flag.
			lEnabled &= !IsProtectFacetsModeEnabled();

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Enabled != lEnabled)
				lMenu.Enabled = lEnabled;
		}

		public override void SetAvailable()
		{
			// The File menu is shown in every display mode when simple-mode menus are requested,
			// but most children are only available in Full mode, so in other modes it may hold
			// only the import and quit entries.
			bool lAvailable = GetShowMenuInSimpleMode() || (GetDisplayMode() == DisplayMode.Full);

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Available != lAvailable)
				lMenu.Available = lAvailable;
		}
	}

	/// <summary>
	/// Callback content for updating controls from the "Edit->Copy positioning features from" menu
	/// </summary>
	class EditCopyFeaturesMenuUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenu;

		public EditCopyFeaturesMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = false;
			mpMenu.Available = false;
		}

		public override void SetEnabled()
		{
			// Enabled * not Diagnostic

			bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Running);
			lEnabled &= !GetConfigurationGuiForm().IsCurrentScanEmpty();
			lEnabled &= !IsDiagnosticModeEnable();

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Enabled != lEnabled)
				lMenu.Enabled = lEnabled;
		}

		public override void SetAvailable()
		{
			// Shown only for Temporal or Requested display types, not their simple-edit variants,
			// when feature copying is supported.
			bool lAvailable = ((GetConfigurationGuiForm().IsFeaturesCopySupported()) && ((GetDisplayType() == DisplayType.Features) || (GetDisplayType() == DisplayType.Feature)));

			// ON MODIFIE LE MENU
			System.Windows.Forms.ToolStripMenuItem lMenu = mpMenu;

			if (lMenu.Available != lAvailable)
				lMenu.Available = lAvailable;
		}
	}
}
