/*
 * Shows the features of a native photogrammetry database in a virtual-mode grid and keeps it in
 * step with the native selection. Populate and Clear may be called from any thread; off the UI
 * thread each re-posts itself once through BeginInvoke, guarded by its own request flag. Populate
 * prunes highlighted entries, hands the database to three fill steps and sorts the entity list
 * with the current comparer. The list order is also the grid's row order. Header clicks install a
 * new comparer, while double-click and the context menu act on the native selection rather than on
 * grid rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Viewer3d;
using UtilitiesGui;
using ProcessGui;

namespace PhotogrammetryGui
{
	public partial class FeaturesTable : UserControl
	{
		/// <summary>
		/// Column identifiers, stored in each column's ColumnTag so a header click knows which
		/// property to sort by; InitializeColumns adds columns in this order for values 0 to 10
		/// only.
		/// </summary>
		public enum PropertyType
		{
			FeatureType      =  0,
			Id               =  1,
			State            =  2,
			PositionX        =  3,
			PositionY        =  4,
			PositionZ        =  5,
			DeviationX       =  6,
			DeviationY       =  7,
			DeviationZ       =  8,
			DeviationNorm    =  9,
			ObservationCount = 10,
			AngleX           = 11,
			AngleY           = 12,
		}

		internal DataGridView					mpFeatureDataGridView;
		internal ContextMenuStrip				mpTableContextMenuStrip;
		internal ToolStripMenuItem				mpDeleteFeatureToolStripMenuItem;
		internal ToolStripMenuItem				mpRestoreFeatureToolStripMenuItem;
		internal ToolStripMenuItem				mpDeletePermanetlyFeatureToolStripMenuItem;

		private PhotogrammetryManagerGui mpPhotogrammetryManagerGui;

		/// <summary>
		/// ManagedEntity wrappers; index i here is grid row i, which SetSelectedEntity and the
		/// double-click handler rely on.
		/// </summary>
		private ArrayList						mpFeatureList;
		/// <summary>
		/// Current sort order; null until the first Populate or header click, and reset to null by
		/// Clear.
		/// </summary>
		private IComparer						mpComparer;
		/// <summary>
		/// Keys of entities whose rows get a "-" mark in RowPostPaint.
		/// </summary>
		private ArrayList						mpSelectedPoseEntityIdKey;

		/// <summary>
		/// Set while a marshalled Populate is pending, so repeated off-thread calls queue only one
		/// BeginInvoke.
		/// </summary>
		private bool							mPopulateRequested;
		private bool							mClearRequested;
		private bool							mInPopulate;
		/// <summary>
		/// Reentrancy guard for SetSelectedEntity.
		/// </summary>
		private bool							mInChangingSelection;

		private System.ComponentModel.IContainer components;


		public FeaturesTable(PhotogrammetryManagerGui ppPhotogrammetryManagerGui)
		{
			mpPhotogrammetryManagerGui = ppPhotogrammetryManagerGui;

			mpFeatureList              = new ArrayList();
			mpComparer                 = null;
			mpSelectedPoseEntityIdKey  = new ArrayList();

			mPopulateRequested = false;
			mClearRequested    = false;
			mInPopulate        = false;
			mInChangingSelection = false;

			InitializeComponent();
			InitializeColumns();
		}


		public unsafe void Populate()
		{
			// Nothing happens while the control is hidden or detached;
			// FeaturesTable_VisibleChanged calls this again when it is shown.
			if (mpPhotogrammetryManagerGui.IsSessionValid() && Visible && Parent != null)
			{
				if (InvokeRequired == true)
				{
					if (mPopulateRequested == false)
					{
						mPopulateRequested = true;
						BeginInvoke(new MethodInvoker(Populate));
					}
				}
				else
				{
					mPopulateRequested = false;
					mInPopulate = true;

					cpe.database* lpDatabase;
					ArrayList     lpRemoveList;
					// Matches are collected first because removing from mpFeatureList inside its
					// own foreach would throw InvalidOperationException.
					lpRemoveList = new ArrayList();
					foreach (ManagedEntity lpEntity in mpFeatureList)
					{
						if (lpEntity.Entity->is_highlighted != 0)
						{
							lpRemoveList.Add(lpEntity);
						}
					}
					foreach (ManagedEntity lpEntity in lpRemoveList)
					{
						// One row is taken off the top of the grid for each removed list entry.
						mpFeatureDataGridView.Rows.RemoveAt(0);
						mpFeatureList.Remove(lpEntity);
					}

					lpDatabase = mpPhotogrammetryManagerGui.GetDatabase();

					PopulateFeatures(   lpDatabase);
					PopulateFeatures2d( lpDatabase);
					PopulateFeatures3d( lpDatabase);

					// Default order is deviation norm, descending (pAscending is false), until a
					// header click chooses another.
					if (mpComparer == null)
					{
						mpComparer = new ManagedEntityComparer(FeaturesTable.PropertyType.DeviationNorm, false, mpPhotogrammetryManagerGui);
					}
					mpFeatureList.Sort(mpComparer);

					// The grid is in virtual mode, so invalidating makes it ask for cell values
					// again in the new list order.
					mpFeatureDataGridView.Invalidate();
					mInPopulate = false;
				}
			}
		}


		public void Clear()
		{
			if (InvokeRequired == true)
			{
				if (mClearRequested == false)
				{
					mClearRequested = true;
					BeginInvoke(new MethodInvoker(Clear));
				}
			}
			else
			{
				// Cleared first so a later off-thread Clear can queue again.
				mClearRequested = false;
				mpFeatureDataGridView.Rows.Clear();
				mpFeatureList.Clear();
				if (mpComparer != null)
				{
					IDisposable disposable = mpComparer as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
					// A null comparer makes the next Populate fall back to the default
					// deviation-norm order.
					mpComparer = null;
				}
			}
		}


		public unsafe void SetSelectedEntity()
		{
			int           lRows;
			ManagedEntity lpEntity;

			// Holding mInChangingSelection for the whole walk makes a reentrant call return at
			// once.
			if (mpPhotogrammetryManagerGui.IsSessionValid() && mInChangingSelection == false)
			{
				mInChangingSelection = true;
				cpe.entity_t* lpEntities = null;
				mpFeatureDataGridView.ClearSelection();
				lpEntities = NativeMethods.GetFirstSelectedEntity(NativeMethods.GetSelection(mpPhotogrammetryManagerGui.GetPhotogrammetryManager()));
				if (lpEntities != null)
				{
					do
					{
						lpEntity = new ManagedEntity(lpEntities);
						// Contains and IndexOf match by native pointer through
						// ManagedEntity.Equals, so a fresh wrapper finds the stored one.
						if (mpFeatureList.Contains(lpEntity))
						{
							lRows = mpFeatureList.IndexOf(lpEntity);
							// Scrolls to each match in turn, so the last selected entity found
							// ends up at the top.
							mpFeatureDataGridView.FirstDisplayedScrollingRowIndex = lRows;
							mpFeatureDataGridView.Rows[lRows].Selected = true;
						}
						lpEntities = NativeMethods.GetNextSelectedEntity(NativeMethods.GetSelection(mpPhotogrammetryManagerGui.GetPhotogrammetryManager()));
					}
					while (lpEntities != null);
				}
				mInChangingSelection = false;
			}
		}


		private void InitializeColumns()
		{
			// Width 20 fixes the icon column; the text columns given 0 share the remaining width
			// through Fill.
			AddImageColumn("",                            FeaturesTable.PropertyType.FeatureType,      20);
			AddTextBoxColumn("FeaturesTableColumnId",     FeaturesTable.PropertyType.Id,               50);
			AddTextBoxColumn("FeaturesTableColumnState",  FeaturesTable.PropertyType.State,           100);
			AddTextBoxColumn("FeaturesTableColumnPositionX", FeaturesTable.PropertyType.PositionX,      0);
			AddTextBoxColumn("FeaturesTableColumnPositionY", FeaturesTable.PropertyType.PositionY,      0);
			AddTextBoxColumn("FeaturesTableColumnPositionZ", FeaturesTable.PropertyType.PositionZ,      0);
			AddTextBoxColumn("FeaturesTableColumnStdX",      FeaturesTable.PropertyType.DeviationX,     0);
			AddTextBoxColumn("FeaturesTableColumnStdY",      FeaturesTable.PropertyType.DeviationY,     0);
			AddTextBoxColumn("FeaturesTableColumnStdZ",      FeaturesTable.PropertyType.DeviationZ,     0);
			AddTextBoxColumn("FeaturesTableColumnStd",       FeaturesTable.PropertyType.DeviationNorm,  0);
			AddTextBoxColumn("FeaturesTableColumnObservations", FeaturesTable.PropertyType.ObservationCount, 0);
		}


		private void AddTextBoxColumn(string ppName, FeaturesTable.PropertyType pType, int pWidth)
		{
			DataGridViewTextBoxColumn lpColumn = new DataGridViewTextBoxColumn();
			lpColumn.ReadOnly = true;
			// Programmatic mode keeps the grid from sorting itself; the header-click handler sorts
			// mpFeatureList instead.
			lpColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
			// An empty or null key leaves the header blank instead of looking it up.
			if ((ppName != null) && (ppName.Length > 0))
			{
				lpColumn.HeaderText = mpPhotogrammetryManagerGui.GetStringManager().GetString(ppName);
			}
			if (pWidth > 0)
			{
				lpColumn.Width = pWidth;
			}
			else
			{
				lpColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			}
			// The tag carries the property the header-click handler builds its comparer from.
			lpColumn.Tag = new ColumnTag(pType);

			mpFeatureDataGridView.Columns.Add(lpColumn);
		}


		private void AddCheckBoxColumn(string ppName, FeaturesTable.PropertyType pType, int pWidth)
		{
			DataGridViewCheckBoxColumn lpColumn = new DataGridViewCheckBoxColumn();
			// Unlike the text and image columns, this one is editable; width 0 here keeps the
			// grid's default width rather than Fill.
			lpColumn.ReadOnly = false;
			lpColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
			if ((ppName != null) && (ppName.Length > 0))
			{
				lpColumn.HeaderText = mpPhotogrammetryManagerGui.GetStringManager().GetString(ppName);
			}
			if (pWidth > 0)
			{
				lpColumn.Width = pWidth;
			}
			lpColumn.Tag = new ColumnTag(pType);

			mpFeatureDataGridView.Columns.Add(lpColumn);
		}


		private void AddImageColumn(string ppName, FeaturesTable.PropertyType pType, int pWidth)
		{
			DataGridViewImageColumn lpColumn = new DataGridViewImageColumn();
			lpColumn.ReadOnly = true;
			lpColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
			if ((ppName != null) && (ppName.Length > 0))
			{
				lpColumn.HeaderText = mpPhotogrammetryManagerGui.GetStringManager().GetString(ppName);
			}
			if (pWidth > 0)
			{
				lpColumn.Width = pWidth;
			}
			lpColumn.Tag = new ColumnTag(pType);

			mpFeatureDataGridView.Columns.Add(lpColumn);
		}


		private unsafe void PushModelFeatureValue(FeaturesTable.PropertyType pPropertyType, cpe.v* ppFeature, object ppValue)
		{
			System.Console.WriteLine("FeaturesTable::CellValuePushed for unimplemented type (or read-only)");
		}


		private unsafe void PushFeatures2dValue(FeaturesTable.PropertyType pPropertyType, cpe.u* ppFeature, object ppValue)
		{
			System.Console.WriteLine("FeaturesTable::CellValuePushed for unimplemented type (or read-only)");
		}


		private unsafe void PushFeatures3dValue(FeaturesTable.PropertyType pPropertyType, cpe.ab* ppFeature, object ppValue)
		{
			System.Console.WriteLine("FeaturesTable::CellValuePushed for unimplemented type (or read-only)");
		}

		private unsafe void mpFeatureDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (mpPhotogrammetryManagerGui.IsSessionValid())
			{
				// RowIndex is -1 for a header double-click; the entity comes from the first
				// selected cell's row, not from e.RowIndex.
				if (mpFeatureDataGridView.SelectedCells.Count > 0 && mpFeatureDataGridView.SelectedCells[0].RowIndex >= 0 && e.RowIndex >= 0)
				{
					ManagedEntity lpEntity = (ManagedEntity) mpFeatureList[mpFeatureDataGridView.SelectedCells[0].RowIndex];
					if (lpEntity != null)
					{
						// Adds the entity to the native selection; the grid itself is not changed
						// here.
						NativeMethods.SelectEntity(NativeMethods.GetSelection(mpPhotogrammetryManagerGui.GetPhotogrammetryManager()), lpEntity.Entity, true);
					}
				}
			}
		}


		private void mpFeatureDataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			Rectangle rowBounds;
			// Rows with no ManagedEntity in Tag are left unmarked.
			ManagedEntity lpEntity = (ManagedEntity) (mpFeatureDataGridView.Rows[e.RowIndex].Tag);

			if (lpEntity != null)
			{
				if (mpSelectedPoseEntityIdKey.Contains(lpEntity.Key) == true)
				{
					rowBounds = e.RowBounds;
					// Draws the mark just inside the row's top-left corner, offset 2 px right and
					// 4 px down.
					e.Graphics.DrawString("-", mpFeatureDataGridView.Font, Brushes.Black, rowBounds.Left + 2, rowBounds.Top + 4);
				}
			}
		}


		private void mpFeatureDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			DataGridViewColumn lpColumn = mpFeatureDataGridView.Columns[e.ColumnIndex];
			FeaturesTable.PropertyType lProperty = ((ColumnTag) (lpColumn.Tag)).Property;

			bool lAscending = true;

			// Only a column already sorted ascending flips to descending; None or Descending
			// becomes ascending. Example: clicks on one column go ascending, descending,
			// ascending.
			if (lpColumn.HeaderCell.SortGlyphDirection == SortOrder.Ascending)
			{
				lAscending = false;
			}

			// Other columns lose their glyph so only the sorted column shows one.
			foreach (DataGridViewColumn c in mpFeatureDataGridView.Columns)
			{
				c.HeaderCell.SortGlyphDirection = SortOrder.None;
			}

			if (lAscending)
			{
				lpColumn.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
			}
			else
			{
				lpColumn.HeaderCell.SortGlyphDirection = SortOrder.Descending;
			}

			// Replaces the previous comparer, which keeps applying on later Populate calls.
			mpComparer = new ManagedEntityComparer(lProperty, lAscending, mpPhotogrammetryManagerGui);
			mpFeatureList.Sort(mpComparer);

			mpFeatureDataGridView.Invalidate();
		}


		/// <summary>
		/// Runs before the context menu opens: deactivate is enabled when the tool's selection
		/// holds an active entity and restore when it holds a deactivated one.
		/// The loop stops once both kinds are found.
		/// </summary>
		private unsafe void mpFeatureDataGridView_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				cpe.entity_t* lpEntities = null;
				bool lDeactivatedEntity = false;
				bool lActivatedEntity = false;

				lpEntities = NativeMethods.GetFirstSelectedEntity(NativeMethods.GetSelection(mpPhotogrammetryManagerGui.GetPhotogrammetryManager()));
				if (lpEntities != null)
				{
					do
					{
						if (lpEntities->is_deactivated != 0)
						{
							lDeactivatedEntity = true;
							if (lActivatedEntity == true)
							{
								break;
							}
						}
						else
						{
							lActivatedEntity = true;
							if (lDeactivatedEntity == true)
							{
								break;
							}
						}
						lpEntities = NativeMethods.GetNextSelectedEntity(NativeMethods.GetSelection(mpPhotogrammetryManagerGui.GetPhotogrammetryManager()));
					}
					while (lpEntities != null);
				}
				// With an empty native selection both items end up disabled.
				mpDeleteFeatureToolStripMenuItem.Enabled = lActivatedEntity;
				mpRestoreFeatureToolStripMenuItem.Enabled = lDeactivatedEntity;
			}
		}


		private unsafe void mpDeleteFeatureToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (mpPhotogrammetryManagerGui.IsSessionValid())
			{
				// Acts on the whole native selection, not just the row under the cursor; the grid
				// is not refreshed here.
				NativeMethods.DeactivateSelectedEntities(NativeMethods.GetSelection(mpPhotogrammetryManagerGui.GetPhotogrammetryManager()));
			}
		}


		private unsafe void mpRestoreFeatureToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (mpPhotogrammetryManagerGui.IsSessionValid())
			{
				NativeMethods.ActivateSelectedEntities(NativeMethods.GetSelection(mpPhotogrammetryManagerGui.GetPhotogrammetryManager()));
			}
		}


		private unsafe void mpDeletePermanetlyFeatureToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (mpPhotogrammetryManagerGui.IsSessionValid())
			{
				// Like deactivate and restore, this works on the entire native selection.
				NativeMethods.DeleteSelectedEntities(NativeMethods.GetSelection(mpPhotogrammetryManagerGui.GetPhotogrammetryManager()));
			}
		}


		private void FeaturesTable_VisibleChanged(object sender, EventArgs e)
		{
			// Populate refuses while hidden, so this call fills the table when it becomes visible.
			Populate();
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Builds the grid and the context menu and wires their events. VirtualMode means rows hold
		/// no data and cells are supplied through CellValueNeeded; user row adding and deleting are
		/// switched off.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeaturesTable));
			mpFeatureDataGridView = new DataGridView();
			mpTableContextMenuStrip = new ContextMenuStrip(components);
			mpDeleteFeatureToolStripMenuItem = new ToolStripMenuItem();
			mpRestoreFeatureToolStripMenuItem = new ToolStripMenuItem();
			mpDeletePermanetlyFeatureToolStripMenuItem = new ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(mpFeatureDataGridView)).BeginInit();
			mpTableContextMenuStrip.SuspendLayout();
			SuspendLayout();
			// 
			// mpFeatureDataGridView
			// 
			mpFeatureDataGridView.AllowUserToAddRows = false;
			mpFeatureDataGridView.AllowUserToDeleteRows = false;
			mpFeatureDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			mpFeatureDataGridView.ContextMenuStrip = mpTableContextMenuStrip;
			resources.ApplyResources(mpFeatureDataGridView, "mpFeatureDataGridView");
			mpFeatureDataGridView.Name = "mpFeatureDataGridView";
			mpFeatureDataGridView.VirtualMode = true;
			mpFeatureDataGridView.MouseDown += new MouseEventHandler(mpFeatureDataGridView_MouseDown);
			mpFeatureDataGridView.CellDoubleClick += new DataGridViewCellEventHandler(mpFeatureDataGridView_CellDoubleClick);
			mpFeatureDataGridView.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(mpFeatureDataGridView_ColumnHeaderMouseClick);
			mpFeatureDataGridView.RowPrePaint += new DataGridViewRowPrePaintEventHandler(mpFeatureDataGridView_RowPrePaint);
			mpFeatureDataGridView.RowPostPaint += new DataGridViewRowPostPaintEventHandler(mpFeatureDataGridView_RowPostPaint);
			mpFeatureDataGridView.CellValueNeeded += new DataGridViewCellValueEventHandler(mpFeatureDataGridView_CellValueNeeded);
			mpFeatureDataGridView.CellValuePushed += new DataGridViewCellValueEventHandler(mpFeatureDataGridView_CellValuePushed);
			mpFeatureDataGridView.SelectionChanged += new EventHandler(mpFeatureDataGridView_SelectionChanged);
			// 
			// mpTableContextMenuStrip
			// 
			mpTableContextMenuStrip.Items.AddRange(new ToolStripItem[] {
				mpDeleteFeatureToolStripMenuItem,
				mpRestoreFeatureToolStripMenuItem,
				mpDeletePermanetlyFeatureToolStripMenuItem});
			mpTableContextMenuStrip.Name = "mpTableContextMenuStrip";
			resources.ApplyResources(mpTableContextMenuStrip, "mpTableContextMenuStrip");
			// 
			// mpDeleteFeatureToolStripMenuItem
			// 
			mpDeleteFeatureToolStripMenuItem.Name = "mpDeleteFeatureToolStripMenuItem";
			resources.ApplyResources(mpDeleteFeatureToolStripMenuItem, "mpDeleteFeatureToolStripMenuItem");
			mpDeleteFeatureToolStripMenuItem.Click += new EventHandler(mpDeleteFeatureToolStripMenuItem_Click);
			// 
			// mpRestoreFeatureToolStripMenuItem
			// 
			mpRestoreFeatureToolStripMenuItem.Name = "mpRestoreFeatureToolStripMenuItem";
			resources.ApplyResources(mpRestoreFeatureToolStripMenuItem, "mpRestoreFeatureToolStripMenuItem");
			mpRestoreFeatureToolStripMenuItem.Click += new EventHandler(mpRestoreFeatureToolStripMenuItem_Click);
			// 
			// mpDeletePermanetlyFeatureToolStripMenuItem
			// 
			mpDeletePermanetlyFeatureToolStripMenuItem.Name = "mpDeletePermanetlyFeatureToolStripMenuItem";
			resources.ApplyResources(mpDeletePermanetlyFeatureToolStripMenuItem, "mpDeletePermanetlyFeatureToolStripMenuItem");
			mpDeletePermanetlyFeatureToolStripMenuItem.Click += new EventHandler(mpDeletePermanetlyFeatureToolStripMenuItem_Click);
			// 
			// FeaturesTable
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(mpFeatureDataGridView);
			Name = "FeaturesTable";
			VisibleChanged += new EventHandler(FeaturesTable_VisibleChanged);
			((System.ComponentModel.ISupportInitialize)(mpFeatureDataGridView)).EndInit();
			mpTableContextMenuStrip.ResumeLayout(false);
			ResumeLayout(false);
		}


	}


	/// <summary>
	/// Holds the PropertyType that a grid column shows, attached through the column's Tag.
	/// </summary>
	class ColumnTag
	{
		private FeaturesTable.PropertyType mPropertyType;

		public ColumnTag(FeaturesTable.PropertyType pPropertyType)
		{
			mPropertyType      = pPropertyType;
		}

		public FeaturesTable.PropertyType Property
		{
			get
			{
				return mPropertyType;
			}
		}
	}


	partial class ManagedEntity
	{
		/// <summary>
		/// Native entity pointer; the wrapper doesn't own it.
		/// </summary>
		private unsafe cpe.entity_t* mpEntity;

		public unsafe ManagedEntity(cpe.entity_t* ppEntity)
		{
			mpEntity                     = ppEntity;
		}

		public unsafe cpe.entity_t* Entity
		{
			get
			{
				return mpEntity;
			}
		}

		/// <summary>
		/// Two wrappers are equal only when they are the same type and hold the same native
		/// pointer, whatever the entity's contents.
		/// </summary>
		public override unsafe bool Equals(object obj)
		{
			if (obj != null)
			{
				if (GetType() == obj.GetType())
				{
					ManagedEntity lIEntity = (ManagedEntity) obj;
					return (mpEntity == lIEntity.mpEntity);
				}
			}
			return false;
		}

	}


	partial class ManagedEntityComparer : IComparer
	{
		private FeaturesTable.PropertyType mPropertyType;
		private bool                       mAscending;
		/// <summary>
		/// Database captured when the comparer is built, not looked up again during sorting.
		/// </summary>
		private unsafe cpe.database* mpDatabase;

		enum FeatureType
		{
			Uncoded  = 0,
			T7       = 1,
			GB8      = 2
		}

		public unsafe ManagedEntityComparer(FeaturesTable.PropertyType pPropertyType, bool pAscending, PhotogrammetryManagerGui ppManagerGui)
		{
			mPropertyType = pPropertyType;
			mAscending    = pAscending;
			mpDatabase    = ppManagerGui.GetDatabase();
		}
	}
}
