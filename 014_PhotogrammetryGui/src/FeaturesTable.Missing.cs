using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using UtilitiesGui;

namespace PhotogrammetryGui
{
	/// <summary>
	/// The members of the features table that the part calls and its files did not hold: the
	/// rows from the database, the virtual-mode cell handlers and the selection in both directions.
	/// </summary>
	public partial class FeaturesTable
	{
		/// <summary>
		/// Marks the entities that the pose sees; RowPostPaint flags their rows.
		/// </summary>
		public unsafe void SetSelectedPose(int pPoseId)
		{
			mpSelectedPoseEntityIdKey.Clear();
			if (mpPhotogrammetryManagerGui.IsSessionValid())
			{
				cpe.database* lpDatabase = mpPhotogrammetryManagerGui.GetDatabase();
				cpe.pose_t* lpPose = cpe.database_find_pose(lpDatabase, pPoseId);
				if (lpPose != null)
				{
					float lX, lY;
					int lCount = cpe.pose_get_observation_count(lpDatabase, lpPose);
					for (int i = 0; i < lCount; i++)
					{
						cpe.entity_t* lpEntity = cpe.pose_get_observation(lpDatabase, lpPose, i, &lX, &lY);
						if (lpEntity != null)
						{
							mpSelectedPoseEntityIdKey.Add(new ManagedEntity(lpEntity).Key);
						}
					}
				}
			}
			mpFeatureDataGridView.Invalidate();
		}

		private unsafe void PopulateFeatures(cpe.database* ppDatabase)
		{
			cpe.v* lpFeature;
			for (int i = 0; (lpFeature = cpe.database_get_model_feature(ppDatabase, i)) != null; i++)
			{
				AddEntity(&lpFeature->entity);
			}
		}

		private unsafe void PopulateFeatures2d(cpe.database* ppDatabase)
		{
			cpe.u* lpFeature;
			for (int i = 0; (lpFeature = cpe.database_get_feature2d(ppDatabase, i)) != null; i++)
			{
				AddEntity(&lpFeature->entity);
			}
		}

		private unsafe void PopulateFeatures3d(cpe.database* ppDatabase)
		{
			cpe.ab* lpFeature;
			for (int i = 0; (lpFeature = cpe.database_get_feature3d(ppDatabase, i)) != null; i++)
			{
				AddEntity(&lpFeature->entity);
			}
		}

		/// <summary>
		/// An entity already listed keeps its row; removed entities get none.
		/// </summary>
		private unsafe void AddEntity(cpe.entity_t* ppEntity)
		{
			if (ppEntity->status == cpe.status_t.Measure_Removed)
			{
				return;
			}
			ManagedEntity lpEntity = new ManagedEntity(ppEntity);
			if (!mpFeatureList.Contains(lpEntity))
			{
				mpFeatureList.Add(lpEntity);
				mpFeatureDataGridView.Rows.Add();
			}
		}

		/// <summary>
		/// Virtual mode: each cell is read from the entity at the row's index in mpFeatureList, and
		/// the row's Tag follows that entity for RowPostPaint.
		/// </summary>
		private unsafe void mpFeatureDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex >= mpFeatureList.Count)
			{
				return;
			}
			ManagedEntity lpManagedEntity = (ManagedEntity)mpFeatureList[e.RowIndex];
			mpFeatureDataGridView.Rows[e.RowIndex].Tag = lpManagedEntity;
			cpe.entity_t* lpEntity = lpManagedEntity.Entity;

			switch (((ColumnTag)mpFeatureDataGridView.Columns[e.ColumnIndex].Tag).Property)
			{
				case FeaturesTable.PropertyType.FeatureType:
					e.Value = UtilitiesGui.Utilities.GetBitmapFromStringTable(GetFeatureTypeImageName(lpEntity->type), mpPhotogrammetryManagerGui.GetImageManager());
					break;
				case FeaturesTable.PropertyType.Id:
					e.Value = lpEntity->id;
					break;
				case FeaturesTable.PropertyType.State:
					e.Value = mpPhotogrammetryManagerGui.GetStringManager().GetString(lpEntity->is_deactivated != 0 ? "FeaturesTableStateDeactivated" : "FeaturesTableState" + lpEntity->status.ToString().Replace("Measure_", ""));
					break;
				case FeaturesTable.PropertyType.PositionX:
					e.Value = lpEntity->position.x.ToString("0.000");
					break;
				case FeaturesTable.PropertyType.PositionY:
					e.Value = lpEntity->position.y.ToString("0.000");
					break;
				case FeaturesTable.PropertyType.PositionZ:
					e.Value = lpEntity->position.z.ToString("0.000");
					break;
				case FeaturesTable.PropertyType.DeviationX:
					e.Value = lpEntity->deviation.x.ToString("0.000");
					break;
				case FeaturesTable.PropertyType.DeviationY:
					e.Value = lpEntity->deviation.y.ToString("0.000");
					break;
				case FeaturesTable.PropertyType.DeviationZ:
					e.Value = lpEntity->deviation.z.ToString("0.000");
					break;
				case FeaturesTable.PropertyType.DeviationNorm:
					e.Value = ManagedEntityComparer.GetDeviationNorm(lpEntity).ToString("0.000");
					break;
				case FeaturesTable.PropertyType.ObservationCount:
					e.Value = lpEntity->observation_count;
					break;
			}
		}

		private static string GetFeatureTypeImageName(cpe.entity_type_t pType)
		{
			switch (pType)
			{
				case cpe.entity_type_t.Uncoded:
					return "mpFeatureUncoded";
				case cpe.entity_type_t.ScaleBar:
					return "mpFeatureScaleBar";
				default:
					return "mpFeatureCoded";
			}
		}

		/// <summary>
		/// Scale bars are the 3D features; every other entity is a model feature.
		/// </summary>
		private unsafe void mpFeatureDataGridView_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex >= mpFeatureList.Count)
			{
				return;
			}
			cpe.entity_t* lpEntity = ((ManagedEntity)mpFeatureList[e.RowIndex]).Entity;
			FeaturesTable.PropertyType lProperty = ((ColumnTag)mpFeatureDataGridView.Columns[e.ColumnIndex].Tag).Property;
			if (lpEntity->type == cpe.entity_type_t.ScaleBar)
			{
				PushFeatures3dValue(lProperty, (cpe.ab*)lpEntity, e.Value);
			}
			else
			{
				PushModelFeatureValue(lProperty, (cpe.v*)lpEntity, e.Value);
			}
		}

		/// <summary>
		/// Deactivated entities' rows get a gray background.
		/// </summary>
		private unsafe void mpFeatureDataGridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			if (e.RowIndex >= 0 && e.RowIndex < mpFeatureList.Count && !mpFeatureDataGridView.Rows[e.RowIndex].Selected)
			{
				if (((ManagedEntity)mpFeatureList[e.RowIndex]).Entity->is_deactivated != 0)
				{
					e.Graphics.FillRectangle(Brushes.LightGray, e.RowBounds);
					e.PaintParts &= ~DataGridViewPaintParts.Background;
				}
			}
		}

		/// <summary>
		/// The rows the user selects become the tool's selection; changes made by Populate or by
		/// SetSelectedEntity are not sent back.
		/// </summary>
		private unsafe void mpFeatureDataGridView_SelectionChanged(object sender, EventArgs e)
		{
			if (mInPopulate || mInChangingSelection || !mpPhotogrammetryManagerGui.IsSessionValid())
			{
				return;
			}
			List<IntPtr> lpEntities = new List<IntPtr>();
			foreach (DataGridViewRow lRow in mpFeatureDataGridView.SelectedRows)
			{
				if (lRow.Index < mpFeatureList.Count)
				{
					lpEntities.Add((IntPtr)((ManagedEntity)mpFeatureList[lRow.Index]).Entity);
				}
			}
			mInChangingSelection = true;
			NativeMethods.SelectEntities(NativeMethods.GetSelection(mpPhotogrammetryManagerGui.GetPhotogrammetryManager()), lpEntities);
			mInChangingSelection = false;
		}
	}


	partial class ManagedEntity
	{
		/// <summary>
		/// Type and id together, so a coded and an uncoded target with one id differ.
		/// </summary>
		public unsafe long Key
		{
			get
			{
				return ((long)mpEntity->type << 32) | (uint)mpEntity->id;
			}
		}

		public override unsafe int GetHashCode()
		{
			return ((IntPtr)mpEntity).GetHashCode();
		}
	}


	partial class ManagedEntityComparer
	{
		internal static unsafe double GetDeviationNorm(cpe.entity_t* ppEntity)
		{
			tvmet.f d = ppEntity->deviation;
			return Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		/// <summary>
		/// Compares the column's property in the chosen direction; equal values fall back to the id,
		/// then the type, in ascending order, so that the order is total.
		/// </summary>
		public unsafe int Compare(object x, object y)
		{
			cpe.entity_t* a = ((ManagedEntity)x).Entity;
			cpe.entity_t* b = ((ManagedEntity)y).Entity;
			int lResult;
			switch (mPropertyType)
			{
				case FeaturesTable.PropertyType.FeatureType:
					lResult = ((int)a->type).CompareTo((int)b->type);
					break;
				case FeaturesTable.PropertyType.State:
					lResult = ((int)a->status).CompareTo((int)b->status);
					break;
				case FeaturesTable.PropertyType.PositionX:
					lResult = a->position.x.CompareTo(b->position.x);
					break;
				case FeaturesTable.PropertyType.PositionY:
					lResult = a->position.y.CompareTo(b->position.y);
					break;
				case FeaturesTable.PropertyType.PositionZ:
					lResult = a->position.z.CompareTo(b->position.z);
					break;
				case FeaturesTable.PropertyType.DeviationX:
					lResult = a->deviation.x.CompareTo(b->deviation.x);
					break;
				case FeaturesTable.PropertyType.DeviationY:
					lResult = a->deviation.y.CompareTo(b->deviation.y);
					break;
				case FeaturesTable.PropertyType.DeviationZ:
					lResult = a->deviation.z.CompareTo(b->deviation.z);
					break;
				case FeaturesTable.PropertyType.DeviationNorm:
					lResult = GetDeviationNorm(a).CompareTo(GetDeviationNorm(b));
					break;
				case FeaturesTable.PropertyType.ObservationCount:
					lResult = a->observation_count.CompareTo(b->observation_count);
					break;
				default:
					lResult = 0;
					break;
			}
			if (lResult != 0)
			{
				return mAscending ? lResult : -lResult;
			}
			lResult = a->id.CompareTo(b->id);
			return (lResult != 0) ? lResult : ((int)a->type).CompareTo((int)b->type);
		}
	}
}
