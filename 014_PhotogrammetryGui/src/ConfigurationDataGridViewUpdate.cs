/*
 * Rebuilds a name/value grid listing the parameters' working configuration, one row per field,
 * grouped by label prefix. SetState clears the grid and re-adds every row through AddRow, so row
 * order follows the call order and the labels are display text only. The configuration comes from
 * the control's parameters object rather than from the session, and SetState does not check for a
 * valid session first. A pending edit flag makes exactly one SetState call return early, without
 * touching the grid.
 */
using System;
using System.Windows.Forms;

using UtilitiesGui;

namespace PhotogrammetryGui
{
	internal class ConfigurationDataGridViewUpdate : ConfigureSystemUpdateBase
	{
		private DataGridView mpDataGridView;

		public ConfigurationDataGridViewUpdate( ConfigureSystemControl ppControl, PhotogrammetryManagerGui ppPhotogrammetryGui, DataGridView ppDataGridView )
			: base( ppControl, ppPhotogrammetryGui )
		{
			mpDataGridView = ppDataGridView;
			mpDataGridView.Tag = this;
		}

		public override void SetState()
		{
			unsafe
			{
				// mCurrentlyEditing is a one-shot skip: when it is set through
				// SetCurrentlyEditing, the next SetState only clears the flag and returns, keeping
				// the cells the grid already holds, and the call after that rebuilds normally.
				if( mCurrentlyEditing )
				{
					mCurrentlyEditing = false;
					return;
				}
				// This is the parameters object's working copy, which ResetParameters reloads from
				// the project, not the session configuration that the other updaters read.
				cpe.configuration*	pConfiguration = mpControl.mpParameters.GetConfiguration();
				mpDataGridView.Rows.Clear();

				// Boolean fields print through ToString as "True" or "False".
				AddRow( "Diagnose", (pConfiguration->diagnostic).ToString() );
				AddRow( "TimedLog", (pConfiguration->lengthy_timing).ToString() );
				AddRow( "Threads", pConfiguration->num_threads.ToString() );

				AddRow( "ImageProcessing - gl_threshold", pConfiguration->thr_threshold.ToString() );
				AddRow( "ImageProcessing - area_min", pConfiguration->thr_amin.ToString() );
				AddRow( "ImageProcessing - area_max", pConfiguration->thr_amax.ToString() );
				AddRow( "ImageProcessing - aspect_ratio", pConfiguration->aspect_ratio.ToString() );
				AddRow( "ImageProcessing - area_ratio", pConfiguration->area_ratio.ToString() );
				AddRow( "ImageProcessing - spd_tgtsz_ul", pConfiguration->spd_tgtsz_ul.ToString() );
				AddRow( "ImageProcessing - spd_glrms_ul", pConfiguration->spd_glrms_ul.ToString() );

				AddRow( "ImageProcessing - ct_gb8", pConfiguration->gray_nonT.ToString() );
				AddRow( "ImageProcessing - t7 - area_threshold", pConfiguration->t7_const.area_threshold.ToString() );
				AddRow( "ImageProcessing - t7 - area_floor", pConfiguration->t7_const.area_floor.ToString() );
				AddRow( "ImageProcessing - t7 - radius2_mult", pConfiguration->t7_const.radius2_mult.ToString() );
				AddRow( "ImageProcessing - t7 - cross_ratio_error", (pConfiguration->t7_const.cross_ratio_error).ToString() );
				AddRow( "ImageProcessing - t7 - target_dist_error", pConfiguration->t7_const.target_dist_error.ToString() );

				AddRow( "ImageProcessing - gb8 - area_threshold", pConfiguration->gb8_const.area_threshold.ToString() );
				AddRow( "ImageProcessing - gb8 - area_floor", pConfiguration->gb8_const.area_floor.ToString() );
				AddRow( "ImageProcessing - gb8 - radius2_mult", pConfiguration->gb8_const.radius2_mult.ToString() );
				AddRow( "ImageProcessing - gb8 - cross_ratio_error", pConfiguration->gb8_const.cross_ratio_error.ToString() );
				AddRow( "ImageProcessing - gb8 - target_dist_error",  pConfiguration->gb8_const.target_dist_error.ToString() );

				// These two rows are placeholders with no configuration field behind them and
				// always show "-".
				AddRow( "Triangulation - outlier_threshold", "-" );
				AddRow( "Triangulatio - outlier_ratio", pConfiguration->max_outlier_ratio.ToString() );
				AddRow( "Triangulation - xyz_trace_threshold", "-" );

				AddRow( "Resection - image_residuals_threshold", pConfiguration->fit_max_correspondence_error.ToString());

				AddRow( "Association - intermediate_batch_assoc_size", pConfiguration->upper_bound_on_batch_matches.ToString() );
				AddRow( "Association - intermediate_batch_assoc_iter_max", pConfiguration->upper_bound_on_batch_iterative_constructions.ToString() );

				AddRow( "Pairing - epipolar_dist_thr", pConfiguration->epipolar_dist_thr.ToString() );
				AddRow( "Pairing - trifocal_dist_thr", pConfiguration->trifocal_dist_thr.ToString() );
				AddRow( "Pairing - trifocal_matchings_ratio_thr", pConfiguration->trifocal_matchings_ratio_thr.ToString() );
				AddRow( "Pairing - reproj_dist_thr", pConfiguration->reproj_dist_thr.ToString() );
				AddRow( "Pairing - usable_obs_count_upper_bound", pConfiguration->usable_obs_count_upper_bound.ToString() );
				AddRow( "Pairing - xyz_tolerance", pConfiguration->xyz_tolerance.ToString() );
				AddRow( "Pairing - detections_count_thr", pConfiguration->detections_count_thr.ToString() );

				// Cast to Int32 so the cell shows the numeric value of calib_request.
				AddRow( "Bundle - calib_request", ( (Int32)(pConfiguration->calib_request) ).ToString() );
				// Comparing with false yields a bool, so the cell reads "True" or "False".
				AddRow( "Bundle - usable_outliers", ( pConfiguration->usable_outliers != false ).ToString() );
				AddRow( "Bundle - iter_max", pConfiguration->iter_max.ToString() );
				AddRow( "Bundle - outlier_rejection_limit", pConfiguration->outlier_rejection_limit.ToString() );
				AddRow( "Bundle - cov_computation", ( pConfiguration->cov_computation != false ).ToString() );
				AddRow( "Bundle - tolerance", pConfiguration->bundle_tol.ToString() );
				AddRow( "Bundle - detections_count_thr", pConfiguration->bundle_detections_count_thr.ToString() );
				AddRow( "Bundle - image_rms_thr", pConfiguration->image_rms_thr.ToString() );
				AddRow( "Bundle - xyz_cov_trace_sqr_thr", pConfiguration->xyz_cov_trace_sqr_thr.ToString() );
				AddRow( "Bundle - length_max_deviation_thr", pConfiguration->length_max_deviation_thr.ToString() );

				AddRow( "BestFit - scaling", ( pConfiguration->bestfit_scaling != false ).ToString() );
				AddRow( "BestFit - robust_estm", ( pConfiguration->bestfit_robust_estm != false ).ToString() );

				// The first two rows come from init_status, and all the remaining Status rows come
				// from final_status.
				AddRow( "Status - initial_low_pose_cov", pConfiguration->init_status.low_pose_cov.ToString() );
				AddRow( "Status - initial_high_pose_cov", pConfiguration->init_status.high_pose_cov.ToString() );
				AddRow( "Status - final_low_pose_cov", pConfiguration->final_status.low_pose_cov.ToString() );
				AddRow( "Status - final_high_pose_cov", pConfiguration->final_status.high_pose_cov.ToString() );
				AddRow( "Status - low_angle", pConfiguration->final_status.low_angle.ToString() );
				AddRow( "Status - high_angle", pConfiguration->final_status.high_angle.ToString() );
				AddRow( "Status - img_error_max", pConfiguration->final_status.img_error_max.ToString() );
				AddRow( "Status - low_sxyz", pConfiguration->final_status.low_sxyz.ToString() );
				AddRow( "Status - high_sxyz", pConfiguration->final_status.high_sxyz.ToString() );

				AddRow( "Standoff - best_dist", pConfiguration->standoff_range.best_dist.ToString() );
				AddRow( "Standoff - half_range", pConfiguration->standoff_range.half_range.ToString() );
			}
		}

		/// <summary>
		/// Appends one row, using the row count read before Add as the index of the new row: with 3
		/// rows already present, the name and value are written at index 3.
		/// </summary>
		public void AddRow( String ppName, string ppValue )
		{
			UInt32 RowIndex = (UInt32)mpDataGridView.RowCount;
			mpDataGridView.Rows.Add();
			mpDataGridView.Rows[ (int)RowIndex ].Cells[0].Value = ppName;
			mpDataGridView.Rows[ (int)RowIndex ].Cells[1].Value = ppValue;
		}
	}
}
