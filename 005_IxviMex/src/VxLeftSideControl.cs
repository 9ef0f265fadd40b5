/*
 * Hosts the left side panel of the scan form, with a tree view docked at the top, a splitter below
 * it and an expando panel filling the rest. The control does no scan-form work until
 * AttachVxScanForm is called. That method hands the scan form to both child controls and
 * subscribes handlers that forward each tree view or expando request to that form, most of them
 * followed by raise_UpdateRequested. It also subscribes to the form's left collapsing control.
 * PositionControls sizes the tree from a stored height proportion, which the splitter's
 * SplitterMoved event keeps current. Terminate removes those subscriptions, disposes both child
 * controls and clears their fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using ConfigurationGui;
using PhotoDisplay;
using UtilitiesGui;
using Viewer3d;

namespace IxviMex
{
	public class VxLeftSideControl : VxUserControl
	{
		/// <summary>
		/// Loaded in the constructor from the IxviMex.StringTable resources of the executing
		/// assembly.
		/// </summary>
		internal System.Resources.ResourceManager mpResourceManager;
		internal VxScanExpando mpVxScanExpando;
		internal System.Windows.Forms.Splitter mpTreeExpandoPanelSplitter;
		internal VxScanTreeView mpVxScanTreeView;
		/// <summary>
		/// Created in AttachVxScanForm; while it is still null, Update does nothing.
		/// </summary>
		private VxLeftSideControlUpdate mpControlUpdate;
		private VxScanForm mpVxScanForm;
		/// <summary>
		/// Fraction of this control's height given to the tree view. It starts at 0.40,
		/// CalculateTreeViewProportion rewrites it after a splitter drag, and PositionControls
		/// reads it.
		/// </summary>
		private double mVxScanTreeViewProportion;
		/// <summary>
		/// Set only by AttachCollapsingParent when it receives a non-null control.
		/// UpdateVerticalLabels reads it without a null check once the scan form has a
		/// configuration form.
		/// </summary>
		private CollapsingControl mpCollapsingParent;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public VxLeftSideControl()
		{
			mpVxScanForm = null;
			mVxScanTreeViewProportion = 0.40;

			mpCollapsingParent = null;

			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			// Load the resources of this assembly.
			mpResourceManager = new ResourceManager( "IxviMex.StringTable", Assembly.GetExecutingAssembly() );
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Each call adds every handler again, so calling it twice on one instance would run each
		/// handler twice per event.
		/// </summary>
		public void AttachVxScanForm( VxScanForm ppVxScanForm )
		{
			mpVxScanForm = ppVxScanForm;

			mpControlUpdate = new VxLeftSideControlUpdate( ppVxScanForm, this );

			mpVxScanTreeView.AttachVxScanForm( mpVxScanForm );
			mpVxScanTreeView.AttachConfigurationGuiForm( mpVxScanForm.GetConfigurationGuiForm() );
			mpVxScanExpando.AttachVxScanForm( mpVxScanForm );

			mpVxScanTreeView.TreeViewSelectionChange += new VxScanTreeView.TreeViewSelectionChangeDelegate( mpVxScanTreeView_TreeViewSelectionChange );
			mpVxScanTreeView.SessionChanged += new VxScanTreeView.SessionChangedDelegate( mpVxScanTreeView_SessionChanged );
			mpVxScanTreeView.TreeViewButtonClick += new VxScanTreeView.TreeViewButtonClickDelegate( mpVxScanTreeView_ButtonClick );

			mpVxScanExpando.PopMessageBoxOk += new VxScanExpando.PopMessageBoxOkDelegate( mpVxScanExpando_PopMessageBoxOk );
			mpVxScanExpando.OptimizePositioningParameters += new VxScanExpando.OptimizePositioningParametersDelegate( mpVxScanExpando_OptimizePositioningParameters );
			mpVxScanExpando.ShowAiconFormRequested += new VxScanExpando.ShowAiconFormRequestedDelegate( mpVxScanExpando_ShowAiconFormRequested );
			mpVxScanExpando.OptimizeSurfaceRequested += new VxScanExpando.OptimizeSurfaceRequestedDelegate( mpVxScanExpando_OptimizeSurfaceRequested );
			mpVxScanExpando.ProtectFacetsRequested += new VxScanExpando.ProtectFacetsRequestedDelegate( mpVxScanExpando_ProtectFacetsRequested );
			mpVxScanExpando.OpenTexture += new VxScanExpando.OpenTextureDelegate( mpVxScanExpando_OpenTexture );
			mpVxScanExpando.SaveTexture += new VxScanExpando.SaveTextureDelegate( mpVxScanExpando_SaveTexture );
			mpVxScanExpando.SaveTextureSnapshot += new VxScanExpando.SaveTextureSnapshotDelegate( mpVxScanExpando_SaveTextureSnapshot );
			mpVxScanExpando.OpenTextureSnapshot += new VxScanExpando.OpenTextureSnapshotDelegate( mpVxScanExpando_OpenTextureSnapshot );

			// Attached last, so collapse and extend events only reach this control once the scan
			// form and the update helper exist.
			AttachCollapsingParent( mpVxScanForm.mpLeftCollapsingControl );
		}
		/// <summary>
		/// Removal works with fresh delegate instances because delegate removal matches on target
		/// and method. Once this has run, GetVxScanTreeView and GetVxScanExpando return null and
		/// PositionControls skips its tree resize.
		/// </summary>
		public override void Terminate()
		{
			mpVxScanTreeView.TreeViewSelectionChange -= new VxScanTreeView.TreeViewSelectionChangeDelegate( mpVxScanTreeView_TreeViewSelectionChange );
			mpVxScanTreeView.SessionChanged -= new VxScanTreeView.SessionChangedDelegate( mpVxScanTreeView_SessionChanged );
			mpVxScanTreeView.TreeViewButtonClick -= new VxScanTreeView.TreeViewButtonClickDelegate( mpVxScanTreeView_ButtonClick );

			mpVxScanTreeView?.Dispose();

			mpVxScanExpando.PopMessageBoxOk -= new VxScanExpando.PopMessageBoxOkDelegate( mpVxScanExpando_PopMessageBoxOk );
			mpVxScanExpando.OptimizePositioningParameters -= new VxScanExpando.OptimizePositioningParametersDelegate( mpVxScanExpando_OptimizePositioningParameters );
			mpVxScanExpando.ShowAiconFormRequested -= new VxScanExpando.ShowAiconFormRequestedDelegate( mpVxScanExpando_ShowAiconFormRequested );
			mpVxScanExpando.OptimizeSurfaceRequested -= new VxScanExpando.OptimizeSurfaceRequestedDelegate( mpVxScanExpando_OptimizeSurfaceRequested );
			mpVxScanExpando.ProtectFacetsRequested -= new VxScanExpando.ProtectFacetsRequestedDelegate( mpVxScanExpando_ProtectFacetsRequested );
			mpVxScanExpando.OpenTexture -= new VxScanExpando.OpenTextureDelegate( mpVxScanExpando_OpenTexture );
			mpVxScanExpando.SaveTexture -= new VxScanExpando.SaveTextureDelegate( mpVxScanExpando_SaveTexture );
			mpVxScanExpando.OpenTextureSnapshot -= new VxScanExpando.OpenTextureSnapshotDelegate( mpVxScanExpando_OpenTextureSnapshot );
			mpVxScanExpando.SaveTextureSnapshot -= new VxScanExpando.SaveTextureSnapshotDelegate( mpVxScanExpando_SaveTextureSnapshot );
			mpVxScanExpando?.Dispose();

			// Null when AttachVxScanForm never ran or when the form's left collapsing control was
			// null.
			if(mpCollapsingParent != null)
			{
				mpCollapsingParent.BeforeCollapse -= new UtilitiesGui.CollapsingControl.BeforeCollapseDelegate( this.mpCollapsingParent_BeforeCollapse );
				mpCollapsingParent.AfterCollapse -= new UtilitiesGui.CollapsingControl.AfterCollapseDelegate( this.mpCollapsingParent_AfterCollapse );
				mpCollapsingParent.BeforeExtend  -= new UtilitiesGui.CollapsingControl.BeforeExtendDelegate(  this.mpCollapsingParent_BeforeExtend );
				mpCollapsingParent.AfterExtend   -= new UtilitiesGui.CollapsingControl.AfterExtendDelegate(   this.mpCollapsingParent_AfterExtend );
				mpCollapsingParent.VerticalLabelMouseClickEvent -= new UtilitiesGui.CollapsingControl.VerticalLabelMouseClickDelegate(    this.mpCollapsingParent_VerticalLabelMouseClick );
			}

			mpVxScanTreeView = null;
			mpVxScanExpando = null;
		}
		/// <summary>
		/// This declaration hides Control.Update, so a call through a Control reference still
		/// reaches the base method. The field is copied to a local so the null test and the call
		/// use the same instance, and a run already in progress is not re-entered.
		/// </summary>
		public void Update()
		{
			// Check if we are currently updating.
			var controlUpdate = mpControlUpdate;

			// If we are not currently updating, then perform the following.
			if( ( controlUpdate != null ) && !controlUpdate.IsCurrentlyUpdating() )
			{
				controlUpdate.Update();
			}
		}

		// Returns the attached VxScanTreeView.
		public VxScanTreeView GetVxScanTreeView()
		{
			return( mpVxScanTreeView );
		}

		// Returns the attached VxScanExpando.
		public VxScanExpando GetVxScanExpando()
		{
			return( mpVxScanExpando );
		}

		/// <summary>
		/// Modes other than Full, EditFacets, EditFeatures and EditReference leave the sizes
		/// unchanged. EditFeatures and EditReference give the tree the full height minus 4, while
		/// Full and EditFacets split the height by proportion. Example: at Height 402 and
		/// proportion 0.40 the tree gets (int)160.8 = 160, the remainder (int)241.2 = 241 is at
		/// least MinExtra 100, and 160 is at least MinSize 125, so 160 stands.
		/// </summary>
		public void PositionControls( DisplayMode pMode )
		{
			// Check the display mode.
			if( ( pMode == DisplayMode.Full ) ||
				( pMode == DisplayMode.EditFacets ) ||
				( pMode == DisplayMode.EditFeatures ) ||
				( pMode == DisplayMode.EditReference ) )
			{
				// In these modes, the tree view fills our control, we have nothing else to do.
				if( ( pMode == DisplayMode.EditFeatures ) || ( pMode == DisplayMode.EditReference ) )
				{
					if( mpVxScanTreeView != null )
					{
						// Subtracts 4 pixels, the height the splitter is given in
						// InitializeComponent.
						mpVxScanTreeView.Height = Height - 4;
					}
					return;
				}

				// Determine the height of the tree view.
				int lTreeViewHeight = (int)( Height * mVxScanTreeViewProportion );

				// If we would not have the minimum expander panel height, then
				// set the tree view height to allow the expander panel at least its
				// minimum.
				if( ( (int)( Height * ( 1 - mVxScanTreeViewProportion ) ) ) < mpTreeExpandoPanelSplitter.MinExtra )
				{
					// Example: at Height 150 the remainder is 90, which is below MinExtra 100, so
					// the tree is cut to 150 - 100 = 50.
					lTreeViewHeight = Height - mpTreeExpandoPanelSplitter.MinExtra;
				}

				// If we do not have the minimum tree view size, then set it to the minimum.
				if( lTreeViewHeight < mpTreeExpandoPanelSplitter.MinSize )
				{
					// This check runs after the MinExtra check, so MinSize wins when both limits
					// cannot hold. In the Height 150 case the tree ends at 125, leaving the
					// expando 25.
					lTreeViewHeight = mpTreeExpandoPanelSplitter.MinSize;
				}

				// Set the height of the tree.
				if( mpVxScanTreeView != null )
				{
					// Because the tree is docked Top and the expando Fill, a new tree height moves
					// the splitter and resizes the expando.
					mpVxScanTreeView.Height = lTreeViewHeight;
				}
			}
		}

		/// <summary>
		/// In the designer the child controls are removed and a plain dark background is painted
		/// instead of the normal paint.
		/// </summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			if( DesignMode )
			{
				Controls.Clear();
				e.Graphics.Clear( System.Drawing.SystemColors.ControlDark );
			}
			else
			{
				base.OnPaint( e );
			}
		}
		/// <summary>
		/// Rebuilds the collapsing control's vertical labels, one per scan, but only while its
		/// current or forced state is ShowCollapsed. Each label's tag is the scan name, which
		/// mpCollapsingParent_VerticalLabelMouseClick casts back to a string to select that scan.
		/// </summary>
		internal void UpdateVerticalLabels()
		{
			// Check if there is something to update.
			VxScanForm lpVxScanForm = mpVxScanForm;
			// The null-conditional call skips the rebuild when no scan form or configuration form
			// is attached yet.
			if( lpVxScanForm?.GetConfigurationGuiForm() != null )
			{
				if( ( mpCollapsingParent.ControlShowState == CollapsingControl.ShowState.ShowCollapsed ) ||
					( mpCollapsingParent.ForcedShowState == CollapsingControl.ShowState.ShowCollapsed ) )
				{
					// Begin the edit.
					mpCollapsingParent.BeginVerticalLabelEdit();

					// Use a high intensity version of the task pane for the selected labels.
					Color lSelectedColor =
						Color.FromArgb( 255, ( SystemColors.Control.R + 255 ) / 2,
						( SystemColors.Control.G + 255 ) / 2,
						( SystemColors.Control.B + 255 ) / 2 );

					// Compared with string.Equals, which is ordinal and case-sensitive, so every
					// scan with the current name gets the highlight colour. Each colour channel is
					// averaged with 255; for example, 240 gives (240 + 255) / 2 = 247.
					string lSelectedScanName = mpVxScanForm.GetConfigurationGuiForm().GetScanName();
					for( int iScan = 0; iScan < mpVxScanForm.GetConfigurationGuiForm().GetScanCount(); iScan++ )
					{
						if( lSelectedScanName.Equals( mpVxScanForm.GetConfigurationGuiForm().GetScanName( iScan ) ) )
						{
							mpCollapsingParent.AddVerticalLabel( mpVxScanForm.GetConfigurationGuiForm().GetScanName( iScan ), lSelectedColor, mpVxScanForm.GetConfigurationGuiForm().GetScanName( iScan ) );
						}
						else
						{
							mpCollapsingParent.AddVerticalLabel( mpVxScanForm.GetConfigurationGuiForm().GetScanName( iScan ), mpVxScanForm.GetConfigurationGuiForm().GetScanName( iScan ) );
						}
					}

					// End the edits.
					mpCollapsingParent.EndVerticalLabelEdit();
				}
			}
		}
		/// <summary>
		/// Divides the tree height by the control height; for example, 160 / 402 gives about 0.398.
		/// At zero height the previous proportion is kept, which avoids dividing by zero.
		/// </summary>
		internal void CalculateTreeViewProportion()
		{
			if( mpVxScanTreeView != null )
			{
				double lNewProportion = mpVxScanTreeView.Height;
				double lTotalHeight = Height;
				if( lTotalHeight > 0 )
				{
					mVxScanTreeViewProportion = lNewProportion / lTotalHeight;
				}
			}
		}
		/// <summary>
		/// Wired to SplitterMoved in InitializeComponent, so a user's drag becomes the proportion
		/// that later PositionControls calls reapply.
		/// </summary>
		internal void TreeExpandoPanelSpliterMoved( object sender, SplitterEventArgs e )
		{
			// Determine the new proportion.
			CalculateTreeViewProportion();
		}

		/// <summary>
		/// Ignored while the configuration form is in the EntityCreation state. When the selection
		/// manager already holds pType, only an update is requested. Otherwise the matching
		/// scan-form method runs, with the tracking model and sequence entries, Boundary and
		/// unlisted types falling back to ScanSelected. pData is passed only for Feature, Entity
		/// and DeletedFacets.
		/// </summary>
		internal void mpVxScanTreeView_TreeViewSelectionChange( string pScanName, DisplayType pType, int pData )
		{
			// Check if we are not editing the configuration.
			if( mpVxScanForm.GetConfigurationGuiForm().GetGuiState() != ConfigurationGuiForm.GuiState.EntityCreation )
			{
				if( mpVxScanForm.GetSelectionManager().GetDisplayType() != pType )
				{
					switch( pType )
					{
					case DisplayType.Project:
						mpVxScanForm.ScanSelected();
						break;

					case DisplayType.Features:
						mpVxScanForm.FeaturesSelected();
						break;

					case DisplayType.Feature:
						mpVxScanForm.FeatureSelected( pData );
						break;

					case DisplayType.Entities:
						mpVxScanForm.EntitiesSelected();
						break;

					case DisplayType.Entity:
						mpVxScanForm.EntitySelected( pData );
						break;

					case DisplayType.TrackingModels:
						mpVxScanForm.TrackingSelected();
						break;

					case DisplayType.TrackingModel:
						mpVxScanForm.ScanSelected();
						break;

					case DisplayType.TrackingModelFeature:
						mpVxScanForm.ScanSelected();
						break;

					case DisplayType.TrackingSequences:
						mpVxScanForm.TrackingSelected();
						break;

					case DisplayType.TrackingSequence:
						mpVxScanForm.ScanSelected();
						break;

					case DisplayType.TrackingSequenceModel:
						mpVxScanForm.ScanSelected();
						break;

					case DisplayType.TrackingSequenceModelFeature:
						mpVxScanForm.ScanSelected();
						break;

					case DisplayType.Points:
						mpVxScanForm.PointsSelected();
						break;

					case DisplayType.Surface:
						mpVxScanForm.SurfaceSelected();
						break;

					case DisplayType.Facets:
						mpVxScanForm.FacetsSelected();
						break;

					case DisplayType.Boundary:
						mpVxScanForm.ScanSelected();
						break;

					case DisplayType.Texture:
						mpVxScanForm.TextureSelected();
						break;

					case DisplayType.RecycleBin:
						mpVxScanForm.RecycleBinSelected();
						break;

					case DisplayType.DeletedFacets:
						mpVxScanForm.DeletedFacetsSelected( pData );
						break;

					default:
						mpVxScanForm.ScanSelected();
						break;
					}

					// Update the selection.
					mpVxScanForm.GetSelectionManager().SetDisplayType( pType );

					// Only a real type change refits the viewpoint; choosing the same type again
					// keeps the current view.
					mpVxScanForm.GetVxScanViewer().UpdateViewpointScanCommand( ResetViewpoint.FitToScreeen );
				}
				else
				{
					raise_UpdateRequested();
				}
			}

		}
		internal void mpVxScanTreeView_SessionChanged()
		{
			// Let the application know
			// that the session has been changed.
			mpVxScanForm.SetSessionChanged();
		}
		/// <summary>
		/// Buttons other than AddProject and RemoveProject change nothing but still raise an
		/// update.
		/// </summary>
		internal void mpVxScanTreeView_ButtonClick( VxScanTreeView.ButtonID pButtonID )
		{
			// Check the button.
			switch( pButtonID )
			{
			case VxScanTreeView.ButtonID.AddProject:
				mpVxScanForm.AddProject();
				break;

			case VxScanTreeView.ButtonID.RemoveProject:
				mpVxScanForm.RemoveProject();
				break;
			}

			// Since the view may have been affected,
			// we should request an update.
			raise_UpdateRequested();
		}
		internal void mpVxScanExpando_OptimizePositioningParameters()
		{
			mpVxScanForm.OptimizePositioningFeatures();
			raise_UpdateRequested();
		}
		internal void mpVxScanExpando_ShowAiconFormRequested()
		{
			mpVxScanForm.ShowAiconForm();
			raise_UpdateRequested();
		}
		/// <summary>
		/// Unlike the other expando handlers, showing a message requests no update.
		/// </summary>
		internal void mpVxScanExpando_PopMessageBoxOk( string pMessage, string pTitle )
		{
			mpVxScanForm.PopMessageBoxOk( pMessage, pTitle );
		}

		internal void mpVxScanExpando_OptimizeSurfaceRequested()
		{
			// Perform the optimization of the surface.
			mpVxScanForm.OptimizeSurface();

			// Since we do not know what happened exactly,
			// request an update to be safe.
			raise_UpdateRequested();
		}
		/// <summary>
		/// The return value goes back to the expando's ProtectFacetsRequested event. Enabling
		/// always reports true. Disabling reports false, and requests no update, when
		/// DisableProtectFacetsMode refuses.
		/// </summary>
		internal bool mpVxScanExpando_ProtectFacetsRequested( bool pEnabled )
		{
			// Check if we are enabling or disabling.
			if( pEnabled == true )
			{
				// Enable the protect facets mode.
				mpVxScanForm.EnableProtectFacetsMode();
			}
			else
			{
				// Disable the protect facets mode.
				// Stop here if the mode could not be disabled.
				if( mpVxScanForm.DisableProtectFacetsMode() == false )
				{
					return( false );
				}
			}

			// Request an update.
			raise_UpdateRequested();

			return( true );
		}
		/// <summary>
		/// This handler and the next three texture and snapshot handlers only forward to the scan
		/// form and request no update.
		/// </summary>
		internal void mpVxScanExpando_OpenTexture()
		{
			// Open the texture.
			mpVxScanForm.OpenTexture();
		}

		internal void mpVxScanExpando_SaveTexture()
		{
			// Save the texture.
			mpVxScanForm.SaveTexture();
		}

		internal void mpVxScanExpando_OpenTextureSnapshot()
		{
			// Open the snapshot.
			mpVxScanForm.OpenSnapshot();
		}

		internal void mpVxScanExpando_SaveTextureSnapshot()
		{
			// Save the snapshot.
			mpVxScanForm.SaveSnapshot();
		}

		/// <summary>
		/// A null control leaves mpCollapsingParent null, so Terminate skips its removal block. Of
		/// the handlers, BeforeCollapse and AfterExtend call Update and the other two state changes
		/// do nothing.
		/// </summary>
		private void AttachCollapsingParent( CollapsingControl ppCollapsingParent )
		{
			if( ppCollapsingParent != null )
			{
				mpCollapsingParent = ppCollapsingParent;

				mpCollapsingParent.BeforeCollapse += new UtilitiesGui.CollapsingControl.BeforeCollapseDelegate( this.mpCollapsingParent_BeforeCollapse );
				mpCollapsingParent.AfterCollapse += new UtilitiesGui.CollapsingControl.AfterCollapseDelegate( this.mpCollapsingParent_AfterCollapse );
				mpCollapsingParent.BeforeExtend += new UtilitiesGui.CollapsingControl.BeforeExtendDelegate(  this.mpCollapsingParent_BeforeExtend );
				mpCollapsingParent.AfterExtend += new UtilitiesGui.CollapsingControl.AfterExtendDelegate(   this.mpCollapsingParent_AfterExtend );
				mpCollapsingParent.VerticalLabelMouseClickEvent += new UtilitiesGui.CollapsingControl.VerticalLabelMouseClickDelegate( this.mpCollapsingParent_VerticalLabelMouseClick );
			}
		}
		// Before the collapse.
		private void mpCollapsingParent_BeforeCollapse()
		{
			// Request an update.
			Update();
		}

		// After the collapse.
		private void mpCollapsingParent_AfterCollapse()
		{
		}

		// Before the extension.
		private void mpCollapsingParent_BeforeExtend()
		{
		}

		// After the extension.
		private void mpCollapsingParent_AfterExtend()
		{
			// Request an update.
			Update();
		}

		// Vertical label mouse click notification handler.
		private void mpCollapsingParent_VerticalLabelMouseClick( object ppTag )
		{
			// Select the desired scan.
			mpVxScanForm.GetConfigurationGuiForm().SelectScan( ( string )ppTag );
		}

		/// <summary>
		/// The Fill control is added first and the Top-docked controls last. Windows Forms docks in
		/// reverse z-order, so the tree takes the top, the splitter sits below it and the expando
		/// fills what remains. The splitter's MinSize of 125 and MinExtra of 100 are the same
		/// limits PositionControls enforces.
		/// </summary>
		private void InitializeComponent()
		{
			this.mpVxScanExpando = new VxScanExpando();
			this.mpTreeExpandoPanelSplitter = new System.Windows.Forms.Splitter();
			this.mpVxScanTreeView = new VxScanTreeView();
			this.SuspendLayout();
			this.mpVxScanExpando.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mpVxScanExpando.Location = new System.Drawing.Point(0, 293);
			this.mpVxScanExpando.Name = "mpVxScanExpando";
			this.mpVxScanExpando.Size = new System.Drawing.Size(280, 109);
			this.mpVxScanExpando.TabIndex = 2;
			this.mpTreeExpandoPanelSplitter.Dock = System.Windows.Forms.DockStyle.Top;
			this.mpTreeExpandoPanelSplitter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.mpTreeExpandoPanelSplitter.Location = new System.Drawing.Point(0, 289);
			this.mpTreeExpandoPanelSplitter.MinExtra = 100;
			this.mpTreeExpandoPanelSplitter.MinSize = 125;
			this.mpTreeExpandoPanelSplitter.Name = "mpTreeExpandoPanelSplitter";
			this.mpTreeExpandoPanelSplitter.Size = new System.Drawing.Size(280, 4);
			this.mpTreeExpandoPanelSplitter.TabIndex = 5;
			this.mpTreeExpandoPanelSplitter.TabStop = false;
			this.mpTreeExpandoPanelSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.TreeExpandoPanelSpliterMoved);
			this.mpVxScanTreeView.BackColor = SystemColors.Control;
			this.mpVxScanTreeView.Dock = System.Windows.Forms.DockStyle.Top;
			this.mpVxScanTreeView.Location = new System.Drawing.Point(0, 0);
			this.mpVxScanTreeView.Name = "mpVxScanTreeView";
			this.mpVxScanTreeView.Size = new System.Drawing.Size(280, 289);
			this.mpVxScanTreeView.TabIndex = 1;
			this.mpVxScanTreeView.TabStop = false;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mpVxScanExpando);
			this.Controls.Add(this.mpTreeExpandoPanelSplitter);
			this.Controls.Add(this.mpVxScanTreeView);
			this.Name = "VxLeftSideControl";
			this.Size = new System.Drawing.Size(280, 402);
			this.ResumeLayout(false);
		}
	}
}
