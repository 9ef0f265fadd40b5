using System;

namespace TrackingGui
{
	public partial class TrackingUtilities
	{
		private unsafe static char[] MT_GetTrackingModelName(TrackingModel* ppModel)
		{
			return ppModel->GetName().ToCharArray();
		}

		private unsafe static TrackingModel* MT_GetTrackingModelByIndexInScan(Scan* ppScan, int pIndex)
		{
			return Scan.GetTrackingModel(ppScan, pIndex);
		}

		private unsafe static char[] MT_GetTrackingSequenceName(TrackingSequence* ppSequence)
		{
			return ppSequence->GetName().ToCharArray();
		}

		private unsafe static TrackingSequence* MT_GetTrackingSequenceByIndexInScan(Scan* ppScan, int pIndex)
		{
			return Scan.GetTrackingSequence(ppScan, pIndex);
		}

		/// <summary>
		/// The first name "Model N" (N from 1) that no other model of the scan has.
		/// </summary>
		public unsafe static String GetNewTrackingModelName(void* ppTrackingModel, void* ppScan)
		{
			Scan* lpScan = (Scan*)ppScan;
			String lpBaseName = TrackingUtilities.StringTable.GetResourceManager().GetString("TrackingModelName");
			for (int lNumber = 1; ; lNumber++)
			{
				String lpName = lpBaseName + " " + lNumber;
				bool lUsed = false;
				for (int i = 0; i < Scan.GetTrackingModelCount(lpScan) && !lUsed; i++)
				{
					TrackingModel* lpModel = Scan.GetTrackingModel(lpScan, i);
					lUsed = lpModel != ppTrackingModel && lpModel->GetName().Equals(lpName);
				}
				if (!lUsed)
					return lpName;
			}
		}

		/// <summary>
		/// Renames the model; an empty name gives it a new one.
		/// </summary>
		public unsafe static void RenameTrackingModel(void* ppTrackingModel, String ppNewName, void* ppScan)
		{
			if (ppNewName == null || ppNewName.Equals(""))
				ppNewName = GetNewTrackingModelName(ppTrackingModel, ppScan);
			((TrackingModel*)ppTrackingModel)->SetName(ppNewName);
		}

		/// <summary>
		/// The first name "Sequence N" (N from 1) that no other sequence of the scan has.
		/// </summary>
		public unsafe static String GetNewTrackingSequenceName(void* ppTrackingSequence, void* ppScan)
		{
			Scan* lpScan = (Scan*)ppScan;
			String lpBaseName = TrackingUtilities.StringTable.GetResourceManager().GetString("TrackingSequenceName");
			for (int lNumber = 1; ; lNumber++)
			{
				String lpName = lpBaseName + " " + lNumber;
				bool lUsed = false;
				for (int i = 0; i < Scan.GetTrackingSequenceCount(lpScan) && !lUsed; i++)
				{
					TrackingSequence* lpSequence = Scan.GetTrackingSequence(lpScan, i);
					lUsed = lpSequence != ppTrackingSequence && lpSequence->GetName().Equals(lpName);
				}
				if (!lUsed)
					return lpName;
			}
		}

		/// <summary>
		/// Renames the sequence; an empty name gives it a new one.
		/// </summary>
		public unsafe static void RenameTrackingSequence(void* ppTrackingSequence, String ppNewName, void* ppScan)
		{
			if (ppNewName == null || ppNewName.Equals(""))
				ppNewName = GetNewTrackingSequenceName(ppTrackingSequence, ppScan);
			((TrackingSequence*)ppTrackingSequence)->SetName(ppNewName);
		}
	}
}
