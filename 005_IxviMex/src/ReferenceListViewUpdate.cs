/*
 * Rebuilds the reference list view from the point entities of the current scan's reference
 * section, and highlights those the entities report as selected. SetState does this work only
 * while the expando is visible, and passes the scan's section position back after walking the
 * entities.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxviMex
{
	using Microsoft.VisualC;
	using Vx;
	using ConfigurationGui;
	
	class ReferenceListViewUpdate : VxScanExpandoControlUpdateBase
	{
		private XPExplorerBar.Expando mpExpando;
		private XPExplorerBar.XPListView mpListView;
		private System.ValueType mpExpandoHeight;
		
		public ReferenceListViewUpdate( VxScanForm ppVxScanForm,
			                                VxScanExpando ppVxScanExpando,
			                                XPExplorerBar.Expando ppExpando,
			                                XPExplorerBar.XPListView ppListView,
			                                System.ValueType ppExpandoHeight ):
		base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			
			mpListView = ppListView;

			mpExpandoHeight = ppExpandoHeight;
			
			mpListView.Tag = this;
			mpListView.Visible = true;
		}


		public unsafe override void SetState()
		{
			if( mpExpando.Visible )
			{
				// The list is emptied before any scan check, so with no scan or no reference
				// section it is left empty.
				mpListView.Clear();
	            if( GetConfigurationGuiForm().GetScan() != null )
		        {
					Vx.clScan.Scan* lpcScan = (Vx.clScan.Scan*)GetConfigurationGuiForm().GetScan();

					Vx.clScan.ScanSection* lpcScanSection = lpcScan[0].__GetReferenceSection();
					if( lpcScanSection != null )
					{
						// Reads a position for the reference section; a result of -1 skips the
						// walk and leaves the list empty.
						Int64 lnIndex = lpcScan[0].__GetSectionPosition( 0, Vx.clScan.ScanSection.Type.SCANSECTION_REFERENCE );
						if( lnIndex != -1 )
						{
							Vx.clEntity2.EntityBase* lpEntity = lpcScanSection[0].__GetFirstEntity( EntityType.Type.Point );

							while( lpEntity != null )
							{
								ListViewItem lpItem = new ListViewItem( EntityUtilities.GetEntityName( (Vx.clEntity2.EntityBase*)lpEntity, lpcScanSection ) );

								lpItem.ImageIndex = 4;
								// Each item carries the section's item position, read right after
								// its entity was fetched.
								lpItem.Tag        = lpcScanSection[0].__GetItemPosition();

								mpListView.Items.Add( lpItem );
								// Selected entities are checked and drawn in the system highlight
								// colors.
								if( lpEntity[0].__IsSelected() )
								{
									lpItem.Checked = true;
									lpItem.BackColor = System.Drawing.SystemColors.Highlight;
									lpItem.ForeColor = System.Drawing.SystemColors.HighlightText;
								}
					
								// The loop ends when __GetNextEntity returns null; the position
								// read earlier is then passed back to the scan.
								lpEntity = lpcScanSection[0].__GetNextEntity();
							}

							lpcScan[0].__SetSectionPosition( lnIndex );
						}
					}
				}
			}
		}
	}
}
