using System;
using System.Reflection;

namespace TrackingGui
{
	public partial class ModelsPositionControl
	{
		/// <summary>
		/// Shows the last recorded position of every model of the sequence, one position control
		/// per model in the model's colour; a model not detected there shows its position lost.
		/// May be called from any thread.
		/// </summary>
		public unsafe void Update(TrackingSequence* ppSequence)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new UpdateDelegate(Update), Pointer.Box(ppSequence, typeof(TrackingSequence*)));
				return;
			}

			int lModelCount = ppSequence != null ? ppSequence->GetNumberOfModels() : 0;
			bool lModelsChanged;
			float* lpPosition = stackalloc float[3];
			float* lpRotation = stackalloc float[3];

			mpModelPositionMutex.WaitOne();
			lModelsChanged = mpModelPosition.Count != lModelCount;
			if (lModelsChanged)
			{
				foreach (ModelPositionInformation lpInformation in mpModelPosition)
					lpInformation.Dispose();
				mpModelPosition.Clear();
				for (int i = 0; i < lModelCount; i++)
					mpModelPosition.Add(new ModelPositionInformation(i, -1, false, TrackingUtilities.GetTrackingModelColor((uint)i)));
			}

			int lLastTime = lModelCount > 0 ? ppSequence->GetTimeCount() - 1 : -1;
			foreach (ModelPositionInformation lpInformation in mpModelPosition)
			{
				if (lLastTime >= 0 && ppSequence->IsModelDetected(lpInformation.ModelIndex, lLastTime) && ppSequence->GetModelPose(lpInformation.ModelIndex, lLastTime, lpPosition, lpRotation))
					lpInformation.PositionControl.SetPosition(lpPosition);
				else
					lpInformation.PositionControl.SetPositionLost();
			}
			mpModelPositionMutex.ReleaseMutex();

			if (lModelsChanged)
				UpdateLayout();
		}
	}
}
