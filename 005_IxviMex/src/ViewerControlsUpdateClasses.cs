/*
 * Each class here drives one menu item or separator of the scan viewer's menus, recomputing its
 * Checked, Enabled and Available properties from queries the base class offers: display type, GUI
 * state, viewer flags, texture and surface parameters and the tracker manager. Every override
 * compares the wanted value with the control's current one and writes only on a difference, so
 * repeated refreshes leave unchanged items alone. Three parent updates register child updates for
 * their submenu items through AddChild in their constructors. The two separator updates read the
 * Available of sibling items, so they use whatever value those items hold when they run.
 */
using System.Windows.Forms;
using System.Resources;

using ConfigurationGui;
using PhotoDisplay;
using System.Drawing;
using UtilitiesGui;
using Viewer3d;
using TrackerGui;

namespace IxviMex
{
    /// <summary>
    /// Drives the show-texture item: checked only when the viewer's texture flag and the global
    /// texture enable are both on, and offered only for nine display types when texture is both
    /// supported and enabled.
    /// </summary>
    class ShowTextureMenuItemUpdate : ControlUpdateBase
    {
        /// <summary>
        /// The one menu item this update drives, bound once in the constructor and never replaced.
        /// </summary>
        ToolStripMenuItem mpMenuItem;

        public ShowTextureMenuItemUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem)
            : base(ppVxScanForm)
        {
            mpMenuItem = ppMenuItem;
        }

        public override void SetState()
        {
            bool lState = GetVxScanViewer().mShowTexture;
            // Gating by the texture enable means turning texture off clears the check even while
            // mShowTexture stays true. For example, flag true and enable false gives Checked
            // false.
            lState = GetTextureParameters().GetEnableTexture() && lState;

            // The property is written only when it differs, so a refresh that changes nothing
            // leaves the item untouched.
            if (mpMenuItem.Checked != lState)
                mpMenuItem.Checked = lState;
        }

        public override void SetAvailable()
        {
            // The chain ORs nine display types: Project, Facets, Boundary, Surface, Texture,
            // RecycleBin, DeletedFacets, Entities and Entity. Points, Features and Feature are
            // absent, so the item is hidden for those whatever the texture settings.
            bool lState = GetDisplayType() == DisplayType.Project;
            lState = lState || GetDisplayType() == DisplayType.Facets;
            lState = lState || GetDisplayType() == DisplayType.Boundary;
            lState = lState || GetDisplayType() == DisplayType.Surface;
            lState = lState || GetDisplayType() == DisplayType.Texture;
            lState = lState || GetDisplayType() == DisplayType.RecycleBin;
            lState = lState || GetDisplayType() == DisplayType.DeletedFacets;
            lState = lState || GetDisplayType() == DisplayType.Entities;
            lState = lState || GetDisplayType() == DisplayType.Entity;

            // IsTextureSupported is the left operand here, and GetEnableTexture on the next line
            // is too, so both are queried on every call even when the display-type test already
            // gave false.
            lState = GetConfigurationGuiForm().IsTextureSupported() && lState;
            
            lState = GetTextureParameters().GetEnableTexture() && lState;

            if (mpMenuItem.Available != lState)
                mpMenuItem.Available = lState;
        }
    }

    /// <summary>
    /// Drives the projection-primitive item. Its check follows mShowProjectionPrimitive gated by
    /// the texture enable, exactly as the show-texture item's check does, but it is offered in a
    /// narrower set of cases.
    /// </summary>
    class ShowProjectionPrimitiveToolStripMenuItemUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenuItem;

        public ShowProjectionPrimitiveToolStripMenuItemUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem)
            : base(ppVxScanForm)
        {
            mpMenuItem = ppMenuItem;
        }

        public override void SetState()
        {
            bool lState = GetVxScanViewer().mShowProjectionPrimitive;
            lState = GetTextureParameters().GetEnableTexture() && lState;

            if (mpMenuItem.Checked != lState)
                mpMenuItem.Checked = lState;
        }

        public override void SetAvailable()
        {
            // Only the Texture display type qualifies, unlike the nine types that allow the
            // show-texture item. Texture support and the texture enable must also both be true.
            bool lState = GetDisplayType() == DisplayType.Texture;
            lState = GetConfigurationGuiForm().IsTextureSupported() && lState;

            lState = GetTextureParameters().GetEnableTexture() && lState;

            if (mpMenuItem.Available != lState)
                mpMenuItem.Available = lState;
        }
    }

    //***************************************************************************
    // Update class for scan display color option

    class ChangeDisplayColorsMenuItemUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenuItem;

        public ChangeDisplayColorsMenuItemUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem)
            : base(ppVxScanForm)
        {
            mpMenuItem = ppMenuItem;
        }

        /// <summary>
        /// Only the enabled state is overridden, so this item's check and availability are whatever
        /// the base class does. The int goes 0 for Running and 1 for any other state, and is then
        /// turned into a bool, so the item is disabled only while running.
        /// </summary>
        public override void SetEnabled()
        {
            int lState;
            if (GetGuiState() == ConfigurationGuiForm.GuiState.Running)
                lState = 0;
            else
                lState = 1;

            bool lLocalState = (lState != 0);

            if (mpMenuItem.Enabled != lLocalState)
                mpMenuItem.Enabled = lLocalState;
        }
    }

    // Update class for separator 1

    class ToolStripSeparator1Update : ControlUpdateBase
    {
        ToolStripSeparator mpMenuItem;

        /// <summary>
        /// The separator between the display-mode items and what follows.
        /// </summary>
        public ToolStripSeparator1Update(VxScanForm ppVxScanForm, ToolStripSeparator ppMenuItem)
            : base(ppVxScanForm)
        {
            mpMenuItem = ppMenuItem;
            // The constructor leaves the separator enabled but hidden, so it stays out of view
            // until the first SetAvailable finds a visible neighbour.
            mpMenuItem.Enabled = true;
            mpMenuItem.Available = false;
        }

        public override void SetAvailable()
        {
            // The separator shows when at least one of four viewer items (display point, display
            // facets, shading, quick render) is available. It reads their current Available
            // values, so it reflects them as they stand at the moment of the call.
            bool lState = GetVxScanViewer().mpDisplayPointToolStripMenuItem.Available;
            lState = GetVxScanViewer().mpDisplayFacetsToolStripMenuItem.Available || lState;
            lState = GetVxScanViewer().mpShadingToolStripMenuItem.Available || lState;
            lState = GetVxScanViewer().mpQuickRenderToolStripMenuItem.Available || lState;

            if (mpMenuItem.Available != lState)
                mpMenuItem.Available = lState;
        }
    }

    // Update class for curves from display point

    class CurvesMenuItemUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenuItem;

        public CurvesMenuItemUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem)
            : base(ppVxScanForm)
        {
            mpMenuItem = ppMenuItem;
        }

        /// <summary>
        /// CurvesMenuItemUpdate and VerticesMenuItemUpdate read the same mCurvePrimitive field and
        /// compare it with Curves and Points respectively, so at most one of the pair is checked.
        /// If the field holds any other primitive, neither is checked.
        /// </summary>
        public override void SetState()
        {
            bool lState = true;

            // lState is fixed at true, so this branch only ever sets Checked to true. The else
            // branch clears it only if it is currently set.
            if (GetVxScanViewer().mCurvePrimitive == DrawCurvesCommand.CurvesPrimitive.Curves)
            {
                if (mpMenuItem.Checked != lState)
                    mpMenuItem.Checked = true;
            }
            else
            {
                if (mpMenuItem.Checked)
                    mpMenuItem.Checked = false;
            }
        }
    }

    //***************************************************************************
    // Update class for vertices from display point

    class VerticesMenuItemUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenuItem;

        public VerticesMenuItemUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem)
            : base(ppVxScanForm)
        {
            mpMenuItem = ppMenuItem;
        }

        public override void SetState()
        {
            bool lState = true;

            // Mirrors the curves item: checked only when the curve primitive is Points. When the
            // primitive is Curves, this item clears while the curves item checks.
            if (GetVxScanViewer().mCurvePrimitive == DrawCurvesCommand.CurvesPrimitive.Points)
            {
                if (mpMenuItem.Checked != lState)
                    mpMenuItem.Checked = true;
            }
            else
            {
                if (mpMenuItem.Checked)
                    mpMenuItem.Checked = false;
            }
        }
    }

    //***************************************************************************
    // Update class for display point as menu sub-items: vertices and curves

    class DisplayPointAsMenuItemUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenuItem;

        public DisplayPointAsMenuItemUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem)
            : base(ppVxScanForm)
        {
            // The two submenu items come from the viewer's fields, and their updates become
            // children of this one, so the submenu is refreshed together with its parent item.
            mpMenuItem = ppMenuItem;

            AddChild(new CurvesMenuItemUpdate      (ppVxScanForm, GetVxScanViewer().mpCurvesToolStripMenuItem));
            AddChild(new VerticesMenuItemUpdate    (ppVxScanForm, GetVxScanViewer().mpVerticesToolStripMenuItem));
        }

        /// <summary>
        /// Disabled only while the GUI state is Running, using the same 0/1 mapping as the other
        /// items.
        /// </summary>
        public override void SetEnabled()
        {
            int lState;
            if (GetGuiState() == ConfigurationGuiForm.GuiState.Running)
                lState = 0;
            else
                lState = 1;

            bool lLocalState = (lState != 0);

            if (mpMenuItem.Enabled != lLocalState)
                mpMenuItem.Enabled = lLocalState;
        }

        public override void SetAvailable()
        {
            // The submenu appears only in the Points display type, which matches its children's
            // Curves and Points choices.
            bool lState = (GetDisplayType() == DisplayType.Points);

            if (mpMenuItem.Available != lState)
                mpMenuItem.Available = lState;
        }
    }

    //***************************************************************************
    // Update class for facets from display facets

    class FacetsMenuItemUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenuItem;

        public FacetsMenuItemUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem)
            : base(ppVxScanForm)
        {
            mpMenuItem = ppMenuItem;
        }

        public override void SetState()
        {
            bool lState = true;

            // The facets, wireframe and facets-and-wireframe items each compare mPrimitiveType
            // with a different member. For any one value at most one of the three is checked, and
            // none is checked for a value outside these three.
            if (GetVxScanViewer().mPrimitiveType == DrawFacetsBaseCommand.TriangleModelPrimitiveType.Facets)
            {
                if (mpMenuItem.Checked != lState)
                    mpMenuItem.Checked = true;
            }
            else
            {
                if (mpMenuItem.Checked)
                    mpMenuItem.Checked = false;
            }
        }
    }

    //***************************************************************************
    // Update class for wire frame from display facets

    class WireFrameMenuItemUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenuItem;

        public WireFrameMenuItemUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem)
            : base(ppVxScanForm)
        {
            mpMenuItem = ppMenuItem;
        }

        public override void SetState()
        {
            bool lState = true;

            // Checked only for the Wireframe primitive. A change of mPrimitiveType moves the check
            // mark between the three sibling items on the next refresh.
            if (GetVxScanViewer().mPrimitiveType == DrawFacetsBaseCommand.TriangleModelPrimitiveType.Wireframe)
            {
                if (mpMenuItem.Checked != lState)
                    mpMenuItem.Checked = true;
            }
            else
            {
                if (mpMenuItem.Checked)
                    mpMenuItem.Checked = false;
            }
        }
    }

    //***************************************************************************
    // Update class for facets and wire frame

    class FacetsAndWireFrameMenuItemUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenuItem;

        public FacetsAndWireFrameMenuItemUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem)
            : base(ppVxScanForm)
        {
            mpMenuItem = ppMenuItem;
        }

        public override void SetState()
        {
            bool lState = true;

            // Checked only for the combined FacetsAndWireFrame primitive.
            if (GetVxScanViewer().mPrimitiveType == DrawFacetsBaseCommand.TriangleModelPrimitiveType.FacetsAndWireFrame)
            {
                if (mpMenuItem.Checked != lState)
                    mpMenuItem.Checked = true;
            }
            else
            {
                if (mpMenuItem.Checked)
                    mpMenuItem.Checked = false;
            }
        }
    }

    //***************************************************************************
    // Update class for facets as menu sub-items: facets, wire frame and both

    class DisplayFacetsAsMenuItemUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenuItem;

        public DisplayFacetsAsMenuItemUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem)
            : base(ppVxScanForm)
        {
            // Registers the three primitive-type items as children, each bound to its viewer
            // field, so their checks refresh along with this parent.
            mpMenuItem = ppMenuItem;

            AddChild(new FacetsMenuItemUpdate         (ppVxScanForm, GetVxScanViewer().mpFacetsToolStripMenuItem));
            AddChild(new WireFrameMenuItemUpdate      (ppVxScanForm, GetVxScanViewer().mpWireFrameToolStripMenuItem));
            AddChild(new FacetsAndWireFrameMenuItemUpdate(ppVxScanForm, GetVxScanViewer().mpFacetsWireFrameToolStripMenuItem));
        }

        /// <summary>
        /// The submenu is greyed out while the GUI state is Running and enabled in every other
        /// state.
        /// </summary>
        public override void SetEnabled()
        {
            int lState;
            if (GetGuiState() == ConfigurationGuiForm.GuiState.Running)
                lState = 0;
            else
                lState = 1;

            bool lLocalState = (lState != 0);

            if (mpMenuItem.Enabled != lLocalState)
                mpMenuItem.Enabled = lLocalState;
        }

        public override void SetAvailable()
        {
            // && binds tighter than ?:, so Project counts only when the GUI is not Running. The
            // seven types added after it count in any state. For example, Project while Running
            // hides the item, while Facets while Running shows it but greyed out by SetEnabled.
            bool lState = GetDisplayType() == DisplayType.Project && GetGuiState() != ConfigurationGuiForm.GuiState.Running ? true : false;

            lState = lState || GetDisplayType() == DisplayType.Facets;
            lState = lState || GetDisplayType() == DisplayType.Boundary;
            lState = lState || GetDisplayType() == DisplayType.Surface;
            lState = lState || GetDisplayType() == DisplayType.Texture;
            lState = lState || GetDisplayType() == DisplayType.Entities;
            lState = lState || GetDisplayType() == DisplayType.RecycleBin;
            lState = lState || GetDisplayType() == DisplayType.DeletedFacets;

            if (mpMenuItem.Available != lState)
                mpMenuItem.Available = lState;
        }
    }

    //***************************************************************************
    // Update class for smooth shading from shading

    class SmoothShadingMenuItemUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenuItem;

        public SmoothShadingMenuItemUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem)
            : base(ppVxScanForm)
        {
            mpMenuItem = ppMenuItem;
        }

        public override void SetState()
        {
            // The check copies the viewer's mSmoothShading flag directly.
            bool lState = GetVxScanViewer().mSmoothShading;

            if (mpMenuItem.Checked != lState)
                mpMenuItem.Checked = lState;
        }
    }

    //***************************************************************************
    // Update class for flat shading from shading

    class FlatShadingMenuItemUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenuItem;

        public FlatShadingMenuItemUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem)
            : base(ppVxScanForm)
        {
            mpMenuItem = ppMenuItem;
        }

        public override void SetState()
        {
            // This is the inverse of the smooth-shading item's state. Because both read the same
            // bool, exactly one of the two shading items is checked after both have refreshed.
            bool lState = GetVxScanViewer().mSmoothShading ? false : true;

            if (mpMenuItem.Checked != lState)
                mpMenuItem.Checked = lState;
        }
    }

    //***************************************************************************
    // Update class for smooth shadin and flat shading

    class ShadingMenuItemUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenuItem;

        public ShadingMenuItemUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem)
            : base(ppVxScanForm)
        {
            mpMenuItem = ppMenuItem;

            // Registers the smooth and flat shading items as children so the shading submenu's
            // radio-style pair refreshes with it.
            AddChild(new SmoothShadingMenuItemUpdate(ppVxScanForm, GetVxScanViewer().mpSmoothShadingToolStripMenuItem));
            AddChild(new FlatShadingMenuItemUpdate(ppVxScanForm, GetVxScanViewer().mpFlatShadingToolStripMenuItem));
        }

        public override void SetEnabled()
        {
            int lState;
            if (GetGuiState() == ConfigurationGuiForm.GuiState.Running)
                lState = 0;
            else
                lState = 1;

            bool lLocalState = (lState != 0);

            if (mpMenuItem.Enabled != lLocalState)
                mpMenuItem.Enabled = lLocalState;
        }

        public override void SetAvailable()
        {
            // Same rule as the display-facets submenu: Project is allowed only when the GUI is not
            // Running, and the other seven types are allowed in any state.
            bool lState = (GetDisplayType() == DisplayType.Project) && (GetGuiState() != ConfigurationGuiForm.GuiState.Running) ? true : false;

            lState = lState || GetDisplayType() == DisplayType.Facets;
            lState = lState || GetDisplayType() == DisplayType.Boundary;
            lState = lState || GetDisplayType() == DisplayType.Surface;
            lState = lState || GetDisplayType() == DisplayType.Texture;
            lState = lState || GetDisplayType() == DisplayType.Entities;
            lState = lState || GetDisplayType() == DisplayType.RecycleBin;
            lState = lState || GetDisplayType() == DisplayType.DeletedFacets;

            if (mpMenuItem.Available != lState)
                mpMenuItem.Available = lState;
        }
    }

    //***************************************************************************
    // QuickRenderingMenuItem

    class QuickRenderingMenuItemUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenuItem;

        public QuickRenderingMenuItemUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem)
            : base(ppVxScanForm)
        {
            mpMenuItem = ppMenuItem;
        }

        public override void SetState()
        {
            // Unlike most items here, the check comes from the 3D control's QuickRenderingEnable
            // property rather than from a viewer field.
            bool lState = GetViewer3dControl().QuickRenderingEnable;

            if (mpMenuItem.Checked != lState)
                mpMenuItem.Checked = lState;
        }

        public override void SetEnabled()
        {
            int lState;
            if (GetGuiState() == ConfigurationGuiForm.GuiState.Running)
                lState = 0;
            else
                lState = 1;

            bool lLocalState = (lState != 0);

            if (mpMenuItem.Enabled != lLocalState)
                mpMenuItem.Enabled = lLocalState;
        }

        public override void SetAvailable()
        {
            // Beyond the shading list, this adds the Points display type, so quick rendering is
            // offered for point displays where the shading submenu is hidden.
            bool lState = (GetDisplayType() == DisplayType.Project) && (GetGuiState() != ConfigurationGuiForm.GuiState.Running) ? true : false;

            lState = lState || GetDisplayType() == DisplayType.Points;
            lState = lState || GetDisplayType() == DisplayType.Surface;
            lState = lState || GetDisplayType() == DisplayType.Facets;
            lState = lState || GetDisplayType() == DisplayType.Boundary;
            lState = lState || GetDisplayType() == DisplayType.Texture;
            lState = lState || GetDisplayType() == DisplayType.Entities;
            lState = lState || GetDisplayType() == DisplayType.RecycleBin;
            lState = lState || GetDisplayType() == DisplayType.DeletedFacets;

            if (mpMenuItem.Available != lState)
                mpMenuItem.Available = lState;
        }
    }

    //***************************************************************************
    // Update class for separator 2

    class ToolStripSeparator2Update : ControlUpdateBase
    {
        ToolStripSeparator mpMenuItem;

        /// <summary>
        /// The separator before the move and selection tools.
        /// </summary>
        public ToolStripSeparator2Update(VxScanForm ppVxScanForm, ToolStripSeparator ppMenuItem)
            : base(ppVxScanForm)
        {
            mpMenuItem = ppMenuItem;
            // Like the first separator, this one starts hidden and enabled, and it shows only once
            // a tool item is found available.
            mpMenuItem.Enabled = true;
            mpMenuItem.Available = false;
        }

        public override void SetAvailable()
        {
            // Eleven tool items are ORed: three for features, four for surface and four for
            // facets. The separator shows if any one of them is available, using their Available
            // values at call time.
            bool lState = GetVxScanViewer().mpFeaturesMoveObjectToolStripMenuItem.Available;
            lState = GetVxScanViewer().mpFeaturesRectangleSelectionToolStripMenuItem.Available || lState;
            lState = GetVxScanViewer().mpFeaturesFreeFormSelectionToolStripMenuItem.Available || lState;

            lState = GetVxScanViewer().mpSurfaceMoveObjectToolStripMenuItem.Available || lState;
            lState = GetVxScanViewer().mpSurfaceRectangleSelectionToolStripMenuItem.Available || lState;
            lState = GetVxScanViewer().mpSurfaceFreeFormSelectionToolStripMenuItem.Available || lState;
            lState = GetVxScanViewer().mpSurfaceBrushSelectionToolStripMenuItem.Available || lState;

            lState = GetVxScanViewer().mpFacetsMoveObjectToolStripMenuItem.Available || lState;
            lState = GetVxScanViewer().mpFacetsRectangleSelectionToolStripMenuItem.Available || lState;
            lState = GetVxScanViewer().mpFacetsFreeFormSelectionToolStripMenuItem.Available || lState;
            lState = GetVxScanViewer().mpFacetsBrushSelectionToolStripMenuItem.Available || lState;

            if (mpMenuItem.Available != lState)
                mpMenuItem.Available = lState;
        }
    }

    //***************************************************************************
    // Update class for features move object

    class FeaturesMoveObjectMenuItemUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenuItem;

        public FeaturesMoveObjectMenuItemUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem)
            : base(ppVxScanForm)
        {
            mpMenuItem = ppMenuItem;
            // The constructor loads the icon once by its string-table key through the image
            // manager. The surface move item uses the same key.
            mpMenuItem.Image = Utilities.GetBitmapFromStringTable("mpMoveObject16", GetImageManager());
        }

        public override void SetState()
        {
            // Checked only when features move-object mode is on and the item is itself available,
            // so a hidden item is never left checked. The item's own Available is whatever the
            // latest SetAvailable call set.
            bool lState = IsFeaturesMoveObjectModeEnabled();
            lState = mpMenuItem.Available && lState;

            if (mpMenuItem.Checked != lState)
                mpMenuItem.Checked = lState;
        }

        public override void SetEnabled()
        {
            int lState;
            if (GetGuiState() == ConfigurationGuiForm.GuiState.Running)
                lState = 0;
            else
                lState = 1;

            bool lLocalState = (lState != 0);

            if (mpMenuItem.Enabled != lLocalState)
                mpMenuItem.Enabled = lLocalState;
        }

        public override void SetAvailable()
        {
            // Four independent conditions are ORed: Features display, rigid-body creation started,
            // Feature display, or optical probing mode. For example, a Points display during
            // optical probing still shows the item.
            bool lState = GetDisplayType() == DisplayType.Features;

            // Each new test is the left operand of ||, so the tracker manager and probing mode are
            // queried on every call even after an earlier test is true.
            lState = GetTrackerManagerGui().IsRigidBodyCreationStarted() || lState;
            lState = GetDisplayType() == DisplayType.Feature || lState;
            lState = mpVxScanForm.GetTrackerManagerGui().GetProbingMode() == ProbingMode.OpticalProbing || lState;

            if (mpMenuItem.Available != lState)
                mpMenuItem.Available = lState;
        }
    }

    //***************************************************************************
    // Update class for features rectangle selection

    class FeaturesRectangleSelectionMenuItemUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenuItem;

        public FeaturesRectangleSelectionMenuItemUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem)
            : base(ppVxScanForm)
        {
            mpMenuItem = ppMenuItem;
            mpMenuItem.Image = Utilities.GetBitmapFromStringTable("mpRectangleSelection16", GetImageManager());
        }

        public override void SetState()
        {
            // Checked only when the features selection mode is Rectangle, the item is available
            // and move-object mode is off. Move mode wins: with Rectangle selected and move mode
            // on, the move item is checked and this one is clear.
            bool lState = GetFeaturesSelectionMode() == SelectionMode.Rectangle ? true : false;
            lState = mpMenuItem.Available && lState;
            lState = lState && !IsFeaturesMoveObjectModeEnabled();

            if (mpMenuItem.Checked != lState)
                mpMenuItem.Checked = lState;
        }

        public override void SetEnabled()
        {
            int lState;
            if (GetGuiState() == ConfigurationGuiForm.GuiState.Running)
                lState = 0;
            else
                lState = 1;

            bool lLocalState = (lState != 0);

            if (mpMenuItem.Enabled != lLocalState)
                mpMenuItem.Enabled = lLocalState;
        }

        public override void SetAvailable()
        {
            // The availability rule is identical to the features move item's, so the features
            // move, rectangle and free-form items appear and disappear together.
            bool lState = GetDisplayType() == DisplayType.Features;

            lState = GetTrackerManagerGui().IsRigidBodyCreationStarted() || lState;
            lState = GetDisplayType() == DisplayType.Feature || lState;
            lState = mpVxScanForm.GetTrackerManagerGui().GetProbingMode() == ProbingMode.OpticalProbing || lState;

            if (mpMenuItem.Available != lState)
                mpMenuItem.Available = lState;
        }
    }

    //***************************************************************************
    // Update class for features free form selection

    class FeaturesFreeFormSelectionMenuItemUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenuItem;

        public FeaturesFreeFormSelectionMenuItemUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem)
            : base(ppVxScanForm)
        {
            mpMenuItem = ppMenuItem;
            mpMenuItem.Image = Utilities.GetBitmapFromStringTable("mpFreeFormSelection16", GetImageManager());
        }

        public override void SetState()
        {
            // Same rule as the rectangle item but for FreeForm. Since the selection mode holds one
            // value, at most one of the two selection items is checked, and neither is checked
            // while move mode is on.
            bool lState = GetFeaturesSelectionMode() == SelectionMode.FreeForm ? true : false;
            lState = mpMenuItem.Available && lState;
            lState = lState && !IsFeaturesMoveObjectModeEnabled();

            if (mpMenuItem.Checked != lState)
                mpMenuItem.Checked = lState;
        }

        public override void SetEnabled()
        {
            int lState;
            if (GetGuiState() == ConfigurationGuiForm.GuiState.Running)
                lState = 0;
            else
                lState = 1;

            bool lLocalState = (lState != 0);

            if (mpMenuItem.Enabled != lLocalState)
                mpMenuItem.Enabled = lLocalState;
        }

        public override void SetAvailable()
        {
            // Identical availability to its two features siblings: Features or Feature display,
            // rigid-body creation started, or optical probing.
            bool lState = GetDisplayType() == DisplayType.Features;

            lState = GetTrackerManagerGui().IsRigidBodyCreationStarted() || lState;
            lState = GetDisplayType() == DisplayType.Feature || lState;
            lState = mpVxScanForm.GetTrackerManagerGui().GetProbingMode() == ProbingMode.OpticalProbing || lState;

            if (mpMenuItem.Available != lState)
                mpMenuItem.Available = lState;
        }
    }

    //***************************************************************************
    // Update class for surface move object

    class SurfaceMoveObjectMenuItemUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenuItem;

        public SurfaceMoveObjectMenuItemUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem)
            : base(ppVxScanForm)
        {
            mpMenuItem = ppMenuItem;
            // Uses the same move-object icon key as the features move item, loaded once at
            // construction.
            mpMenuItem.Image = Utilities.GetBitmapFromStringTable("mpMoveObject16", GetImageManager());
        }

        public override void SetState()
        {
            // Checked only when surface move-object mode is on and the item is available. A hidden
            // surface item therefore never stays checked even if the mode flag remains set.
            bool lState = IsSurfaceMoveObjectModeEnabled();
            lState = mpMenuItem.Available && lState;

            if (mpMenuItem.Checked != lState)
                mpMenuItem.Checked = lState;
        }

        /// <summary>
        /// As with the other tools, the item is disabled only while the GUI state is Running.
        /// </summary>
        public override void SetEnabled()
        {
            int lState;
            if (GetGuiState() == ConfigurationGuiForm.GuiState.Running)
                lState = 0;
            else
                lState = 1;

            bool lLocalState = (lState != 0);

            if (mpMenuItem.Enabled != lLocalState)
                mpMenuItem.Enabled = lLocalState;
        }

        public override void SetAvailable()
        {
            // Both conditions must hold: the Entity display type and the surface fit volume mode
            // set to FitAllCurves. For example, Entity with any other fit mode hides the item, and
            // so does FitAllCurves under Entities.
            bool lState = GetDisplayType() == DisplayType.Entity;
            lState = lState && (GetSurfaceParameters().GetFitVolumeMode() == ConfigurationGui.UserParametersBase.FitVolumeMode.FitAllCurves);

            if (mpMenuItem.Available != lState)
                mpMenuItem.Available = lState;
        }
    }
}
