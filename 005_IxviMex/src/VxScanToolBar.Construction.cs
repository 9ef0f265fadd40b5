/*
 * Sets up the scan toolbar control and turns its button clicks into toolbar-level actions. The
 * constructor loads the string and image resource tables and builds the designer controls. It then
 * routes the click events of its buttons to the handlers at the end, attaches context menus, gives
 * the multi-mode buttons their label choices, and sizes the bar. Most handlers forward a ButtonID
 * through raise_ButtonClick, but the referencing-mode handler calls the attached VxScanForm
 * directly. AttachVxScanForm stores that form and creates the VxScanToolBarUpdate that Update
 * depends on. OnDispose removes handlers and menu links and disposes the designer container.
 */
namespace IxviMex
{
	#region  using Directives

	using System.Drawing;
	using System.Windows.Forms;

	using System.Drawing.Text;
	using System.Data;
	using System.Diagnostics;
	using System.Resources;

	using BuildEntityGui;
	// using Configuration; (no such library here, nothing of it is used)
	using ConfigurationGui;
	// using Photogrammetry; (no such library here, nothing of it is used)
	using System.Text;
	// using Tracking; (no such library here, nothing of it is used)
	// using TrackerInterface; (no such library here, nothing of it is used)
	using UtilitiesGui;
	using ProcessGui;
	using PhotoDisplay;
	using IxviMex;
	using TrackerGui;
	// using GuiInterface; (no such library here, nothing of it is used)

	#endregion
	/// <summary>
	/// This Created this class to hold the toolbar buttons.  When we move to the Dock
	/// invironment this will have to change
	/// </summary>
	/// <remarks>
	/// This class was created to add the toolbar buttons from VxBuilderGui.cs 
	/// The initial reason was to help simplify the process of understanding were everything 
	/// was help and can be easily modified.  It will also play key roll when changes to the
	/// form create a docking part of the form
	/// </remarks>
	public partial class VxScanToolBar : UserControl
	{
		#region private Member Variables

		// mpControlUpdate, mpVxScanForm, mpStringManager, mpImageManager: declared once, in VxScanToolBar.cs


		#endregion
		
		public VxScanToolBar()
		{
			// Stays false until every setup step has run. If any step throws, the finally block
			// sees false and disposes the partly built control. Because there is no catch, the
			// exception still reaches whoever created the toolbar.
			bool bInitializationComplete = false;

			// Only try/finally is used, so failures are never swallowed here. The finally block
			// exists only to release what was built before the failure.
			try
			{
				// Both managers read named resource tables from this assembly and are created
				// before anything that may read from them. The string table supplies every label
				// given to SetPossibleText below, through GetString. GetString returns null for a
				// key it cannot find, so a missing entry shows up as a null label rather than an
				// exception.
				mpStringManager = new ResourceManager("IxviMex.StringTable", System.Reflection.Assembly.GetExecutingAssembly());
				// Kept next to the string manager so both tables are ready before
				// InitializeComponent and LoadMenuImages run.
				mpImageManager = new ResourceManager("IxviMex.ImageTable", System.Reflection.Assembly.GetExecutingAssembly());

				// This call is required by the Windows.Forms designer.
				InitializeComponent();
				// Must come after InitializeComponent, because the designer fields are still null
				// before that call.
				LoadMenuImages();

				// Initialize the button's callbacks.
				// General buttons.
				mpNewSessionButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpNewSessionButton_VxScanToolBarButton_Click);
				// Each subscription wraps an instance method in a
				// VxScanToolBarButton_ClickDelegate. The handlers take no arguments, so which
				// handler runs is the only thing that identifies the clicked button.
				mpOpenSessionButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpOpenSessionButton_VxScanToolBarButton_Click);
				mpSaveSessionButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpSaveSessionButton_VxScanToolBarButton_Click);
				mpResetProjectButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpResetProjectButton_VxScanToolBarButton_Click);
				// Scanning buttons.
				mpScanButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpScanButton_VxScanToolBarButton_Click);
				// The scanning group subscribes seven buttons. Removing one of these lines leaves
				// that button clickable but silent.
				mpProbingButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpProbingButton_VxScanToolBarButton_Click);
				mpTrackingButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpTrackingButton_VxScanToolBarButton_Click);
				mpAiconButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpAiconButton_VxScanToolBarButton_Click);
				// The photogrammetry button forwards ButtonID.Photogrammetry, like the other
				// buttons of this group.
				mpPhotogrammetryButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpPhotogrammetryButton_VxScanToolBarButton_Click);
				mpDetectFeaturesButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpDetectFeaturesButton_VxScanToolBarButton_Click);
				// Unlike its neighbours, this button's handler does not raise ButtonClick. It
				// talks to mpVxScanForm, so it depends on AttachVxScanForm having been called
				// first.
				mpReferencingModeButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpReferencingModeButton_VxScanToolBarButton_Click);
				// Last subscription of the scanning group.
				mpHighResolutionButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpHighResolutionButton_VxScanToolBarButton_Click);
				// Features buttons.
				mpOpenFeaturesButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpOpenFeaturesButton_VxScanToolBarButton_Click);
				// The features group wires eight buttons, from open and copy through selection,
				// move, add entity, align and export.
				mpCopyFeaturesButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpCopyFeaturesButton_VxScanToolBarButton_Click);
				mpSaveFeaturesButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpSaveFeaturesButton_VxScanToolBarButton_Click);
				mpFeaturesSelectionButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpFeaturesSelectionButton_VxScanToolBarButton_Click);
				mpFeaturesMoveObjectButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpFeaturesMoveObjectButton_VxScanToolBarButton_Click);
				// This button also gets a context menu and a nine-entry label list further down,
				// so it is wired in three places.
				mpAddEntityButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpAddEntityButton_VxScanToolBarButton_Click);
				mpAlignButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpAlignButton_VxScanToolBarButton_Click);
				mpExportEntityButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpExportEntityButton_VxScanToolBarButton_Click);
				// Volume buttons.
				mpMoveVolumeButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpMoveVolumeButton_VxScanToolBarButton_Click);
				mpCenterVolumeButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpCenterVolumeButton_VxScanToolBarButton_Click);
				mpFitVolumeButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpFitVolumeButton_VxScanToolBarButton_Click);
				// Facets buttons.
				mpSurfaceSelectionButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpSurfaceSelectionButton_VxScanToolBarButton_Click);
				// The facets group subscribes seven buttons, including the surface selection
				// button just above.
				mpSurfaceMoveObjectButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpSurfaceMoveObjectButton_VxScanToolBarButton_Click);
				mpSaveFacetsButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpSaveFacetsButton_VxScanToolBarButton_Click);
				mpEditFacetsButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpEditFacetsButton_VxScanToolBarButton_Click);
				// The edit-mode and selection buttons of the facets group each get both a context
				// menu and a label list below.
				mpFacetsEditModeButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpFacetsEditModeButton_VxScanToolBarButton_Click);
				mpFacetsSelectionButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpFacetsSelectionButton_VxScanToolBarButton_Click);
				mpFacetsMoveObjectButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpFacetsMoveObjectButton_VxScanToolBarButton_Click);
				// Texture buttons.
				mpOpenTextureButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpOpenTextureButton_VxScanToolBarButton_Click);
				// The texture group wires four buttons.
				mpSaveTextureButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpSaveTextureButton_VxScanToolBarButton_Click);
				mpViewTextureButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpViewTextureButton_VxScanToolBarButton_Click);
				mpMoveTextureProjectionPrimitiveButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpMoveTextureProjectionPrimitiveButton_VxScanToolBarButton_Click);
				// Model buttons.
				mpOpenModelButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpOpenModelButton_VxScanToolBarButton_Click);
				// The model group wires three buttons.
				mpDetectModelButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpDetectModelButton_VxScanToolBarButton_Click);
				mpSaveModelButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpSaveModelButton_VxScanToolBarButton_Click);
				// Sequence buttons.
				mpAddSequenceButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpAddSequenceButton_VxScanToolBarButton_Click);
				// The sequence group wires three buttons.
				mpCopySequenceButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpCopySequenceButton_VxScanToolBarButton_Click);
				mpExportSequenceButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpExportSequenceButton_VxScanToolBarButton_Click);
				// Photogrammetry buttons.
				mpPhotogrammetryAcquisitionButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpPhotogrammetryAcquisitionButton_VxScanToolBarButton_Click);
				// The photogrammetry group wires three buttons; acquisition and display mode also
				// receive label lists.
				mpPhotogrammetryFinalizeButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpPhotogrammetryFinalizeButton_VxScanToolBarButton_Click);
				mpPhotogrammetryDisplayModeButton.VxScanToolBarButton_Click += new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpPhotogrammetryDisplayModeButton_VxScanToolBarButton_Click);

				// Attach context menu.
				mpScanButton.AttachContextMenuStrip(mpScanModeContextMenuStrip);
				// Nine buttons are paired with a context menu strip here: scan, features
				// selection, add entity, referencing mode, surface selection, fit volume, facets
				// edit mode, facets selection and photogrammetry display mode. The strips come
				// from InitializeComponent, so these calls must follow it.
				mpFeaturesSelectionButton.AttachContextMenuStrip(mpFeaturesSelectionContextMenuStrip);
				mpAddEntityButton.AttachContextMenuStrip(mpAddEntityContextMenuStrip);
				mpReferencingModeButton.AttachContextMenuStrip(mpReferencingModeContextMenuStrip);
				mpSurfaceSelectionButton.AttachContextMenuStrip(mpSurfaceSelectionContextMenuStrip);
				// The fit volume button is paired with the strip named for surface fit volume
				// type, not one named after the button itself.
				mpFitVolumeButton.AttachContextMenuStrip(mpSurfaceFitVolumeTypeContextMenuStrip);
				mpFacetsEditModeButton.AttachContextMenuStrip(mpFacetsEditModeContextMenuStrip);
				mpFacetsSelectionButton.AttachContextMenuStrip(mpFacetsSelectionContextMenuStrip);
				mpPhotogrammetryDisplayModeButton.AttachContextMenuStrip(mpPhotogrammetryDisplayModeContextMenuStrip);

				// Set the label options for the buttons with multiple modes.
				mpFeaturesSelectionButton.SetPossibleText(
					new VxScanToolBarButton.SelectableTextElement[]
					{
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarSelectionModeButtonRectangle"), VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeRectangle),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarSelectionModeButtonFreeForm"), VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeFreeForm)
					}
				);

				// The features selection list above has two entries, rectangle and free form. This
				// surface selection list has five, adding small, medium and large brushes. Each
				// SelectableTextElement pairs a localized label with the ElementType the label
				// stands for.
				mpSurfaceSelectionButton.SetPossibleText(
					new VxScanToolBarButton.SelectableTextElement[]
					{
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarSelectionModeButtonRectangle"), VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeRectangle),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarSelectionModeButtonFreeForm"), VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeFreeForm),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarSelectionModeButtonSmallBrush"), VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeSmallBrush),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarSelectionModeButtonMedBrush"), VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeMediumBrush),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarSelectionModeButtonLargeBrush"), VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeLargeBrush)
					}
				);

				// Uses the same five labels and element types as the surface selection button. A
				// change to one list does not carry over to the other.
				mpFacetsSelectionButton.SetPossibleText(
					new VxScanToolBarButton.SelectableTextElement[]
					{
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarSelectionModeButtonRectangle"), VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeRectangle),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarSelectionModeButtonFreeForm"), VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeFreeForm),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarSelectionModeButtonSmallBrush"), VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeSmallBrush),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarSelectionModeButtonMedBrush"), VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeMediumBrush),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarSelectionModeButtonLargeBrush"), VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeLargeBrush)
					}
				);

				// Six edit modes are listed. The string keys and element types do not share names
				// for the last two: the ProtectFacets label maps to FacetEditionModeExclude and
				// the UnprotectFacets label maps to FacetEditionModeInclude. Keep that pairing
				// when editing the list.
				mpFacetsEditModeButton.SetPossibleText(
					new VxScanToolBarButton.SelectableTextElement[]
					{
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarEditModeButtonRecycle"), VxScanToolBarButton.SelectableTextElement.ElementType.FacetEditionModeRecycle),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarEditModeButtonDelete"), VxScanToolBarButton.SelectableTextElement.ElementType.FacetEditionModeDelete),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarEditModeButtonIncreaseResolution"), VxScanToolBarButton.SelectableTextElement.ElementType.FacetEditionModeIncrease),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarEditModeButtonDecreaseResolution"), VxScanToolBarButton.SelectableTextElement.ElementType.FacetEditionModeDecrease),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarEditModeButtonProtectFacets"), VxScanToolBarButton.SelectableTextElement.ElementType.FacetEditionModeExclude),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarEditModeButtonUnprotectFacets"), VxScanToolBarButton.SelectableTextElement.ElementType.FacetEditionModeInclude)
					}
				);

				// Nine entity kinds are offered, in this order: reference, sphere, plane,
				// cylinder, circle, line, distance, point and VxPolyline. Each label key ends with
				// the name of its element type.
				mpAddEntityButton.SetPossibleText(
					new VxScanToolBarButton.SelectableTextElement[]
					{
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarAddEntityButtonAddReference"), VxScanToolBarButton.SelectableTextElement.ElementType.AddReference),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarAddEntityButtonAddSphere"), VxScanToolBarButton.SelectableTextElement.ElementType.AddSphere),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarAddEntityButtonAddPlane"), VxScanToolBarButton.SelectableTextElement.ElementType.AddPlane),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarAddEntityButtonAddCylinder"), VxScanToolBarButton.SelectableTextElement.ElementType.AddCylinder),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarAddEntityButtonAddCircle"), VxScanToolBarButton.SelectableTextElement.ElementType.AddCircle),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarAddEntityButtonAddLine"), VxScanToolBarButton.SelectableTextElement.ElementType.AddLine),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarAddEntityButtonAddDistance"), VxScanToolBarButton.SelectableTextElement.ElementType.AddDistance),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarAddEntityButtonAddPoint"), VxScanToolBarButton.SelectableTextElement.ElementType.AddPoint),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarAddEntityButtonAddVxPolyline"), VxScanToolBarButton.SelectableTextElement.ElementType.AddVxPolyline)
					}
				);

				// Three referencing modes: dynamic, static and sensor. The button also has its own
				// context menu, attached above.
				mpReferencingModeButton.SetPossibleText(
					new VxScanToolBarButton.SelectableTextElement[]
					{
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarReferencingModeDynamic"), VxScanToolBarButton.SelectableTextElement.ElementType.ReferencingModeDynamic),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarReferencingModeStatic"), VxScanToolBarButton.SelectableTextElement.ElementType.ReferencingModeStatic),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarReferencingModeSensor"), VxScanToolBarButton.SelectableTextElement.ElementType.ReferencingModeSensor)
					}
				);

				// The two states are paired crosswise. The start-acquisition label is tied to
				// ElementType.Stopped and the stop-acquisition label to ElementType.Running, so
				// the text offers the action that leaves the current state.
				mpPhotogrammetryAcquisitionButton.SetPossibleText(
					new VxScanToolBarButton.SelectableTextElement[]
					{
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarStartPhotoAcquisition"), VxScanToolBarButton.SelectableTextElement.ElementType.Stopped),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarStopPhotoAcquisition"), VxScanToolBarButton.SelectableTextElement.ElementType.Running)
					}
				);

				// Three display modes are offered: 3D, 2D and combined. The button also has a
				// matching context menu attached above.
				mpPhotogrammetryDisplayModeButton.SetPossibleText(
					new VxScanToolBarButton.SelectableTextElement[]
					{
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarPhotogrammetryDisplayMode3D"), VxScanToolBarButton.SelectableTextElement.ElementType.PhotogrammetryDisplayMode3D),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarPhotogrammetryDisplayMode2D"), VxScanToolBarButton.SelectableTextElement.ElementType.PhotogrammetryDisplayMode2D),
						new VxScanToolBarButton.SelectableTextElement((string)mpStringManager.GetString("VxScanToolBarPhotogrammetryDisplayModeCombined"), VxScanToolBarButton.SelectableTextElement.ElementType.PhotogrammetryDisplayModeCombined)
					}
				);

				// Runs only after every button, menu and label list has been configured.
				SetToolBarHeight();

				// Reached only when no earlier step threw. This keeps the finally block from
				// disposing a fully built control.
				bInitializationComplete = true;

			} // end try
			finally
			{

				// If the initialization was not successfull, the dispose member function has to be call as explained
				// in the following MsdnMag article: http://msdn.microsoft.com/msdnmag/issues/1200/c/default.aspx
				if( bInitializationComplete == false )
				{
					// Calls the base class Dispose(bool) directly, so any Dispose override in this
					// class is bypassed on this failure path.
					base.Dispose( true );
				}

			} // end finally
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		private void  OnDispose()
		{
			// General buttons.
			mpNewSessionButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpNewSessionButton_VxScanToolBarButton_Click);
			// Removing a handler with a freshly created delegate works because delegates compare
			// equal when they share the same target object and method. A new instance therefore
			// matches the one added in the constructor.
			mpOpenSessionButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpOpenSessionButton_VxScanToolBarButton_Click);
			mpSaveSessionButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpSaveSessionButton_VxScanToolBarButton_Click);
			mpResetProjectButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpResetProjectButton_VxScanToolBarButton_Click);
			// Scanning buttons.
			mpScanButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpScanButton_VxScanToolBarButton_Click);
			// Detaches the scanning group in the same order in which it was wired.
			mpProbingButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpProbingButton_VxScanToolBarButton_Click);
			mpTrackingButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpTrackingButton_VxScanToolBarButton_Click);
			mpAiconButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpAiconButton_VxScanToolBarButton_Click);
			mpDetectFeaturesButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpDetectFeaturesButton_VxScanToolBarButton_Click);
			// Removes the referencing-mode handler, the one that calls mpVxScanForm directly.
			mpReferencingModeButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpReferencingModeButton_VxScanToolBarButton_Click);
			mpHighResolutionButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpHighResolutionButton_VxScanToolBarButton_Click);
			// Features buttons.
			mpOpenFeaturesButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpOpenFeaturesButton_VxScanToolBarButton_Click);
			// Detaches the features group.
			mpCopyFeaturesButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpCopyFeaturesButton_VxScanToolBarButton_Click);
			mpSaveFeaturesButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpSaveFeaturesButton_VxScanToolBarButton_Click);
			mpFeaturesSelectionButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpFeaturesSelectionButton_VxScanToolBarButton_Click);
			mpFeaturesMoveObjectButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpFeaturesMoveObjectButton_VxScanToolBarButton_Click);
			mpAddEntityButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpAddEntityButton_VxScanToolBarButton_Click);
			mpAlignButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpAlignButton_VxScanToolBarButton_Click);
			mpExportEntityButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpExportEntityButton_VxScanToolBarButton_Click);
			// Volume buttons.
			mpMoveVolumeButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpMoveVolumeButton_VxScanToolBarButton_Click);
			// Detaches the volume group.
			mpCenterVolumeButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpCenterVolumeButton_VxScanToolBarButton_Click);
			mpFitVolumeButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpFitVolumeButton_VxScanToolBarButton_Click);
			// Facets buttons.
			mpSaveFacetsButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpSaveFacetsButton_VxScanToolBarButton_Click);
			// Detaches the facets group.
			mpEditFacetsButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpEditFacetsButton_VxScanToolBarButton_Click);
			mpFacetsEditModeButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpFacetsEditModeButton_VxScanToolBarButton_Click);
			mpFacetsSelectionButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpFacetsSelectionButton_VxScanToolBarButton_Click);
			mpFacetsMoveObjectButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpFacetsMoveObjectButton_VxScanToolBarButton_Click);
			// Texture buttons.
			mpOpenTextureButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpOpenTextureButton_VxScanToolBarButton_Click);
			// Detaches the texture group.
			mpSaveTextureButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpSaveTextureButton_VxScanToolBarButton_Click);
			mpViewTextureButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpViewTextureButton_VxScanToolBarButton_Click);
			mpMoveTextureProjectionPrimitiveButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpMoveTextureProjectionPrimitiveButton_VxScanToolBarButton_Click);
			// Model buttons.
			mpOpenModelButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpOpenModelButton_VxScanToolBarButton_Click);
			// Detaches the model group.
			mpDetectModelButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpDetectModelButton_VxScanToolBarButton_Click);
			mpSaveModelButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpSaveModelButton_VxScanToolBarButton_Click);
			// Sequence buttons.
			mpAddSequenceButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpAddSequenceButton_VxScanToolBarButton_Click);
			// Detaches the sequence group.
			mpCopySequenceButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpCopySequenceButton_VxScanToolBarButton_Click);
			mpExportSequenceButton.VxScanToolBarButton_Click -= new VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpExportSequenceButton_VxScanToolBarButton_Click);

			// Passes null to AttachContextMenuStrip for the scan, features selection, facets edit
			// mode and facets selection buttons.
			mpScanButton.AttachContextMenuStrip(null);
			mpFeaturesSelectionButton.AttachContextMenuStrip(null);
			mpFacetsEditModeButton.AttachContextMenuStrip(null);
			mpFacetsSelectionButton.AttachContextMenuStrip(null);

			// The null check skips disposal when no designer container was created.
			if (components != null)
			{
				// Disposes the designer container along with whatever it holds.
				components.Dispose();
			}
		}


		/// <summary>
		///		Attach a new VxBuilderForm.
		/// </summary>
		public void AttachVxScanForm(VxScanForm ppVxScanForm)
		{
			// Keeps the form for the referencing-mode handler, which calls SetReferencingMode and
			// GetReferencingMode on it. Calling this method again replaces the form.
			mpVxScanForm = ppVxScanForm;
			// The updater receives the form, this toolbar and the form's mpToolbarPanel. Each call
			// builds a new updater, and any earlier one is dropped from this field.
			mpControlUpdate = new VxScanToolBarUpdate(ppVxScanForm, this, ppVxScanForm.mpToolbarPanel);
		}


		/// <summary>
		/// Update the state of the toolbar buttons.
		/// </summary>
		public new void Update()
		{
			// This method hides Control.Update through the new keyword, so a call made through a
			// Control or UserControl reference runs the base method instead. Layout is suspended
			// first so the updater's changes to many buttons are laid out in one pass at
			// ResumeLayout.
			this.SuspendLayout();

			// mpControlUpdate stays null until AttachVxScanForm runs. Before then, Update only
			// suspends and resumes layout.
			if( mpControlUpdate != null )
			{
				// Delegates the per-button state changes to the VxScanToolBarUpdate built in
				// AttachVxScanForm.
				mpControlUpdate.Update();
			}
			// Applies any layout held back since SuspendLayout in a single pass.
			this.ResumeLayout();
		}



		/// <summary>
		/// At design time the custom buttons are not drawn; at run time painting falls through to
		/// the base UserControl.
		/// </summary>
		protected override void OnPaint ( PaintEventArgs e )
		{
			// DesignMode is true only while the control is hosted in a designer.
			if ( this.DesignMode )						// if design mode draw a simple pattern to make it visual
			{
				// Removes the child controls from the collection so the design surface shows only
				// the plain fill.
				this.Controls.Clear();
				Graphics grfx = e.Graphics;
				Color ControlDark = SystemColors.ControlDark;
				// Fills the whole client area with the system ControlDark colour.
				grfx.Clear(ControlDark);
			}
			else
				base.OnPaint( e );
		}

		#region ButtonClickCallBacks

		/// <summary>
		/// Every handler is internal and parameterless to match VxScanToolBarButton_ClickDelegate.
		/// Apart from the referencing-mode one, each handler here only forwards a ButtonID to
		/// raise_ButtonClick, so listeners tell buttons apart by that ID alone.
		/// </summary>
		internal void mpNewSessionButton_VxScanToolBarButton_Click()
		{	// New session.
			raise_ButtonClick(ButtonID.NewSession);
		}

		/// <summary>
		/// Forwards ButtonID.OpenSession; any file handling happens in whatever listens to the
		/// event.
		/// </summary>
		internal void mpOpenSessionButton_VxScanToolBarButton_Click()
		{	// Open session.
			raise_ButtonClick(ButtonID.OpenSession);
		}

		/// <summary>
		/// Forwards ButtonID.SaveSession.
		/// </summary>
		internal void mpSaveSessionButton_VxScanToolBarButton_Click()
		{	// Save session.
			raise_ButtonClick(ButtonID.SaveSession);
		}

		/// <summary>
		/// Forwards ButtonID.ResetProject.
		/// </summary>
		internal void mpResetProjectButton_VxScanToolBarButton_Click()
		{	// Reset project.
			raise_ButtonClick(ButtonID.ResetProject);
		}
		/// <summary>
		/// The scan button also carries a context menu, but its click still raises only
		/// ButtonID.Scanning.
		/// </summary>
		internal void mpScanButton_VxScanToolBarButton_Click()
		{	// Scanning.
			raise_ButtonClick(ButtonID.Scanning);
		}
		/// <summary>
		/// Forwards ButtonID.Probing.
		/// </summary>
		internal void mpProbingButton_VxScanToolBarButton_Click()
		{	// Probing.
			raise_ButtonClick(ButtonID.Probing);
		}
		/// <summary>
		/// Forwards ButtonID.Tracking.
		/// </summary>
		internal void mpTrackingButton_VxScanToolBarButton_Click()
		{	// Tracking.
			raise_ButtonClick(ButtonID.Tracking);
		}
		/// <summary>
		/// Forwards ButtonID.Aicon.
		/// </summary>
		internal void mpAiconButton_VxScanToolBarButton_Click()
		{	// AICon.
			raise_ButtonClick(ButtonID.Aicon);
		}
		/// <summary>
		/// Forwards ButtonID.Photogrammetry.
		/// </summary>
		internal void mpPhotogrammetryButton_VxScanToolBarButton_Click()
		{	// Photogrammetry.
			raise_ButtonClick(ButtonID.Photogrammetry);
		}
		/// <summary>
		/// Forwards ButtonID.DetectFeatures.
		/// </summary>
		internal void mpDetectFeaturesButton_VxScanToolBarButton_Click()
		{	// Feature detection.
			raise_ButtonClick(ButtonID.DetectFeatures);
		}
		/// <summary>
		/// No ButtonClick is raised for this button. The change goes to the attached form instead.
		/// </summary>
		internal void mpReferencingModeButton_VxScanToolBarButton_Click()
		{	// Switch the referencing mode.
			// Reads the form's current referencing mode and passes that same value straight to
			// SetReferencingMode. This throws if AttachVxScanForm has not set mpVxScanForm.
			mpVxScanForm.SetReferencingMode(mpVxScanForm.GetReferencingMode());
		}
		/// <summary>
		/// Forwards ButtonID.HighResolution.
		/// </summary>
		internal void mpHighResolutionButton_VxScanToolBarButton_Click()
		{	// High resolution.
			raise_ButtonClick(ButtonID.HighResolution);
		}
		/// <summary>
		/// Forwards ButtonID.OpenFeatures.
		/// </summary>
		internal void mpOpenFeaturesButton_VxScanToolBarButton_Click()
		{	// Open feature file.
			raise_ButtonClick(ButtonID.OpenFeatures);
		}
		/// <summary>
		/// Forwards ButtonID.CopyFeatures.
		/// </summary>
		internal void mpCopyFeaturesButton_VxScanToolBarButton_Click()
		{	// Copy the features from last session.
			raise_ButtonClick(ButtonID.CopyFeatures);
		}
		/// <summary>
		/// Forwards ButtonID.SaveFeatures and is the last handler in this region.
		/// </summary>
		internal void mpSaveFeaturesButton_VxScanToolBarButton_Click()
		{	// Save features file.
			raise_ButtonClick(ButtonID.SaveFeatures);
		}


		#endregion



	}
}
