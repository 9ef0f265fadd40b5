// Stand-in for the tracking engine's data that TrackingGui (and TrackerGui) sees: tracking sequences with their models and poses over time, model information, tracking models, the graph arrays and the projection data; plain state holders, nothing is tracked.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Engine;

/// <summary>
/// How a model of a sequence is followed: which axes of its translation and of its rotation count.
/// </summary>
public unsafe partial struct ModelInformation
{
	public IntPtr Handle;

	public static partial class AxisType
	{
		/// <summary>
		/// The axis codes 0 none, 1 X, 2 Y, 3 Z, 4 XY, 5 XZ, 6 YZ, 7 XYZ (AxisFrame: the frame only);
		/// the OBJECT_3D_11 names are the same values as the menus spell them.
		/// </summary>
		public enum Type
		{
			None = 0, xAxis = 1, yAxis = 2, zAxis = 3, xyAxis = 4, xzAxis = 5, yzAxis = 6, All = 7, AxisFrame = 8,
			OBJECT_3D_11_ZERO = None, OBJECT_3D_11X = xAxis, OBJECT_3D_11Y = yAxis, OBJECT_3D_11Z = zAxis,
			OBJECT_3D_11XY = xyAxis, OBJECT_3D_11XZ = xzAxis, OBJECT_3D_11YZ = yzAxis, OBJECT_3D_11XYZ = All
		}
	}

	public static ModelInformation* New(AxisType.Type pTranslation, AxisType.Type pRotation)
	{
		return Native.New<ModelInformation>(new ModelInformationState { Translation = pTranslation, Rotation = pRotation });
	}

	public AxisType.Type GetTranslation() { return Native.State<ModelInformationState>(Handle).Translation; }
	public AxisType.Type GetRotation() { return Native.State<ModelInformationState>(Handle).Rotation; }
}

public partial class ModelInformationState
{
	public ModelInformation.AxisType.Type Translation;
	public ModelInformation.AxisType.Type Rotation;
}

/// <summary>
/// A tracking model (a set of targets followed as one rigid object); it carries its name.
/// </summary>
public unsafe partial struct TrackingModel
{
	public IntPtr Handle;

	public static TrackingModel* New(string ppName)
	{
		return Native.New<TrackingModel>(new TrackingModelState { Name = ppName });
	}

	public string GetName() { return Native.State<TrackingModelState>(Handle).Name; }
	public void SetName(string ppName) { Native.State<TrackingModelState>(Handle).Name = ppName; }
}

public partial class TrackingModelState
{
	public string Name = "";
}

/// <summary>
/// A tracking sequence: its models and, for each recorded time, each model's pose (translation in
/// millimeters, rotation angles in degrees) with its valid and detected flags, and the positions of
/// the model's features.
/// </summary>
public unsafe partial struct TrackingSequence
{
	public IntPtr Handle;

	public static TrackingSequence* New(string ppName)
	{
		return Native.New<TrackingSequence>(new TrackingSequenceState { Name = ppName });
	}

	TrackingSequenceState State { get { return Native.State<TrackingSequenceState>(Handle); } }

	public string GetName() { return State.Name; }
	public void SetName(string ppName) { State.Name = ppName; }

	public int GetNumberOfModels() { return State.Models.Count; }
	public TrackingModel* GetModel(int pModelIndex) { return State.Models[pModelIndex].Model; }
	public ModelInformation* GetModelInformation(int pModelIndex) { return State.Models[pModelIndex].Information; }

	/// <summary>Adds a model; it has no pose at the times already recorded. Returns its index.</summary>
	public int AddModel(TrackingModel* ppModel, ModelInformation* ppInformation)
	{
		TrackingSequenceModel lpModel = new TrackingSequenceModel { Model = ppModel, Information = ppInformation };
		for (int i = 0; i < State.Times.Count; i++)
			lpModel.Samples.Add(new TrackingSequenceSample());
		State.Models.Add(lpModel);
		return State.Models.Count - 1;
	}

	/// <summary>Records a new time (after the last one); no model has a pose there yet. Returns its index.</summary>
	public int AddTime(uint pTime)
	{
		State.Times.Add(pTime);
		foreach (TrackingSequenceModel lpModel in State.Models)
			lpModel.Samples.Add(new TrackingSequenceSample());
		return State.Times.Count - 1;
	}

	public void SetModelPose(int pModelIndex, int pTimeIndex, float pX, float pY, float pZ, float pRx, float pRy, float pRz, bool pDetected)
	{
		TrackingSequenceSample lpSample = State.Models[pModelIndex].Samples[pTimeIndex];
		lpSample.Valid = true;
		lpSample.Detected = pDetected;
		lpSample.Translation = new float[] { pX, pY, pZ };
		lpSample.Rotation = new float[] { pRx, pRy, pRz };
	}

	public void SetFeaturePosition(int pModelIndex, int pTimeIndex, int pFeatureIndex, bool pIsCoded, float pX, float pY, float pZ)
	{
		State.Models[pModelIndex].Samples[pTimeIndex].Features[FeatureKey(pFeatureIndex, pIsCoded)] = new float[] { pX, pY, pZ };
	}

	public int GetTimeCount() { return State.Times.Count; }
	public uint GetTime(int pTimeIndex) { return State.Times[pTimeIndex]; }
	public uint GetFirstTime() { return State.Times.Count > 0 ? State.Times[0] : 0; }
	public uint GetLastTime() { return State.Times.Count > 0 ? State.Times[State.Times.Count - 1] : 0; }
	public uint GetSelectedTime() { return State.SelectedTime; }
	public void SetSelectedTime(uint pTime) { State.SelectedTime = pTime; }

	/// <summary>A burst sequence keeps only its last TotalTimeLength milliseconds.</summary>
	public bool IsBust() { return State.Bust; }
	public void SetBust(bool pBust, uint pTotalTimeLength) { State.Bust = pBust; State.TotalTimeLength = pTotalTimeLength; }
	public uint TotalTimeLength { get { return State.TotalTimeLength; } }

	/// <summary>
	/// The model's pose at a time (translation and rotation, three floats each); false, leaving
	/// them as they are, when the model has no valid pose there.
	/// </summary>
	public bool GetModelPose(int pModelIndex, int pTimeIndex, float* prTranslation, float* prRotation)
	{
		TrackingSequenceSample lpSample = State.Models[pModelIndex].Samples[pTimeIndex];
		if (!lpSample.Valid)
			return false;
		for (int i = 0; i < 3; i++)
		{
			prTranslation[i] = lpSample.Translation[i];
			prRotation[i] = lpSample.Rotation[i];
		}
		return true;
	}

	public bool IsModelDetected(int pModelIndex, int pTimeIndex) { return State.Models[pModelIndex].Samples[pTimeIndex].Detected; }

	/// <summary>A feature's position at a time; false when it was not seen there.</summary>
	public bool GetFeaturePosition(int pModelIndex, int pTimeIndex, int pFeatureIndex, bool pIsCoded, float* prPosition)
	{
		float[] lpPosition;
		if (!State.Models[pModelIndex].Samples[pTimeIndex].Features.TryGetValue(FeatureKey(pFeatureIndex, pIsCoded), out lpPosition))
			return false;
		for (int i = 0; i < 3; i++)
			prPosition[i] = lpPosition[i];
		return true;
	}

	/// <summary>
	/// Copies a model's (pFeatureIndex -1) or a feature's data into the graph arrays: one entry per
	/// recorded time, with the valid and detected flags (1 or 0); a feature has no rotation (zeros).
	/// </summary>
	public void GetModelData(int pModelIndex, int pFeatureIndex, bool pIsCoded, TrackingGui.ag* ppTime, TrackingGui.ah* ppValid, TrackingGui.ah* ppDetected, TrackingGui.af* ppTranslation, TrackingGui.af* ppRotation)
	{
		float* lpTranslation = stackalloc float[3];
		float* lpRotation = stackalloc float[3];
		ppTime->Clear(); ppValid->Clear(); ppDetected->Clear(); ppTranslation->Clear(); ppRotation->Clear();
		for (int i = 0; i < State.Times.Count; i++)
		{
			bool lValid;
			for (int j = 0; j < 3; j++)
				lpTranslation[j] = lpRotation[j] = 0.0f;
			if (pFeatureIndex < 0)
				lValid = GetModelPose(pModelIndex, i, lpTranslation, lpRotation);
			else
				lValid = GetFeaturePosition(pModelIndex, i, pFeatureIndex, pIsCoded, lpTranslation);
			ppTime->Add(State.Times[i]);
			ppValid->Add((sbyte)(lValid ? 1 : 0));
			ppDetected->Add((sbyte)(lValid && (pFeatureIndex >= 0 || IsModelDetected(pModelIndex, i)) ? 1 : 0));
			ppTranslation->Add(lpTranslation[0], lpTranslation[1], lpTranslation[2]);
			ppRotation->Add(lpRotation[0], lpRotation[1], lpRotation[2]);
		}
	}

	static int FeatureKey(int pFeatureIndex, bool pIsCoded) { return pIsCoded ? pFeatureIndex : ~pFeatureIndex; }
}

public partial class TrackingSequenceState
{
	public string Name = "";
	public List<uint> Times = new List<uint>();
	public List<TrackingSequenceModel> Models = new List<TrackingSequenceModel>();
	public uint SelectedTime;
	public bool Bust;
	public uint TotalTimeLength;
}

public unsafe partial class TrackingSequenceModel
{
	public TrackingModel* Model;
	public ModelInformation* Information;
	public List<TrackingSequenceSample> Samples = new List<TrackingSequenceSample>();
}

public partial class TrackingSequenceSample
{
	public bool Valid;
	public bool Detected;
	public float[] Translation = new float[3];
	public float[] Rotation = new float[3];
	public Dictionary<int, float[]> Features = new Dictionary<int, float[]>();
}

/// <summary>
/// The positions of one model or feature over time, oldest first, as the projection view keeps them.
/// </summary>
public partial class TrackingPosition : IDisposable
{
	List<uint> mpTimes = new List<uint>();
	List<float[]> mpPositions = new List<float[]>();

	public int Count { get { return mpTimes.Count; } }
	public uint GetTime(int pIndex) { return mpTimes[pIndex]; }
	public float GetPosition(int pIndex, int pAxis) { return mpPositions[pIndex][pAxis]; }

	/// <summary>Time of the last entry counted from the first one kept (0 when empty).</summary>
	public uint LastTime { get { return mpTimes.Count > 0 ? mpTimes[mpTimes.Count - 1] - mpTimes[0] : 0; } }

	public void AddFeatureData(uint pTime, float pX, float pY, float pZ)
	{
		mpTimes.Add(pTime);
		mpPositions.Add(new float[] { pX, pY, pZ });
	}

	public void SubtractFeatureData(int pIndex)
	{
		mpTimes.RemoveAt(pIndex);
		mpPositions.RemoveAt(pIndex);
	}

	public void Dispose()
	{
		mpTimes.Clear();
		mpPositions.Clear();
	}
}

/// <summary>
/// Whether a model or feature was seen at each time kept beside its TrackingPosition.
/// </summary>
public partial class VisibilityTimeArray
{
	List<bool> mpVisible = new List<bool>();

	public int Count { get { return mpVisible.Count; } }
	public bool IsVisible(int pIndex) { return mpVisible[pIndex]; }
	public void AddVisibilityData(bool pVisible) { mpVisible.Add(pVisible); }
	public void SubtractVisibilityData(int pIndex) { mpVisible.RemoveAt(pIndex); }
}

/// <summary>
/// A pose as the tracking views give and read it: translation (millimeters) and rotation angles
/// (degrees, about X, then Y, then Z).
/// </summary>
public unsafe partial struct Pose3d
{
	/// <summary>A copy of the pose.</summary>
	public Pose3d(in Pose3d prPose)
	{
		this = prPose;
	}

	public Pose3d(float* pTranslation, float* pRotation)
	{
		double lX = pRotation[0] * Math.PI / 180.0, lY = pRotation[1] * Math.PI / 180.0, lZ = pRotation[2] * Math.PI / 180.0;
		double lCx = Math.Cos(lX), lSx = Math.Sin(lX), lCy = Math.Cos(lY), lSy = Math.Sin(lY), lCz = Math.Cos(lZ), lSz = Math.Sin(lZ);
		double[] lpMatrix =
		{
			lCz * lCy, lCz * lSy * lSx - lSz * lCx, lCz * lSy * lCx + lSz * lSx, pTranslation[0],
			lSz * lCy, lSz * lSy * lSx + lCz * lCx, lSz * lSy * lCx - lCz * lSx, pTranslation[1],
			-lSy, lCy * lSx, lCy * lCx, pTranslation[2],
			0.0, 0.0, 0.0, 1.0
		};
		for (int i = 0; i < 16; i++)
			mMatrix[i] = lpMatrix[i];
	}

	public void GetTranslation(float* prTranslation)
	{
		prTranslation[0] = (float)mMatrix[3];
		prTranslation[1] = (float)mMatrix[7];
		prTranslation[2] = (float)mMatrix[11];
	}

	public void GetRotation(float* prRotation)
	{
		prRotation[0] = (float)(Math.Atan2(mMatrix[9], mMatrix[10]) * 180.0 / Math.PI);
		prRotation[1] = (float)(Math.Asin(Math.Max(-1.0, Math.Min(1.0, -mMatrix[8]))) * 180.0 / Math.PI);
		prRotation[2] = (float)(Math.Atan2(mMatrix[4], mMatrix[0]) * 180.0 / Math.PI);
	}

	/// <summary>The pose is a value: nothing to release.</summary>
	public void Dispose()
	{
	}
}

/// <summary>The scan's tracking models and tracking sequences.</summary>
public unsafe partial struct Scan
{
	public partial class State
	{
		public List<IntPtr> mpTrackingModels = new List<IntPtr>();
		public List<IntPtr> mpTrackingSequences = new List<IntPtr>();
	}

	public static int GetTrackingModelCount(Scan* p) { return Of(p).mpTrackingModels.Count; }
	public static TrackingModel* GetTrackingModel(Scan* p, int pIndex) { return (TrackingModel*)Of(p).mpTrackingModels[pIndex]; }
	public static void AddTrackingModel(Scan* p, TrackingModel* ppModel) { Of(p).mpTrackingModels.Add((IntPtr)ppModel); }

	public static int GetTrackingSequenceCount(Scan* p) { return Of(p).mpTrackingSequences.Count; }
	public static TrackingSequence* GetTrackingSequence(Scan* p, int pIndex) { return (TrackingSequence*)Of(p).mpTrackingSequences[pIndex]; }
	public static void AddTrackingSequence(Scan* p, TrackingSequence* ppSequence) { Of(p).mpTrackingSequences.Add((IntPtr)ppSequence); }
}

namespace TrackingGui
{
	/// <summary>
	/// The engine's growable arrays behind the tracking graphs (af: points, ag: times, ah: flags):
	/// a fixed nine-int header allocated by the caller; size is the entry count and k the key of the
	/// entries the engine keeps (0: none yet). Motion.TPoints/TTime/TInt8 are the same headers.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe partial struct ag
	{
		public int start, count, cap, shift, cap_max, cap_min, size, k, offset;

		public uint Get(int pIndex) { return ArrayStore.Of<uint>(ref k)[pIndex]; }
		public void Add(uint pValue) { size = ArrayStore.Add(ref k, pValue); }
		public void Clear() { ArrayStore.Free(ref k); size = 0; }
	}

	[StructLayout(LayoutKind.Sequential)]
	public unsafe partial struct ah
	{
		public int start, count, cap, shift, cap_max, cap_min, size, k, offset;

		public sbyte Get(int pIndex) { return ArrayStore.Of<sbyte>(ref k)[pIndex]; }
		public void Add(sbyte pValue) { size = ArrayStore.Add(ref k, pValue); }
		public void Clear() { ArrayStore.Free(ref k); size = 0; }
	}

	[StructLayout(LayoutKind.Sequential)]
	public unsafe partial struct af
	{
		public int start, count, cap, shift, cap_max, cap_min, size, k, offset;

		public float Get(int pIndex, int pAxis) { return ArrayStore.Of<float>(ref k)[pIndex * 3 + pAxis]; }
		public void Add(float pX, float pY, float pZ)
		{
			ArrayStore.Add(ref k, pX);
			ArrayStore.Add(ref k, pY);
			size = ArrayStore.Add(ref k, pZ) / 3;
		}
		public void Clear() { ArrayStore.Free(ref k); size = 0; }
	}

	/// <summary>A point (x, y, z) the table copies out of a sequence.</summary>
	public partial class f3 : IDisposable
	{
		public float x, y, z;

		public void Dispose() { }
	}

	/// <summary>
	/// The entries of the arrays, by key (an int, as the header has no room for a pointer).
	/// </summary>
	public static class ArrayStore
	{
		static readonly Dictionary<int, System.Collections.IList> spLists = new Dictionary<int, System.Collections.IList>();
		static int sLastKey;

		public static List<T> Of<T>(ref int prKey)
		{
			lock (spLists)
			{
				if (prKey == 0)
				{
					prKey = ++sLastKey;
					spLists[prKey] = new List<T>();
				}
				return (List<T>)spLists[prKey];
			}
		}

		/// <summary>Appends an entry; returns the number of entries.</summary>
		public static int Add<T>(ref int prKey, T pValue)
		{
			List<T> lpList = Of<T>(ref prKey);
			lpList.Add(pValue);
			return lpList.Count;
		}

		public static void Free(ref int prKey)
		{
			lock (spLists)
			{
				spLists.Remove(prKey);
				prKey = 0;
			}
		}
	}
}

namespace Motion
{
	/// <summary>The graph views of TrackingGui.ag (times), ah (flags) and af (points): same header.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe partial struct TTime
	{
		public int mStart, mCount, mCapacity, mShift, mCapacityMaximum, mCapacityMinimum, mLength, mKey, mOffset;

		public uint Get(int pIndex) { return TrackingGui.ArrayStore.Of<uint>(ref mKey)[pIndex]; }
		public void Add(uint pValue) { mLength = TrackingGui.ArrayStore.Add(ref mKey, pValue); }
		public void Clear() { TrackingGui.ArrayStore.Free(ref mKey); mLength = 0; }
	}

	[StructLayout(LayoutKind.Sequential)]
	public unsafe partial struct TInt8
	{
		public int mStart, mCount, mCapacity, mShift, mCapacityMaximum, mCapacityMinimum, mLength, mKey, mOffset;

		public sbyte Get(int pIndex) { return TrackingGui.ArrayStore.Of<sbyte>(ref mKey)[pIndex]; }
	}

	[StructLayout(LayoutKind.Sequential)]
	public unsafe partial struct TPoints
	{
		public int mStart, mCount, mCapacity, mShift, mCapacityMaximum, mCapacityMinimum, mLength, mKey, mOffset;

		public float Get(int pIndex, int pAxis) { return TrackingGui.ArrayStore.Of<float>(ref mKey)[pIndex * 3 + pAxis]; }
	}

	/// <summary>Allocation of the graph arrays that the views make themselves.</summary>
	public static unsafe partial class NativeAllocator
	{
		public static TTime* NewTime()
		{
			TTime* lpTime = (TTime*)Marshal.AllocHGlobal(sizeof(TTime));
			*lpTime = default(TTime);
			lpTime->mCapacityMaximum = 1024;
			lpTime->mCapacityMinimum = 10;
			lpTime->mOffset = -1;
			return lpTime;
		}

		public static void DestroyTime(TTime* ppTime) { ppTime->Clear(); }

		public static void Delete(void* ppMemory) { Marshal.FreeHGlobal((IntPtr)ppMemory); }
	}

	/// <summary>Between the three axis flags X, Y, Z and the axis type that holds them.</summary>
	public static partial class TrackingReference
	{
		public static ModelInformation.AxisType.Type GetAxisTypeFromCoordinate(bool pX, bool pY, bool pZ)
		{
			if (pX && pY && pZ) return ModelInformation.AxisType.Type.All;
			if (pX && pY) return ModelInformation.AxisType.Type.xyAxis;
			if (pX && pZ) return ModelInformation.AxisType.Type.xzAxis;
			if (pY && pZ) return ModelInformation.AxisType.Type.yzAxis;
			if (pX) return ModelInformation.AxisType.Type.xAxis;
			if (pY) return ModelInformation.AxisType.Type.yAxis;
			if (pZ) return ModelInformation.AxisType.Type.zAxis;
			return ModelInformation.AxisType.Type.None;
		}

		public static void GetCoordinateFromAxisType(ModelInformation.AxisType.Type pType, out bool prX, out bool prY, out bool prZ)
		{
			prX = pType == ModelInformation.AxisType.Type.xAxis || pType == ModelInformation.AxisType.Type.xyAxis || pType == ModelInformation.AxisType.Type.xzAxis || pType == ModelInformation.AxisType.Type.All;
			prY = pType == ModelInformation.AxisType.Type.yAxis || pType == ModelInformation.AxisType.Type.xyAxis || pType == ModelInformation.AxisType.Type.yzAxis || pType == ModelInformation.AxisType.Type.All;
			prZ = pType == ModelInformation.AxisType.Type.zAxis || pType == ModelInformation.AxisType.Type.xzAxis || pType == ModelInformation.AxisType.Type.yzAxis || pType == ModelInformation.AxisType.Type.All;
		}
	}
}
