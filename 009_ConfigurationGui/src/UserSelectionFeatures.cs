/*
 * Manages feature selection for the configuration GUI, working on either the current scan's
 * section features or the tracker's rigid-body anchors. The public Clear, Reverse and Unselect
 * calls go to the tracker path while rigid-body creation is started, and Select also goes there in
 * touch-probing mode; otherwise they act on the scan section. Each path that changes a selection
 * then notifies the manager through Send_FeaturesSelectionChanged. The status methods combine
 * scanner and configuration-controller capabilities to tell the GUI which feature actions to
 * enable. The last selected scan feature index and its coded flag are kept as shared state, reset
 * on clear and updated on reverse.
 */
using System;
using System.Runtime.InteropServices;

namespace ConfigurationGui {

	public partial class UserSelectionFeatures : ConfigurationGui.UserSelectionBase, System.IDisposable {
		/// <summary>
		/// Index of the last selected scan feature; -1 means none, as set in the constructor and
		/// after a clear.
		/// </summary>
		private int mLastSelectedScanFeatureIndex;
		/// <summary>
		/// Paired with the index above: true when that index refers to the coded-features array
		/// rather than the normal one.
		/// </summary>
		private bool mIsLastSelectedScanFeatureCoded;
		/// <summary>
		/// Native object built in the constructor from a NativeHeap block; stays null when the
		/// allocation returned null.
		/// </summary>
		private unsafe SelectionCurve* mpSelectionCurve;

		#region Creation / Destruction

		unsafe public UserSelectionFeatures(ConfigurationGuiForm ppConfigurationGuiForm, UserSelectionManager ppManager)
			: base(ppConfigurationGuiForm, ppManager)
		{
			this.mLastSelectedScanFeatureIndex = -1;
			this.mIsLastSelectedScanFeatureCoded = false;
			this.mpSelectionCurve = null;
			// Reserves a 56-byte raw block on the native heap; Construct then initialises the
			// object in place in that memory.
			SelectionCurve* curve = (SelectionCurve*)NativeHeap.New(56U);
			bool isConstructed = false;
			SelectionCurve* constructedCurve;
			try
			{
				if (curve != null)
				{
					constructedCurve = curve->Construct();
				}
				else
				{
					constructedCurve = null;
				}
				// The flag is set only after Construct has returned, so if Construct throws, the
				// finally block frees the raw block and nothing is stored in the field.
				isConstructed = true;
			}
			finally
			{
				if (!isConstructed)
				{
					NativeHeap.Delete((void*)curve);
				}
			}
			this.mpSelectionCurve = constructedCurve;
		}

		#endregion

		#region Functions Status

		/// <summary>
		/// The bool return is marshaled as a one-byte value, as are the other bool returns and
		/// parameters marked U1 in this class.
		/// </summary>
		[return:MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		unsafe public bool IsFeaturesActivationSupported()
		{
			bool flag = false;
			// Activation needs the touch probe enabled and a configuration controller present;
			// otherwise the result stays false.
			if (Scanner.GetScanner()->IsTouchProbeEnabled() && 
				Scanner.GetScanner()->GetConfigurationController() != null)
			{
				flag = Scanner.GetScanner()->GetConfigurationController()->
            IsCombinedProbingSupported();
			}
			return flag;
		}

		[return:MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		unsafe public bool IsFeaturesDeleteSupported()
		{
			// Uses non-short-circuit OR, so every capability query runs, and delete is supported
			// if any single one reports true.
			bool flag = Scanner.GetScanner()->
            IsScanCodedFeatureReflective();
			flag = Scanner.GetScanner()->
            IsTargetingDevice() | flag;
			if (Scanner.GetScanner()->IsTouchProbeEnabled() && 
				Scanner.GetScanner()->GetConfigurationController() != null)
			{
				flag = Scanner.GetScanner()->GetConfigurationController()->
            IsCombinedProbingDeleteSupported() | flag;
			}
			return flag;
		}

		[return:MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		unsafe public bool IsFeaturesSelectionSupported()
		{
			bool flag = false;
			if (Scanner.GetScanner()->IsTouchProbeEnabled() && 
				Scanner.GetScanner()->GetConfigurationController() != null)
			{
				flag = Scanner.GetScanner()->GetConfigurationController()->
            IsCombinedProbingSupported();
			}
			// Selection is supported if combined probing is supported, if delete is supported, or
			// if the form has created a tracker.
			bool flag2 = IsFeaturesDeleteSupported() | flag;
			return this.mpConfigurationGuiForm.IsTrackerCreated() | flag2;
		}

		[return:MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool IsFeaturesSelectionPossible()
		{
			bool rpIsOk;
			// GetScanFeaturesCount returns -1 when no scan or section exists, which this test
			// treats the same as zero features.
			bool flag = this.GetScanFeaturesCount() > 0;
			bool flag2 = ((this.mpConfigurationGuiForm.GetTrackerManagerGui().
            IsRigidBodyCreationStarted() ? 1 : 0) | (flag ? 1 : 0)) != 0;
			bool flag3 = this.mpConfigurationGuiForm.GetTrackerManagerGui().
            GetProbingMode() == TrackerGui.ProbingMode.TouchProbing;
         // Needs selection support plus at least one of these: rigid-body creation started, scan
         // features present, or touch-probing mode. For example, with 0 features, no rigid body
         // and touch probing, the result is true if selection is supported.
         rpIsOk = IsFeaturesSelectionSupported() & (flag2 | flag3);
			return rpIsOk;
		}

		#endregion

 
		#region Getters

		unsafe public int GetScanFeaturesCount()
		{
			if ((IntPtr)((Scan*)this.mpConfigurationGuiForm.GetScan()) != System.IntPtr.Zero)
			{
				ScanSection* section = ((Scan*)this.mpConfigurationGuiForm.GetScan())->GetScanSection();
				if ((IntPtr) section == System.IntPtr.Zero)
				{
					// -1 tells callers that no scan section exists, as distinct from a section
					// with zero features.
					return -1;
				}
				uint normalCount = (uint)section->GetFeaturesArray()->mLength;
				// Total of normal and coded features; for example, 3 normal plus 2 coded gives 5.
				return section->GetCodedFeaturesArray()->mLength + (int) normalCount;
			}
			return -1;
		}

		unsafe public int GetScanFeatureIndex(string ppFeatureName)
		{
			ScanSection* section;
			uint index;
			int result = -1;
			if ((IntPtr)((Scan*)this.mpConfigurationGuiForm.GetScan()) != System.IntPtr.Zero && 
				(IntPtr) ((ScanSection*)(section=((Scan*)this.mpConfigurationGuiForm.
            GetScan())->GetScanSection())) != System.IntPtr.Zero)
			{
				// Searches only the normal features array, comparing the name against each index's
				// default name from the string manager.
				for (index=0U;index < (uint)section->GetFeaturesArray()->mLength;index+=1U)
				{
					if (ppFeatureName.Equals(this.mpConfigurationGuiForm.GetStringManager().GetFeatureDefaultName((int)index)))
					{
						result = (int)index;
						// Pushing the index to the array length ends the loop, so the first match
						// wins; -1 is returned if none match.
						index=(uint)section->GetFeaturesArray()->mLength;
					}
				}
			}
			return result;
		}

		unsafe public string GetScanFeatureName(int pIndex)
		{
			if ((IntPtr)((Scan*)this.mpConfigurationGuiForm.GetScan()) != System.IntPtr.Zero)
			{
				ScanSection* section = ((Scan*)this.mpConfigurationGuiForm.GetScan())->GetScanSection();
				if ((IntPtr) section != System.IntPtr.Zero && 
					pIndex < section->GetFeaturesArray()->mLength)
				{
					return this.mpConfigurationGuiForm.GetStringManager().GetFeatureDefaultName(pIndex);
				}
			}
			// An empty string is returned when there is no scan, no section, or the index is not
			// below the normal feature count.
			return "";
		}

		/// <summary>
		/// All three outputs are zeroed first, so they read 0 when no scan or section exists.
		/// </summary>
		unsafe public void GetSelectedScanFeaturesCount(int* prCodedCount, int* prNormalCount, int* prDeactivatedCount)
		{
			*prCodedCount=0;
			*prNormalCount=0;
			*prDeactivatedCount=0;
			if ((IntPtr)((Scan*)this.mpConfigurationGuiForm.GetScan()) != System.IntPtr.Zero)
			{
				ScanSection* section = ((Scan*)this.mpConfigurationGuiForm.GetScan())->GetScanSection();
				if ((IntPtr) section != System.IntPtr.Zero)
				{
					section->GetSelectedFeaturesCount(prCodedCount, 
                  prNormalCount, prDeactivatedCount);
				}
			}
		}

		unsafe public int GetSelectedScanFeaturesCount()
		{
			if ((IntPtr)((Scan*)this.mpConfigurationGuiForm.GetScan()) != System.IntPtr.Zero)
			{
				ScanSection* section = ((Scan*)this.mpConfigurationGuiForm.GetScan())->GetScanSection();
				if ((IntPtr) section != System.IntPtr.Zero)
				{
					return section->GetSelectedFeaturesCount();
				}
			}
			// -1 signals a missing scan or section, not an empty selection.
			return -1;
		}

		// Return the index of the last selected scanFeatures (last deleted)
		public int GetLastSelectedScanFeatureIndex()
		{
			return this.mLastSelectedScanFeatureIndex;
		}

		// Return true, if last selected scanFeatures (last deleted) was a coded scanFeatures (true: CodedFeatures, false: NormalFeatures)
		[return:MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool GetLastSelectedScanFeaturesIsCoded()
		{
			return this.mIsLastSelectedScanFeatureCoded;
		}

		#endregion

		#region Events

		// Toggle the selected Scanfeature at index
		public void ToggleScanFeatureSelection(int pIndex)
		{
			// The current selected state decides the branch, so repeated calls alternate between
			// select and unselect.
			if (this.IsScanFeatureSelected(pIndex))
			{
				this.UnselectScanFeature(pIndex);
			}
			else
			{
				this.SelectScanFeature(pIndex);
			}
		}

		// Toggle the selected coded Scanfeature at index
		public void ToggleScanCodedFeatureSelection(int pIndex)
		{
			if (this.IsScanCodedFeatureSelected(pIndex))
			{
				this.UnselectScanCodedFeature(pIndex);
			}
			else
			{
				this.SelectScanCodedFeature(pIndex);
			}
		}

		public void ClearFeaturesSelection()
		{
			// While a rigid body is being created, clearing affects its anchors instead of the
			// scan features.
			if (this.mpConfigurationGuiForm.GetTrackerManagerGui().
            IsRigidBodyCreationStarted())
			{
				this.ClearTrackerFeaturesSelection();
			}
			else
			{
				this.ClearScanFeaturesSelection();
			}
		}

		public void ReverseFeaturesSelection()
		{
			if (this.mpConfigurationGuiForm.GetTrackerManagerGui().
            IsRigidBodyCreationStarted())
			{
				this.ReverseTrackerFeaturesSelection();
			}
			else
			{
				this.ReverseScanFeaturesSelection();
			}
		}

		public void UnselectFeatures(System.Drawing.PointF[] ppSelectionPointArray, float pWidth, float pHeight, float pCenterX, float pCenterY, float[] pAxisX, float[] pAxisY)
		{
			if (this.mpConfigurationGuiForm.GetTrackerManagerGui().
            IsRigidBodyCreationStarted())
			{
				this.UnselectTrackerFeatures(ppSelectionPointArray, pWidth, pHeight, pCenterX, pCenterY, pAxisX, pAxisY);
			}
			else
			{
				this.UnselectScanFeatures(ppSelectionPointArray, pWidth, pHeight, pCenterX, pCenterY, pAxisX, pAxisY);
			}
		}


		public void SelectFeatures(System.Drawing.PointF[] ppSelectionPointArray, float pWidth, float pHeight, float pCenterX, float pCenterY, float[] pAxisX, float[] pAxisY, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool pClearPreviousSelection, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool pTogglePreviousSelection)
		{
			// Unlike Clear, Reverse and Unselect, selection also goes to the tracker path in
			// touch-probing mode, even when no rigid-body creation is started.
			if (!this.mpConfigurationGuiForm.GetTrackerManagerGui().
            IsRigidBodyCreationStarted() && this.mpConfigurationGuiForm.GetTrackerManagerGui().
            GetProbingMode() != TrackerGui.ProbingMode.TouchProbing)
			{
				this.SelectScanFeatures(ppSelectionPointArray, pWidth, pHeight, pCenterX, pCenterY, pAxisX, pAxisY, pClearPreviousSelection, pTogglePreviousSelection);
			}
			else
			{
				this.SelectTrackerFeatures(ppSelectionPointArray, pWidth, pHeight, pCenterX, pCenterY, pAxisX, pAxisY, pClearPreviousSelection, pTogglePreviousSelection);
			}
		}

		unsafe private void ClearScanFeaturesSelection()
		{
			if ((IntPtr)((Scan*)this.mpConfigurationGuiForm.GetScan()) != System.IntPtr.Zero)
			{
				ScanSection* section = ((Scan*)this.mpConfigurationGuiForm.GetScan())->GetScanSection();
				// Only acts when at least one feature is selected, so clearing an empty selection
				// sends no change notification.
				if ((IntPtr) section != System.IntPtr.Zero && 
					section->GetSelectedFeaturesCount() >= 1)
				{
					if ((IntPtr)((Scan*)this.mpConfigurationGuiForm.GetScan()) != System.IntPtr.Zero)
					{
						((Scan*)this.mpConfigurationGuiForm.GetScan())->
                  ClearSelectedFeatures();
						// Resets the last-selected state to its initial values, since no selected
						// feature remains after the clear.
						this.mLastSelectedScanFeatureIndex = -1;
						this.mIsLastSelectedScanFeatureCoded = false;
					}
					this.mpManager.Send_FeaturesSelectionChanged();
				}
			}
		}

		unsafe private void ReverseScanFeaturesSelection()
		{
			if ((IntPtr)((Scan*)this.mpConfigurationGuiForm.GetScan()) != System.IntPtr.Zero)
			{
				((Scan*)this.mpConfigurationGuiForm.GetScan())->ReverseFeaturesSelection();
				// After reversing, the first selected feature becomes the reference index, and it
				// is recorded as a normal feature.
				this.mLastSelectedScanFeatureIndex = this.GetFirstSelectedFeature();
				this.mIsLastSelectedScanFeatureCoded = false;
			}
			// The notification is sent even when there is no scan and nothing was reversed.
			this.mpManager.Send_FeaturesSelectionChanged();
		}

		//Anchors

		private void ClearTrackerFeaturesSelection()
		{
			// Checks the rigid-body state again, so a direct call outside rigid-body creation does
			// nothing and sends no notification.
			if (this.mpConfigurationGuiForm.GetTrackerManagerGui().
            IsRigidBodyCreationStarted())
			{
				this.mpConfigurationGuiForm.GetTrackerManagerGui().ClearRigidBodyAnchors();
				this.mpManager.Send_FeaturesSelectionChanged();
			}
		}

		private void ReverseTrackerFeaturesSelection()
		{
			if (this.mpConfigurationGuiForm.GetTrackerManagerGui().
            IsRigidBodyCreationStarted())
			{
				this.mpConfigurationGuiForm.GetTrackerManagerGui().ReverseRigidBodyAnchor();
				this.mpManager.Send_FeaturesSelectionChanged();
			}
		}

		private void UnselectTrackerFeatures(System.Drawing.PointF[] ppSelectionPointArray, float pWidth, float pHeight, float pCenterX, float pCenterY, float[] pAxisX, float[] pAxisY)
		{
			if (this.mpConfigurationGuiForm.GetTrackerManagerGui().
            IsRigidBodyCreationStarted())
			{
				// Anchors inside the selection shape are removed; the shape is described by the
				// point array, its size, its centre and the two axis arrays.
				this.mpConfigurationGuiForm.GetTrackerManagerGui().RemoveRigidBodyAnchors(ppSelectionPointArray, pWidth, pHeight, pCenterX, pCenterY, pAxisX, pAxisY);
				this.mpManager.Send_FeaturesSelectionChanged();
			}
		}

		private void SelectTrackerFeatures(System.Drawing.PointF[] ppSelectionPointArray, float pWidth, float pHeight, float pCenterX, float pCenterY, float[] pAxisX, float[] pAxisY, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool pClearPreviousSelection, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool pTogglePreviousSelection)
		{
         // Repeats the routing condition used by SelectFeatures, so anchors are added only during
         // rigid-body creation or touch probing.
         if (this.mpConfigurationGuiForm.GetTrackerManagerGui()
         .IsRigidBodyCreationStarted() || (this.mpConfigurationGuiForm.GetTrackerManagerGui()
         .GetProbingMode() == TrackerGui.ProbingMode.TouchProbing)) {		
			// The clear and toggle flags are passed through, so replacing or toggling the previous
			// selection is handled by the tracker manager.
			this.mpConfigurationGuiForm.GetTrackerManagerGui().AddRigidBodyAnchors(ppSelectionPointArray, pWidth, pHeight, pCenterX, pCenterY, pAxisX, pAxisY, pClearPreviousSelection, pTogglePreviousSelection);
			this.mpManager.Send_FeaturesSelectionChanged();
			}
		}

		/// <summary>
		/// Standard dispose pattern: Destroy runs only on explicit disposal, not when disposing is
		/// false.
		/// </summary>
		protected virtual void Dispose([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
		}
		public void Dispose(){
			Dispose(true);
			// Suppresses finalization because the explicit dispose has already run the cleanup.
			System.GC.SuppressFinalize(this);
		}
		#endregion
	}
}
