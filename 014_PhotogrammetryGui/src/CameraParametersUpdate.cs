/*
 * Fills a two-column grid with one camera's parameters: column 0 holds fixed row names written
 * once at construction, and column 1 holds values rewritten on each SetState. The camera is read
 * through an unsafe pointer, either from the session database or from the current project, as
 * chosen by the constructor flag. SetState writes by row index, so its row order must match the
 * name array in the constructor. When there is no valid session, no project (project mode) or no
 * camera, the grid is left showing its previous values.
 */
using System;
using System.Windows.Forms;

using UtilitiesGui;

namespace PhotogrammetryGui
{
	internal class CameraParametersUpdate : ConfigureSystemUpdateBase
	{
		private DataGridView mpDataGridView;
		private bool mCameraDataFromDatabase;

		/// <summary>
		/// Makes the 21 rows SetState fills, named in its order; pCameraDataFromDatabase picks the
		/// database camera rather than the project's.
		/// </summary>
		public CameraParametersUpdate( ConfigureSystemControl ppControl, PhotogrammetryManagerGui ppPhotogrammetryGui, DataGridView ppDataGridView, bool pCameraDataFromDatabase )
			: base( ppControl, ppPhotogrammetryGui )
		{
			mpDataGridView = ppDataGridView;
			mCameraDataFromDatabase = pCameraDataFromDatabase;
			mpDataGridView.Tag = this;

			string[] lNames = { "focal_length", "resolution_x", "resolution_y", "film_x", "film_y",
				"distortion_0", "distortion_1", "distortion_2", "distortion_3", "distortion_4",
				"distortion_5", "distortion_6", "distortion_7", "distortion_8", "distortion_9",
				"image_pixel_center_x", "image_pixel_center_y", "film_offset_x", "film_offset_y", "setting", "lens_model" };
			// The grid is cleared first so it holds exactly these 21 rows; Rows.Add(count) appends
			// that many empty rows in one call.
			mpDataGridView.Rows.Clear();
			mpDataGridView.Rows.Add( lNames.Length );
			for( int i = 0; i < lNames.Length; ++i )
			{
				mpDataGridView.Rows[ i ].Cells[ 0 ].Value = lNames[ i ];
			}
		}

		public override void SetState()
		{
			unsafe
			{
			if( mpPhotogrammetryManagerGui.IsSessionValid() )
			{
				cpe.camera_t*	pCamera;

				if( mCameraDataFromDatabase )
				{
					// The database camera is looked up by the dereferenced cpe.camera_system_none
					// value.
					pCamera = mpPhotogrammetryManagerGui.GetDatabase()->camera_get( *cpe.camera_system_none );
				}
				else
				{
					if( mpPhotogrammetryManagerGui.GetPhotogrammetryManager()->GetProject() != null )
					{
						pCamera = mpPhotogrammetryManagerGui.GetPhotogrammetryManager()->GetProject()->get_camera();
					}
					else
					{
						// With no project there is nothing to read, so the values already shown
						// stay as they are.
						return;
					}
				}
				if( pCamera != null )
				{
					double Value;
					UInt32 IntValue;
					// Lengths, resolutions and distortion terms use five decimals: a focal length
					// of 12.3456789 shows as "12.34568".
					Value = pCamera->focal_length;
					mpDataGridView.Rows[ 0 ].Cells[ 1 ].Value = Value.ToString( "0.00000" );
					Value = pCamera->resolution_x;
					mpDataGridView.Rows[ 1 ].Cells[ 1 ].Value = Value.ToString( "0.00000" );
					Value = pCamera->resolution_y;
					mpDataGridView.Rows[ 2 ].Cells[ 1 ].Value = Value.ToString( "0.00000" );
					Value = pCamera->film_x;
					mpDataGridView.Rows[ 3 ].Cells[ 1 ].Value = Value.ToString( "0.00000" );
					Value = pCamera->film_y;
					mpDataGridView.Rows[ 4 ].Cells[ 1 ].Value = Value.ToString( "0.00000" );
					Value = pCamera->distortion[ 0 ];
					mpDataGridView.Rows[ 5 ].Cells[ 1 ].Value = Value.ToString( "0.00000" );
					Value = pCamera->distortion[ 1 ];
					mpDataGridView.Rows[ 6 ].Cells[ 1 ].Value = Value.ToString( "0.00000" );
					Value = pCamera->distortion[ 2 ];
					mpDataGridView.Rows[ 7 ].Cells[ 1 ].Value = Value.ToString( "0.00000" );
					Value = pCamera->distortion[ 3 ];
					mpDataGridView.Rows[ 8 ].Cells[ 1 ].Value = Value.ToString( "0.00000" );
					Value = pCamera->distortion[ 4 ];
					mpDataGridView.Rows[ 9 ].Cells[ 1 ].Value = Value.ToString( "0.00000" );
					Value = pCamera->distortion[ 5 ];
					mpDataGridView.Rows[ 10 ].Cells[ 1 ].Value = Value.ToString( "0.00000" );
					Value = pCamera->distortion[ 6 ];
					mpDataGridView.Rows[ 11 ].Cells[ 1 ].Value = Value.ToString( "0.00000" );
					Value = pCamera->distortion[ 7 ];
					mpDataGridView.Rows[ 12 ].Cells[ 1 ].Value = Value.ToString( "0.00000" );
					Value = pCamera->distortion[ 8 ];
					mpDataGridView.Rows[ 13 ].Cells[ 1 ].Value = Value.ToString( "0.00000" );
					Value = pCamera->distortion[ 9 ];
					mpDataGridView.Rows[ 14 ].Cells[ 1 ].Value = Value.ToString( "0.00000" );
					// The pixel centres are rounded to whole numbers, so 1023.6 shows as "1024";
					// the film offsets that follow keep two decimals.
					Value = pCamera->image_pixel_center_x;
					mpDataGridView.Rows[ 15 ].Cells[ 1 ].Value = Value.ToString( "0" );
					Value = pCamera->image_pixel_center_y;
					mpDataGridView.Rows[ 16 ].Cells[ 1 ].Value = Value.ToString( "0" );
					Value = pCamera->film_offset_x;
					mpDataGridView.Rows[ 17 ].Cells[ 1 ].Value = Value.ToString( "0.00" );
					Value = pCamera->film_offset_y;
					mpDataGridView.Rows[ 18 ].Cells[ 1 ].Value = Value.ToString( "0.00" );
					// setting and lens_model are unsigned integers and are shown as plain
					// integers.
					IntValue = pCamera->setting;
					mpDataGridView.Rows[ 19 ].Cells[ 1 ].Value = IntValue.ToString( "0" );
					IntValue = pCamera->lens_model;
					mpDataGridView.Rows[ 20 ].Cells[ 1 ].Value = IntValue.ToString( "0" );
				}
			}
			}
		}
	}
}
