/*
 * Supplies names, colours and time text for tracking models and sequences in a scan. Index
 * overloads look up the model or sequence in the scan and forward to pointer overloads. The name
 * getters read the native name and, while it is empty, rename with an empty name and read again.
 * Colours cycle through six fixed colours, and the time formatters turn millisecond values into
 * hour, minute and second text with suffixes from one shared resource manager.
 */
using System;
using System.Resources;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;

namespace TrackingGui
{
	public partial class TrackingUtilities
	{
		public class StringTable
		{
			/// <summary>
			/// Builds the manager on the first call and returns that same instance afterwards.
			/// </summary>
			public static ResourceManager GetResourceManager()
			{
				if(mpResourceManager == null)
				{
					mpResourceManager = new ResourceManager("TrackingGui.StringTable", Assembly.GetExecutingAssembly());
				}
				
				return mpResourceManager;
			}

			private static ResourceManager mpResourceManager = null;
		}

		/// <summary>
		/// Callers here pass the scan pointer as ppPrimarySection. With pCanRename the loop ends
		/// only once a non-empty name is read back.
		/// </summary>
		private unsafe static String GetTrackingModelName(void* ppModel, void* ppPrimarySection, [MarshalAs(UnmanagedType.I1)] bool pCanRename)
		{
			String wTrackingModelName = new String(MT_GetTrackingModelName((TrackingModel*)ppModel));

			if(pCanRename)
			{
				while(wTrackingModelName.Equals(""))
				{
					RenameTrackingModel(ppModel, "", ppPrimarySection);
					wTrackingModelName = new String(MT_GetTrackingModelName((TrackingModel*)ppModel));
				}
			}

			return wTrackingModelName;
		}

		public unsafe static String GetTrackingModelName(uint pIndex, void* ppScan)
		{
			// The index is cast to int for the lookup, and renaming is allowed.
			return GetTrackingModelName(MT_GetTrackingModelByIndexInScan((Scan*)ppScan, (int)pIndex), ppScan, true);
		}

		public unsafe static String GetTrackingModelName(void* ppTrackingModel, void* ppScan)
		{
			return GetTrackingModelName(ppTrackingModel, ppScan, true);
		}

		public unsafe static String GetNewTrackingModelName(uint pIndex, void* ppScan)
		{
			return GetNewTrackingModelName(MT_GetTrackingModelByIndexInScan((Scan*)ppScan, (int)pIndex), ppScan);
		}

		public static String GetRelationName()
		{
			return TrackingUtilities.StringTable.GetResourceManager().GetString("TrackingModelRelationName");
		}

		public unsafe static void RenameTrackingModel(uint pIndex, String ppNewName, void* ppScan)
		{
			RenameTrackingModel(MT_GetTrackingModelByIndexInScan((Scan*)ppScan, (int)pIndex), ppNewName, ppScan);
		}

		/// <summary>
		/// The index modulo 6 picks the colour, so index 7 gives Green and index 6 gives Red again.
		/// Every uint matches a case, so the last return is not reached.
		/// </summary>
		public static Color GetTrackingModelColor(uint pIndex)
		{
			switch(pIndex%6)
			{
				case 0:
					return Color.Red;
				case 1:
					return Color.Green;
				case 2:
					return Color.Blue;
				case 3:
					return Color.Cyan;
				case 4:
					return Color.Magenta;
				case 5:
					return Color.Orange;
			}

			return Color.Orange;
		}

		/// <summary>
		/// Same read-and-rename loop as the model name getter, applied to sequences.
		/// </summary>
		private unsafe static String GetTrackingSequenceName(void* ppSequence, void* ppPrimarySection, [MarshalAs(UnmanagedType.I1)] bool pCanRename)
		{
			String wTrackingSequenceName = new String(MT_GetTrackingSequenceName((TrackingSequence*)ppSequence));

			if (pCanRename)
			{
				while (wTrackingSequenceName.Equals(""))
				{
					RenameTrackingSequence(ppSequence, "", ppPrimarySection);
					wTrackingSequenceName = new String(MT_GetTrackingSequenceName((TrackingSequence*)ppSequence));
				}
			}

			return wTrackingSequenceName;
		}
		
		public unsafe static String GetTrackingSequenceName(uint pIndex, void* ppScan)
		{
			return GetTrackingSequenceName(MT_GetTrackingSequenceByIndexInScan((Scan*)ppScan, (int)pIndex), ppScan, true);
		}

		public static unsafe String GetTrackingSequenceName(void* ppTrackingSequence, void* ppScan)
		{
			return GetTrackingSequenceName(ppTrackingSequence, ppScan, true);
		}

		public unsafe static String GetNewTrackingSequenceName(uint pIndex, void* ppScan)
		{
			return GetNewTrackingSequenceName(MT_GetTrackingSequenceByIndexInScan((Scan*)ppScan, (int)pIndex), ppScan);
		}

		public unsafe static void RenameTrackingSequence(uint pIndex, String ppNewName, void* ppScan)
		{
			RenameTrackingSequence(MT_GetTrackingSequenceByIndexInScan((Scan*)ppScan, (int)pIndex), ppNewName, ppScan);
		}

		/// <summary>
		/// pMaxValue, not pValue, selects the units. Example: max 5400000, value 3900000 takes the
		/// hour branch: 3900000/3600000 gives 1 hour, and (3900000-3600000)/60000 gives 5 minutes.
		/// </summary>
		public static String TimeValueToStringSmallFormat(float pValue, float pMaxValue)
		{
			String wTimeValueString;

			if (pMaxValue > 1000f * 3600f)
			{
				int wTimeHours = (int)(pValue / (1000f * 3600f));
				wTimeValueString = wTimeHours.ToString("0") +
					TrackingUtilities.StringTable.GetResourceManager().GetString("TrackingPaneHour") +
					" " +
					((int)((pValue - wTimeHours * 1000f * 3600f)/(1000f * 60f))).ToString("0") +
					TrackingUtilities.StringTable.GetResourceManager().GetString("TrackingPaneMinute");
			}
			else if (pMaxValue > 1000f * 60f)
			{
				int wTimeMinutes = (int)(pValue / (1000f * 60f));
				wTimeValueString = wTimeMinutes.ToString("0") +
					TrackingUtilities.StringTable.GetResourceManager().GetString("TrackingPaneMinute") +
					" " +
					((int)((pValue - wTimeMinutes * 1000f * 60f)/1000f)).ToString("0") +
					TrackingUtilities.StringTable.GetResourceManager().GetString("TrackingPaneSecond");
			}
			else
			{
				// Two decimals, so 1234 becomes 1.23 plus the second suffix.
				float wTimeSeconds = pValue / 1000f;
				wTimeValueString = wTimeSeconds.ToString("0.00") +
					TrackingUtilities.StringTable.GetResourceManager().GetString("TrackingPaneSecond");
			}

			return wTimeValueString;
		}

		/// <summary>
		/// Zero hours and minutes are left out, but seconds are always added. Example: 61500 gives
		/// no hours, then 1 minute, leaving 1500, which is shown as 1.50 seconds.
		/// </summary>
		public static String TimeValueToStringLargeFormat(float pValue)
		{
			String wTimeValueString = "";

			int wTimeHours = (int)(pValue / (1000f * 3600f));
			if (wTimeHours > 0)
			{
				wTimeValueString += wTimeHours.ToString("0") +
					TrackingUtilities.StringTable.GetResourceManager().GetString("TrackingPaneHour");
				// Removing the whole hours leaves only the remainder for the minute and second
				// parts.
				pValue -= wTimeHours * 1000f * 3600f;
			}

			int wTimeMinutes = (int)(pValue / (1000f * 60f));
			if (wTimeMinutes > 0)
			{
				wTimeValueString += wTimeMinutes.ToString("0") +
					TrackingUtilities.StringTable.GetResourceManager().GetString("TrackingPaneMinute");
				pValue -= wTimeMinutes * 1000f * 60f;
			}

			float wTimeSeconds = pValue / 1000f;
			wTimeValueString += wTimeSeconds.ToString("0.00") +
				TrackingUtilities.StringTable.GetResourceManager().GetString("TrackingPaneSecond");

			return wTimeValueString;
		}
	}
}
