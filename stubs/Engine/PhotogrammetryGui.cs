// Stand-in for the native photogrammetry engine that PhotogrammetryGui points at (its manager, project, image database, configuration, camera, selection, draw vectors and math helpers): plain stand-ins holding the photos, targets and scale bars a caller gives them (see Native.cs).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Engine;

namespace Engine
{
    /// <summary>Managed state of one photogrammetry project: what the engine was given, nothing computed.</summary>
    public unsafe class PhotogrammetrySessionState
    {
        public readonly List<IntPtr> Poses = new List<IntPtr>();              // cpe.pose_t*
        public readonly List<IntPtr> Entities = new List<IntPtr>();           // cpe.entity_t*, coded and uncoded targets
        public readonly List<IntPtr> ScaleBars = new List<IntPtr>();          // cpe.entity_t*, type ScaleBar
        public readonly List<IntPtr> Selection = new List<IntPtr>();          // selected cpe.entity_t*
        public readonly List<ReferenceFrameState> ReferenceFrames = new List<ReferenceFrameState>();
        public readonly List<ObservationState> Observations = new List<ObservationState>();
        public int SelectionCursor;
        public cpe.pose_t* SelectedPose;
        public cpe.configuration_glue* Glue;
        public cpe.camera_t* Camera;
        public cpe.measure_status* LastMeasureStatus;
        public string SensorId = "";
        public string TemporaryPath = "";
        public bool IsOffline;
        public bool AssociationStarted;
        public bool FinalizationSucceeded;
        public bool InteriorEstimated;
        public void* ProgressIndicator;
        public PhotogrammetryManagerState Manager;
        public PhotogrammetryProject* Project;
        public cpe.database* Database;
        public cpe.session* Session;
        public cpe.selection_t* SelectionHandle;
        public cpe.pose_controller_t* PoseController;

        public PhotogrammetrySessionState()
        {
            Glue = (cpe.configuration_glue*)Alloc(sizeof(cpe.configuration_glue));
            Camera = (cpe.camera_t*)Alloc(sizeof(cpe.camera_t));
            LastMeasureStatus = (cpe.measure_status*)Alloc(sizeof(cpe.measure_status));
            Project = Native.New<PhotogrammetryProject>(this);
            Database = Native.New<cpe.database>(this);
            Session = Native.New<cpe.session>(this);
            SelectionHandle = Native.New<cpe.selection_t>(this);
            PoseController = Native.New<cpe.pose_controller_t>(this);
        }

        public static void* Alloc(int pSize)
        {
            byte* p = (byte*)Marshal.AllocHGlobal(pSize);
            for (int i = 0; i < pSize; i++) p[i] = 0;
            return p;
        }

        /// <summary>Adds a photo: a gray image (width*height bytes) taken from a camera at a centre with a 3x3 rotation (rows).</summary>
        public cpe.pose_t* AddPose(int pId, byte[] ppGrayPixels, int pWidth, int pHeight, float[] ppCenter, float[] ppRotation)
        {
            cpe.pose_t* p = (cpe.pose_t*)Alloc(sizeof(cpe.pose_t));
            p->mId = pId;
            p->image_width = pWidth;
            p->image_height = pHeight;
            p->image = (byte*)Alloc(pWidth * pHeight);
            Marshal.Copy(ppGrayPixels, 0, (IntPtr)p->image, pWidth * pHeight);
            p->center = new tvmet.f(ppCenter[0], ppCenter[1], ppCenter[2]);
            for (int i = 0; i < 9; i++) p->rotation[i] = ppRotation[i];
            Poses.Add((IntPtr)p);
            return p;
        }

        /// <summary>Adds a target at a 3D position; pType is cpe.entity_type_t.</summary>
        public cpe.entity_t* AddTarget(cpe.entity_type_t pType, int pId, float pX, float pY, float pZ)
        {
            cpe.entity_t* e = (cpe.entity_t*)Alloc(sizeof(cpe.entity_t));
            e->type = pType;
            e->id = pId;
            e->position = new tvmet.f(pX, pY, pZ);
            Entities.Add((IntPtr)e);
            return e;
        }

        /// <summary>Adds a scale bar between two targets, with its nominal length.</summary>
        public cpe.entity_t* AddScaleBar(int pId, int pFirstId, int pSecondId, double pLength, bool pCoded)
        {
            cpe.entity_t* e = (cpe.entity_t*)Alloc(sizeof(cpe.entity_t));
            e->type = cpe.entity_type_t.ScaleBar;
            e->id = pId;
            e->first_id = pFirstId;
            e->second_id = pSecondId;
            e->length = pLength;
            e->is_coded = pCoded;
            ScaleBars.Add((IntPtr)e);
            // The project's configuration lists it too (selected, named by its id).
            cpe.configuration* c = &Glue->config;
            if (c->scale_bar_count < cpe.MaxScaleBars)
            {
                int i = c->scale_bar_count++;
                c->scale_bar_id[i] = pId;
                c->scale_bar_first[i] = pFirstId;
                c->scale_bar_second[i] = pSecondId;
                c->scale_bar_length[i] = pLength;
                c->scale_bar_selected[i] = 1;
                c->SetScaleBarName(i, "Bar " + pId);
            }
            return e;
        }

        /// <summary>Records that a photo sees a target at an image position.</summary>
        public void AddObservation(int pPoseId, int pEntityId, float pX, float pY)
        {
            Observations.Add(new ObservationState { PoseId = pPoseId, EntityId = pEntityId, X = pX, Y = pY });
            cpe.entity_t* e = FindEntity(pEntityId);
            if (e != null) e->observation_count++;
        }

        /// <summary>Adds a reference frame (origin, then three unit axes as rows) to the project and its configuration.</summary>
        public void AddReferenceFrame(int pId, float[] ppOrigin, float[] ppAxes)
        {
            ReferenceFrames.Add(new ReferenceFrameState { Id = pId, Origin = ppOrigin, Axes = ppAxes });
            cpe.configuration* c = &Glue->config;
            if (c->reference_frame_count < cpe.MaxReferenceFrames) c->reference_frame_id[c->reference_frame_count++] = pId;
        }

        public cpe.entity_t* FindEntity(int pId)
        {
            foreach (IntPtr p in Entities)
                if (((cpe.entity_t*)p)->id == pId) return (cpe.entity_t*)p;
            return null;
        }

        public cpe.pose_t* FindPose(int pId)
        {
            foreach (IntPtr p in Poses)
                if (((cpe.pose_t*)p)->mId == pId) return (cpe.pose_t*)p;
            return null;
        }

        public void Notify(string ppEvent, uint pData)
        {
            if (Manager != null) Manager.Notify(ppEvent, pData);
        }
    }

    public class ObservationState
    {
        public int PoseId;
        public int EntityId;
        public float X;
        public float Y;
    }

    /// <summary>A reference frame the project holds: an id, its origin and three unit axes.</summary>
    public class ReferenceFrameState
    {
        public int Id;
        public float[] Origin = new float[3];
        public float[] Axes = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };
    }

    /// <summary>Managed state of the photogrammetry manager: its session, the callbacks it was handed, the sensor and licence answers.</summary>
    public unsafe class PhotogrammetryManagerState
    {
        public PhotogrammetrySessionState Session;
        public readonly Dictionary<string, IntPtr> Callbacks = new Dictionary<string, IntPtr>();
        public bool AcquisitionStarted;
        public bool SensorInitialized;
        public string ConfigurationKey = "";
        public string PhotoAcquisitionProcess = "";

        public void AttachSession(PhotogrammetrySessionState ppSession)
        {
            Session = ppSession;
            if (ppSession != null) ppSession.Manager = this;
        }

        /// <summary>Calls the callback attached under that name (an UnmanagedCallback whose leading handle holds its delegate).</summary>
        public void Notify(string ppEvent, uint pData)
        {
            IntPtr lCallback;
            if (Callbacks.TryGetValue(ppEvent, out lCallback) && lCallback != IntPtr.Zero)
            {
                Delegate lDelegate = Native.State<Delegate>(*(IntPtr*)lCallback);
                if (lDelegate != null) lDelegate.DynamicInvoke(pData);
            }
        }
    }
}

namespace tvmet
{
    /// <summary>Three packed floats (12 bytes), the engine's float vector.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct f
    {
        public float x, y, z;
        public f(float pX, float pY, float pZ) { x = pX; y = pY; z = pZ; }
    }
}

namespace MathLib
{
    /// <summary>The engine's math library: a point moved by a rotation (3x3, rows) and a translation.</summary>
    public static unsafe partial class Transform
    {
        public static tvmet.f Apply(float* ppRotation, tvmet.f pTranslation, float pX, float pY, float pZ)
        {
            return new tvmet.f(
                ppRotation[0] * pX + ppRotation[1] * pY + ppRotation[2] * pZ + pTranslation.x,
                ppRotation[3] * pX + ppRotation[4] * pY + ppRotation[5] * pZ + pTranslation.y,
                ppRotation[6] * pX + ppRotation[7] * pY + ppRotation[8] * pZ + pTranslation.z);
        }
    }
}

/// <summary>The engine's C API and data types as the GUI names them (cpe.X, and Photogrammetry.cpp.X through its subclass).</summary>
public unsafe partial class cpe
{
    public enum status_t
    {
        Measure_Unmeasured = 0,
        Measure_Removed = 1,
        Measure_Bad = 2,
        Measure_Poor = 3,
        Measure_Good = 4,
        GSTATE_INVALID = Measure_Bad,
        GSTATE_FAIR = Measure_Poor,
        GSTATE_GOOD = Measure_Good,
    }

    public enum entity_type_t { Uncoded = 0, T7 = 1, GB8 = 2, ScaleBar = 3 }

    public enum finalization_status_t { Finalization_Unmeasured = 0, Finalization_Removed, Finalization_Bad, Finalization_Poor, Finalization_Good, Finalization_Failed, Finalization_OutOfMemory }

    public enum measurement_t { Measurement_NonNullResidual = 0, Measurement_NonDegenerateResidual = 1, Measurement_XyzLengthMaximum = 2, Measurement_Count = 3 }

    public enum PhotoAcquisitionMessage : uint { Sensor_OperationCommandNotSupported = 1, Sensor_PhotoAcquisitionFailed = 2, Sensor_ConnectionReestablished = 3 }

    public enum camera_system_t { camera_system_none = 0 }

    public enum calib_request_t { calib_none = 0, calib_interior = 1 }

    public struct id_t { public uint value; }

    /// <summary>A photo: its id and state (second int is the id, as the GUI reads it), its gray image and its camera pose.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct pose_t
    {
        public int type;
        public int mId;
        public int mStatus;
        public int mWarnFeatureCountMismatch;
        public byte* image;
        public int image_width;
        public int image_height;
        public tvmet.f center;
        public fixed float rotation[9];
        public int id { get { return mId; } }
    }

    /// <summary>A target or scale bar (second int is the id, as the GUI reads it).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct entity_t
    {
        public entity_type_t type;
        public int id;
        public int is_highlighted;
        public int is_deactivated;
        public bool is_selected;
        public status_t status;
        public tvmet.f position;
        public tvmet.f deviation;
        public int observation_count;
        public int first_id;
        public int second_id;
        public double length;
        public bool is_coded;
    }

    /// <summary>Model feature, 2D feature and 3D feature kinds: an entity laid out first.</summary>
    public struct v { public entity_t entity; }
    public struct u { public entity_t entity; }
    public struct ab { public entity_t entity; }

    [StructLayout(LayoutKind.Sequential)]
    public struct camera_t
    {
        public double focal_length, resolution_x, resolution_y, film_x, film_y;
        public fixed double distortion[10];
        public double image_pixel_center_x, image_pixel_center_y, film_offset_x, film_offset_y;
        public uint setting, lens_model;
    }

    public struct detection_const_t { public double area_threshold, area_floor, radius2_mult, cross_ratio_error, target_dist_error; }
    public struct status_limits_t { public double low_pose_cov, high_pose_cov, low_angle, high_angle, img_error_max, low_sxyz, high_sxyz; }
    public struct standoff_t { public double best_dist, half_range; }

    /// <summary>A native path string.</summary>
    public struct path_t
    {
        public fixed sbyte data[260];
        public sbyte* c_str() { fixed (sbyte* p = data) { return p; } }
        public void Set(string ppText)
        {
            fixed (sbyte* p = data)
            {
                int i = 0;
                for (; ppText != null && i < ppText.Length && i < 259; i++) p[i] = (sbyte)ppText[i];
                p[i] = 0;
            }
        }
    }

    public const int MaxScaleBars = 32;
    public const int MaxReferenceFrames = 16;

    /// <summary>The photogrammetry configuration: plain values, scale bars and reference frame ids included, copied by value.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct configuration
    {
        public bool diagnostic, lengthy_timing;
        public int num_threads;
        public double thr_threshold, thr_amin, thr_amax, aspect_ratio, area_ratio, spd_tgtsz_ul, spd_glrms_ul, gray_nonT;
        public detection_const_t t7_const, gb8_const;
        public double max_outlier_ratio, fit_max_correspondence_error;
        public int upper_bound_on_batch_matches, upper_bound_on_batch_iterative_constructions;
        public double epipolar_dist_thr, trifocal_dist_thr, trifocal_matchings_ratio_thr, reproj_dist_thr;
        public int usable_obs_count_upper_bound;
        public double xyz_tolerance;
        public int detections_count_thr;
        public calib_request_t calib_request;
        public bool usable_outliers, cov_computation, bestfit_scaling, bestfit_robust_estm;
        public int iter_max;
        public double outlier_rejection_limit, bundle_tol;
        public int bundle_detections_count_thr;
        public double image_rms_thr, xyz_cov_trace_sqr_thr, length_max_deviation_thr;
        public status_limits_t init_status, final_status;
        public standoff_t standoff_range;
        public path_t folder;
        public int scale_bar_count;
        public fixed int scale_bar_id[MaxScaleBars];
        public fixed int scale_bar_first[MaxScaleBars];
        public fixed int scale_bar_second[MaxScaleBars];
        public fixed double scale_bar_length[MaxScaleBars];
        public fixed byte scale_bar_selected[MaxScaleBars];
        public fixed sbyte scale_bar_name[MaxScaleBars * 32];
        public int reference_frame_count;
        public fixed int reference_frame_id[MaxReferenceFrames];
        public int reference_frame_selected;

        public string GetScaleBarName(int pIndex)
        {
            fixed (sbyte* p = scale_bar_name) { return new string(p + pIndex * 32); }
        }

        public void SetScaleBarName(int pIndex, string ppName)
        {
            fixed (sbyte* p = scale_bar_name)
            {
                int i = 0;
                for (; ppName != null && i < ppName.Length && i < 31; i++) p[pIndex * 32 + i] = (sbyte)ppName[i];
                p[pIndex * 32 + i] = 0;
            }
        }
    }

    /// <summary>The project's applied configuration.</summary>
    public struct configuration_glue { public configuration config; }

    public struct measure_status
    {
        public finalization_status_t status;
        public fixed int elemental_status_values[(int)measurement_t.Measurement_Count];
        public status_t* elemental_status { get { fixed (int* p = elemental_status_values) { return (status_t*)p; } } }
    }

    public partial struct session { public IntPtr mHandle; }
    public partial struct database
    {
        public IntPtr mHandle;
        public camera_t* camera_get(camera_system_t pSystem) { fixed (database* p = &this) { return State(p).Camera; } }
    }
    public partial struct selection_t { public IntPtr mHandle; }
    public partial struct pose_controller_t { public IntPtr mHandle; }

    public static camera_system_t* camera_system_none = (camera_system_t*)PhotogrammetrySessionState.Alloc(sizeof(camera_system_t));

    public static PhotogrammetrySessionState State(void* ppHandleStruct) { return Native.Of<PhotogrammetrySessionState>(ppHandleStruct); }

    public static uint image_collection_get_image_count(database* ppDatabase) { return (uint)State(ppDatabase).Poses.Count; }

    /// <summary>Counts the targets of one kind (coded counts T7 and GB8).</summary>
    public static int database_get_feature_count(database* ppDatabase, bool pCoded)
    {
        int lCount = 0;
        foreach (IntPtr p in State(ppDatabase).Entities)
        {
            entity_t* e = (entity_t*)p;
            if (e->status != status_t.Measure_Removed && (e->type != entity_type_t.Uncoded) == pCoded) lCount++;
        }
        return lCount;
    }

    /// <summary>The model features (targets) of the database, by index; null past the end.</summary>
    public static v* database_get_model_feature(database* ppDatabase, int pIndex)
    {
        List<IntPtr> l = State(ppDatabase).Entities;
        return pIndex < l.Count ? (v*)l[pIndex] : null;
    }

    /// <summary>The 3D features (scale bars) of the database, by index; null past the end.</summary>
    public static ab* database_get_feature3d(database* ppDatabase, int pIndex)
    {
        List<IntPtr> l = State(ppDatabase).ScaleBars;
        return pIndex < l.Count ? (ab*)l[pIndex] : null;
    }

    /// <summary>2D features: detections not yet tied to a target; this stand-in holds none.</summary>
    public static u* database_get_feature2d(database* ppDatabase, int pIndex) { return null; }

    /// <summary>The observations that a pose has of targets: count, then entity id and image position by index.</summary>
    public static int pose_get_observation_count(database* ppDatabase, pose_t* ppPose)
    {
        int lCount = 0;
        foreach (ObservationState o in State(ppDatabase).Observations) if (o.PoseId == ppPose->mId) lCount++;
        return lCount;
    }

    public static entity_t* pose_get_observation(database* ppDatabase, pose_t* ppPose, int pIndex, float* prX, float* prY)
    {
        PhotogrammetrySessionState s = State(ppDatabase);
        foreach (ObservationState o in s.Observations)
        {
            if (o.PoseId == ppPose->mId && pIndex-- == 0)
            {
                *prX = o.X; *prY = o.Y;
                return s.FindEntity(o.EntityId);
            }
        }
        return null;
    }

    public static entity_t* database_find_entity(database* ppDatabase, int pId) { return State(ppDatabase).FindEntity(pId); }

    public static pose_t* database_find_pose(database* ppDatabase, int pId) { return State(ppDatabase).FindPose(pId); }

    /// <summary>The photos of the database, by index; null past the end.</summary>
    public static pose_t* database_get_pose(database* ppDatabase, int pIndex)
    {
        List<IntPtr> l = State(ppDatabase).Poses;
        return pIndex < l.Count ? (pose_t*)l[pIndex] : null;
    }

    public static void configuration_glue_replace_and_reset(configuration* ppDestination, configuration_glue* ppGlue) { *ppDestination = ppGlue->config; }

    /// <summary>Applies a configuration to the project: the engine resets the photogrammetry around it.</summary>
    public static void configuration_glue_apply(PhotogrammetryProject* ppProject, configuration* ppSource)
    {
        PhotogrammetrySessionState s = State(ppProject);
        s.Notify("ResetRequested", 0);
        s.Glue->config = *ppSource;
        s.Notify("ResetCompleted", 0);
    }
}

/// <summary>The short native name the GUI compares ids with.</summary>
public static partial class cpg
{
    public const uint ENTITY_INVALID_ID = 0xFFFFFFFF;
}

/// <summary>The photogrammetry manager: its session, callbacks and sensor, behind the handle.</summary>
public unsafe partial struct PhotogrammetryManager
{
    public IntPtr mHandle;

    PhotogrammetryManagerState State() { fixed (PhotogrammetryManager* p = &this) { return Native.Of<PhotogrammetryManagerState>(p); } }

    public PhotogrammetryProject* GetProject() { PhotogrammetrySessionState s = State().Session; return s == null ? null : s.Project; }

    /// <summary>The selected photo as an entity (its second int is the pose id), or null.</summary>
    public void* selected_image_entity { get { PhotogrammetrySessionState s = State().Session; return s == null ? null : s.SelectedPose; } }

    /// <summary>The first selected entity (its second int is the id), or null.</summary>
    public void* selection_list { get { PhotogrammetrySessionState s = State().Session; return (s == null || s.Selection.Count == 0) ? null : (void*)s.Selection[0]; } }

    public int selection_count { get { PhotogrammetrySessionState s = State().Session; return s == null ? 0 : s.Selection.Count; } }

    public void AdjustCameraPreviousVertex() { StepPose(-1); }
    public void AdjustCameraNextVertex() { StepPose(1); }

    /// <summary>Removes the selected photo.</summary>
    public void DeleteCameraVertex()
    {
        PhotogrammetrySessionState s = State().Session;
        if (s != null && s.SelectedPose != null) Photogrammetry.cpp.Photogrammetry_RemovePose(s.Session, (uint)s.SelectedPose->mId);
    }

    void StepPose(int pStep)
    {
        PhotogrammetrySessionState s = State().Session;
        if (s == null || s.Poses.Count == 0) return;
        int lIndex = s.SelectedPose == null ? 0 : s.Poses.IndexOf((IntPtr)s.SelectedPose) + pStep;
        if (lIndex >= 0 && lIndex < s.Poses.Count) PhotogrammetryNative.SelectPose(s.PoseController, (cpe.pose_t*)s.Poses[lIndex], false, false);
    }

    /// <summary>Makes a manager over a session (null for none).</summary>
    public static PhotogrammetryManager* Create(PhotogrammetrySessionState ppSession)
    {
        PhotogrammetryManagerState lState = new PhotogrammetryManagerState();
        lState.AttachSession(ppSession);
        return Native.New<PhotogrammetryManager>(lState);
    }
}

/// <summary>The project of a session, behind the handle.</summary>
public unsafe partial struct PhotogrammetryProject
{
    public IntPtr mHandle;

    PhotogrammetrySessionState State() { fixed (PhotogrammetryProject* p = &this) { return Native.Of<PhotogrammetrySessionState>(p); } }

    public cpe.configuration_glue* GetConfigurationGlue() { return State().Glue; }

    /// <summary>Non-null when the project holds reference frames.</summary>
    public void* GetReferences() { return State().ReferenceFrames.Count > 0 ? State().Project : null; }

    public cpe.camera_t* get_camera() { return State().Camera; }
}

namespace Photogrammetry
{
    /// <summary>The engine's C API under its other spelling: every cpe type and function, plus the session functions.</summary>
    public unsafe partial class cpp : cpe
    {
        public class Point { public class cpp { [StructLayout(LayoutKind.Sequential)] public struct PositioningFeature { public entity_type_t type; public int id; public int is_highlighted; public int is_deactivated; public bool is_selected; public status_t status; } } }

        public class Entity
        {
            public class cpp
            {
                public struct Edge { public entity_type_t type; public int id; public int is_highlighted; public int is_deactivated; public bool is_selected; public status_t status; }
                public struct LineArc { public entity_type_t type; public int id; public int is_highlighted; public int is_deactivated; public bool is_selected; public status_t status; }
                public struct ScaleBar { public entity_type_t type; public int id; public int is_highlighted; public int is_deactivated; public bool is_selected; public status_t status; }
                public struct Keypoint { public entity_type_t type; public int id; public int is_highlighted; public int is_deactivated; public bool is_selected; public status_t status; }
            }
        }

        static PhotogrammetryManagerState M(PhotogrammetryManager* p) { return Native.Of<PhotogrammetryManagerState>(p); }

        static void Attach(PhotogrammetryManager* p, string ppName, void* ppCallback) { M(p).Callbacks[ppName] = (IntPtr)ppCallback; }

        public static void PhotogrammetryManager_AttachAcquisitionStartedCallback(PhotogrammetryManager* p, void* c) { Attach(p, "AcquisitionStarted", c); }
        public static void PhotogrammetryManager_AttachAcquisitionStoppedCallback(PhotogrammetryManager* p, void* c) { Attach(p, "AcquisitionStopped", c); }
        public static void PhotogrammetryManager_AttachPhotoAcquisitionMessageCallback(PhotogrammetryManager* p, void* c) { Attach(p, "PhotoAcquisitionMessage", c); }
        public static void PhotogrammetryManager_AttachAssociationStartedCallback(PhotogrammetryManager* p, void* c) { Attach(p, "AssociationStarted", c); }
        public static void PhotogrammetryManager_AttachAssociationCompletedCallback(PhotogrammetryManager* p, void* c) { Attach(p, "AssociationCompleted", c); }
        public static void PhotogrammetryManager_AttachFinalizationCompletedCallback(PhotogrammetryManager* p, void* c) { Attach(p, "FinalizationCompleted", c); }
        public static void PhotogrammetryManager_AttachImageAddedCallback(PhotogrammetryManager* p, void* c) { Attach(p, "ImageAdded", c); }
        public static void PhotogrammetryManager_AttachAssociationDoneCallback(PhotogrammetryManager* p, void* c) { Attach(p, "AssociationDone", c); }
        public static void PhotogrammetryManager_AttachSelectedPoseChangedCallback(PhotogrammetryManager* p, void* c) { Attach(p, "SelectedPoseChanged", c); }
        public static void PhotogrammetryManager_AttachSelectedEntityChangedCallback(PhotogrammetryManager* p, void* c) { Attach(p, "SelectedEntityChanged", c); }
        public static void PhotogrammetryManager_AttachResetRequestedCallback(PhotogrammetryManager* p, void* c) { Attach(p, "ResetRequested", c); }
        public static void PhotogrammetryManager_AttachResetCompletedCallback(PhotogrammetryManager* p, void* c) { Attach(p, "ResetCompleted", c); }
        public static void PhotogrammetryManager_AttachEntitiesStateChangedCallback(PhotogrammetryManager* p, void* c) { Attach(p, "EntitiesStateChanged", c); }

        public static session* PhotogrammetryManager_GetPhotogrammetrySession(PhotogrammetryManager* p) { PhotogrammetrySessionState s = M(p).Session; return s == null ? null : s.Session; }
        public static bool PhotogrammetryManager_IsAcquisitionStarted(PhotogrammetryManager* p) { return M(p).AcquisitionStarted; }
        public static bool PhotogrammetryManager_IsSensorInitialized(PhotogrammetryManager* p) { return M(p).SensorInitialized; }
        /// <summary>No camera is here: connecting leaves the sensor uninitialized.</summary>
        public static void PhotogrammetryManager_ConnectCamera(PhotogrammetryManager* p) { }
        public static void PhotogrammetryManager_StartAcquisition(PhotogrammetryManager* p) { M(p).AcquisitionStarted = true; M(p).Notify("AcquisitionStarted", 0); }
        public static void PhotogrammetryManager_StopAcquisition(PhotogrammetryManager* p) { M(p).AcquisitionStarted = false; M(p).Notify("AcquisitionStopped", 0); }
        /// <summary>No licence is installed here: the check refuses.</summary>
        public static bool PhotogrammetryManager_IsLicenseValid(PhotogrammetryManager* p) { return false; }
        public static sbyte* PhotogrammetryManager_GetPhotoAcquisitionProcess(PhotogrammetryManager* p) { return Str(M(p).PhotoAcquisitionProcess); }
        public static sbyte* Photogrammetry_GetConfigurationKey(PhotogrammetryManager* p) { return Str(M(p).ConfigurationKey); }

        /// <summary>A native copy of a string (kept for the life of the process, as the engine's own strings are).</summary>
        static sbyte* Str(string ppText) { return (sbyte*)Marshal.StringToHGlobalAnsi(ppText); }

        public static pose_t* Photogrammetry_GetSelectedPose(session* s) { return State(s).SelectedPose; }
        public static database* Photogrammetry_GetDatabase(session* s) { return State(s).Database; }
        public static configuration* Photogrammetry_GetConfiguration(session* s) { return &State(s).Glue->config; }
        public static sbyte* Photogrammetry_GetSensorId(session* s) { return Str(State(s).SensorId); }
        public static sbyte* Configuration_GetTemporaryPath(configuration* c) { return c->folder.c_str(); }
        public static void Photogrammetry_EnableTimingStatistics(session* s) { State(s).Glue->config.diagnostic = true; }
        public static void Photogrammetry_DisableTimingStatistics(session* s) { State(s).Glue->config.diagnostic = false; }
        public static bool Calibration_GetAreInteriorEstimated(session* s) { return State(s).InteriorEstimated; }
        public static bool Photogrammetry_GetIsEmpty(session* s) { return State(s).Poses.Count == 0; }
        public static bool Photogrammetry_IsAssociationStarted(session* s) { return State(s).AssociationStarted; }
        public static bool Photogrammetry_HasMinimumRequirementsForFinalization(session* s) { return State(s).Poses.Count > 0 && State(s).ScaleBars.Count > 0; }
        /// <summary>No bundle adjustment is here: finalizing reports a failed measure.</summary>
        public static void Photogrammetry_FinalizeModel(session* s, bool pFull, bool* ppStopRequested)
        {
            State(s).LastMeasureStatus->status = finalization_status_t.Finalization_Failed;
            State(s).FinalizationSucceeded = false;
            State(s).Notify("FinalizationCompleted", 0);
        }
        public static bool Photogrammetry_FinalizationSucceeded(session* s) { return State(s).FinalizationSucceeded; }
        public static measure_status* Photogrammetry_GetLastMeasureStatus(session* s) { return State(s).LastMeasureStatus; }
        public static void Photogrammetry_AddCalibrationToConfiguration(session* s) { State(s).InteriorEstimated = false; }
        public static void Photogrammetry_SetIsOffline(session* s, bool pOffline) { State(s).IsOffline = pOffline; }
        public static void Photogrammetry_SetProgressIndicator(session* s, void* ppIndicator) { State(s).ProgressIndicator = ppIndicator; }

        /// <summary>Makes a reference frame from the first three selected targets (origin, x towards the second, xy plane through the third); -1 without three.</summary>
        public static int Photogrammetry_AddReferenceFrame(session* s)
        {
            PhotogrammetrySessionState st = State(s);
            if (st.Selection.Count < 3) return -1;
            tvmet.f a = ((entity_t*)st.Selection[0])->position, b = ((entity_t*)st.Selection[1])->position, c = ((entity_t*)st.Selection[2])->position;
            float[] x = Unit(b.x - a.x, b.y - a.y, b.z - a.z);
            float[] w = { c.x - a.x, c.y - a.y, c.z - a.z };
            float[] z = Unit(x[1] * w[2] - x[2] * w[1], x[2] * w[0] - x[0] * w[2], x[0] * w[1] - x[1] * w[0]);
            float[] y = { z[1] * x[2] - z[2] * x[1], z[2] * x[0] - z[0] * x[2], z[0] * x[1] - z[1] * x[0] };
            int lId = 1;
            foreach (ReferenceFrameState f in st.ReferenceFrames) lId = Math.Max(lId, f.Id + 1);
            st.AddReferenceFrame(lId, new[] { a.x, a.y, a.z }, new[] { x[0], x[1], x[2], y[0], y[1], y[2], z[0], z[1], z[2] });
            return lId;
        }

        static float[] Unit(float pX, float pY, float pZ)
        {
            float n = (float)Math.Sqrt(pX * pX + pY * pY + pZ * pZ);
            return n == 0 ? new float[] { 0, 0, 0 } : new[] { pX / n, pY / n, pZ / n };
        }

        public static void Photogrammetry_DeselectAll(session* s) { NativeMethods.SetSelection(State(s), new List<IntPtr>()); }

        public static void Photogrammetry_ReverseSelection(session* s)
        {
            List<IntPtr> l = new List<IntPtr>();
            foreach (IntPtr e in State(s).Entities) if (!State(s).Selection.Contains(e)) l.Add(e);
            NativeMethods.SetSelection(State(s), l);
        }

        public static void Photogrammetry_RemovePose(session* s, uint pPoseId)
        {
            PhotogrammetrySessionState st = State(s);
            pose_t* p = st.FindPose((int)pPoseId);
            if (p == null) return;
            st.Poses.Remove((IntPtr)p);
            foreach (ObservationState o in st.Observations)
            {
                entity_t* e = o.PoseId == (int)pPoseId ? st.FindEntity(o.EntityId) : null;
                if (e != null) e->observation_count--;
            }
            st.Observations.RemoveAll(o => o.PoseId == (int)pPoseId);
            if (st.SelectedPose == p) { st.SelectedPose = null; st.Notify("SelectedPoseChanged", 0); }
        }

        /// <summary>Removes several poses: the ids run until cpg.ENTITY_INVALID_ID.</summary>
        public static void Photogrammetry_RemovePose(session* s, id_t* prPoseId)
        {
            for (id_t* p = prPoseId; p->value != cpg.ENTITY_INVALID_ID; p++) Photogrammetry_RemovePose(s, p->value);
        }
    }
}

/// <summary>Pose controller: the selected photo.</summary>
public static unsafe partial class PhotogrammetryNative
{
    public static cpe.pose_controller_t* GetPoseController(PhotogrammetryManager* p)
    {
        PhotogrammetrySessionState s = Native.Of<PhotogrammetryManagerState>(p).Session;
        return s == null ? null : s.PoseController;
    }

    public static cpe.pose_t* GetSelectedPose(cpe.pose_controller_t* c) { return cpe.State(c).SelectedPose; }

    /// <summary>Selects a photo; pCenter asks the viewer to look from it (the notification's data).</summary>
    public static void SelectPose(cpe.pose_controller_t* c, cpe.pose_t* ppPose, bool pCenter, bool pAdd)
    {
        PhotogrammetrySessionState s = cpe.State(c);
        if (s.SelectedPose == ppPose) return;
        s.SelectedPose = ppPose;
        s.Notify("SelectedPoseChanged", pCenter ? 1u : 0u);
    }
}

/// <summary>Entity selection of a session.</summary>
public static unsafe partial class NativeMethods
{
    public static cpe.selection_t* GetSelection(PhotogrammetryManager* p)
    {
        PhotogrammetrySessionState s = Native.Of<PhotogrammetryManagerState>(p).Session;
        return s == null ? null : s.SelectionHandle;
    }

    public static cpe.entity_t* GetFirstSelectedEntity(cpe.selection_t* ppSelection)
    {
        PhotogrammetrySessionState s = cpe.State(ppSelection);
        s.SelectionCursor = 0;
        return GetNextSelectedEntity(ppSelection);
    }

    public static cpe.entity_t* GetNextSelectedEntity(cpe.selection_t* ppSelection)
    {
        PhotogrammetrySessionState s = cpe.State(ppSelection);
        return s.SelectionCursor < s.Selection.Count ? (cpe.entity_t*)s.Selection[s.SelectionCursor++] : null;
    }

    /// <summary>Selects one entity alone (pCenter is passed on as the notification's data).</summary>
    public static void SelectEntity(cpe.selection_t* ppSelection, cpe.entity_t* ppEntity, bool pCenter)
    {
        SetSelection(cpe.State(ppSelection), new List<IntPtr> { (IntPtr)ppEntity }, pCenter ? 1u : 0u);
    }

    /// <summary>Selects a set of entities.</summary>
    public static void SelectEntities(cpe.selection_t* ppSelection, List<IntPtr> ppEntities)
    {
        SetSelection(cpe.State(ppSelection), ppEntities, 0);
    }

    public static void DeactivateSelectedEntities(cpe.selection_t* ppSelection) { SetDeactivated(cpe.State(ppSelection), 1); }
    public static void ActivateSelectedEntities(cpe.selection_t* ppSelection) { SetDeactivated(cpe.State(ppSelection), 0); }

    /// <summary>Deleted entities stay in memory marked removed and highlighted, so lists that hold them drop them.</summary>
    public static void DeleteSelectedEntities(cpe.selection_t* ppSelection)
    {
        PhotogrammetrySessionState s = cpe.State(ppSelection);
        foreach (IntPtr p in s.Selection)
        {
            ((cpe.entity_t*)p)->status = cpe.status_t.Measure_Removed;
            ((cpe.entity_t*)p)->is_highlighted = 1;
            ((cpe.entity_t*)p)->is_selected = false;
        }
        s.Entities.RemoveAll(p => s.Selection.Contains(p));
        s.Selection.Clear();
        s.Notify("EntitiesStateChanged", 0);
        s.Notify("SelectedEntityChanged", 0);
    }

    static void SetDeactivated(PhotogrammetrySessionState s, int pValue)
    {
        foreach (IntPtr p in s.Selection) ((cpe.entity_t*)p)->is_deactivated = pValue;
        s.Notify("EntitiesStateChanged", 0);
    }

    internal static void SetSelection(PhotogrammetrySessionState s, List<IntPtr> ppEntities, uint pData = 0)
    {
        foreach (IntPtr p in s.Selection) ((cpe.entity_t*)p)->is_selected = false;
        s.Selection.Clear();
        foreach (IntPtr p in ppEntities) { ((cpe.entity_t*)p)->is_selected = true; s.Selection.Add(p); }
        s.Notify("SelectedEntityChanged", pData);
    }
}

/// <summary>What the draw commands read from the engine: copies of poses, targets, scale bars and frames.</summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe partial struct CameraPose
{
    public int id;
    public cpe.status_t status;
    public bool is_selected;
    public tvmet.f center;
    public fixed float rotation[9];
}

[StructLayout(LayoutKind.Sequential)]
public unsafe partial struct CodedTargetToDraw
{
    public int id;
    public cpe.status_t status;
    public bool is_selected;
    public int is_deactivated;
    public tvmet.f position;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe partial struct UncodedTarget
{
    public int id;
    public cpe.status_t status;
    public bool is_selected;
    public int is_deactivated;
    public tvmet.f position;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe partial struct ScaleBarToDraw
{
    public int id;
    public cpe.status_t status;
    public bool is_selected;
    public tvmet.f first;
    public tvmet.f second;
    public double length;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe partial struct ReferenceFrameToDraw
{
    public int id;
    public bool is_active;
    public tvmet.f origin;
    public fixed float axes[9];
}

/// <summary>Native vectors: a block of elements and their count.</summary>
public unsafe partial struct CameraPoseVector { public CameraPose* mData; public int mCount; public int size() { return mCount; } public CameraPose* at(int i) { return mData + i; } }
public unsafe partial struct CodedTargetVector { public CodedTargetToDraw* mData; public int mCount; public int size() { return mCount; } public CodedTargetToDraw* at(int i) { return mData + i; } }
public unsafe partial struct UncodedTargetVector { public UncodedTarget* mData; public int mCount; public int size() { return mCount; } public UncodedTarget* at(int i) { return mData + i; } }
public unsafe partial struct CodedScaleBarVector { public ScaleBarToDraw* mData; public int mCount; public int size() { return mCount; } public ScaleBarToDraw* at(int i) { return mData + i; } }
public unsafe partial struct UncodedScaleBarVector { public ScaleBarToDraw* mData; public int mCount; public int size() { return mCount; } public ScaleBarToDraw* at(int i) { return mData + i; } }
public unsafe partial struct ReferenceFrameVector { public ReferenceFrameToDraw* mData; public int mCount; public int size() { return mCount; } public ReferenceFrameToDraw* at(int i) { return mData + i; } }
public unsafe partial struct PositionVector { public tvmet.f* mData; public int mCount; public int size() { return mCount; } public tvmet.f* at(int i) { return mData + i; } }

/// <summary>Fills and frees the draw vectors.</summary>
public static unsafe partial class NativeModule
{
    struct VectorBlock { public void* mData; public int mCount; }

    static void* NewVector<T>(List<T> ppItems) where T : unmanaged
    {
        VectorBlock* v = (VectorBlock*)PhotogrammetrySessionState.Alloc(sizeof(VectorBlock));
        T* lData = (T*)PhotogrammetrySessionState.Alloc(Math.Max(1, ppItems.Count) * sizeof(T));
        for (int i = 0; i < ppItems.Count; i++) lData[i] = ppItems[i];
        v->mData = lData;
        v->mCount = ppItems.Count;
        return v;
    }

    static void FreeVector(void* ppVector)
    {
        VectorBlock* v = (VectorBlock*)ppVector;
        Marshal.FreeHGlobal((IntPtr)v->mData);
        v->mData = null;
        v->mCount = 0;
    }

    static PhotogrammetrySessionState S(PhotogrammetryManager* p) { return Native.Of<PhotogrammetryManagerState>(p).Session; }

    public static CameraPoseVector* GetCameraPoses(PhotogrammetryManager* p)
    {
        List<CameraPose> l = new List<CameraPose>();
        foreach (IntPtr i in S(p).Poses)
        {
            cpe.pose_t* lPose = (cpe.pose_t*)i;
            CameraPose c = new CameraPose { id = lPose->mId, status = (cpe.status_t)lPose->mStatus, is_selected = (lPose == S(p).SelectedPose), center = lPose->center };
            for (int k = 0; k < 9; k++) c.rotation[k] = lPose->rotation[k];
            l.Add(c);
        }
        return (CameraPoseVector*)NewVector(l);
    }

    static List<CodedTargetToDraw> Targets(PhotogrammetryManager* p, bool pCoded)
    {
        List<CodedTargetToDraw> l = new List<CodedTargetToDraw>();
        foreach (IntPtr i in S(p).Entities)
        {
            cpe.entity_t* e = (cpe.entity_t*)i;
            if ((e->type != cpe.entity_type_t.Uncoded) == pCoded)
                l.Add(new CodedTargetToDraw { id = e->id, status = e->status, is_selected = e->is_selected, is_deactivated = e->is_deactivated, position = e->position });
        }
        return l;
    }

    public static CodedTargetVector* GetCodedTargets(PhotogrammetryManager* p) { return (CodedTargetVector*)NewVector(Targets(p, true)); }

    /// <summary>UncodedTarget has the layout of CodedTargetToDraw.</summary>
    public static UncodedTargetVector* GetUncodedTargets(PhotogrammetryManager* p) { return (UncodedTargetVector*)NewVector(Targets(p, false)); }

    static List<ScaleBarToDraw> ScaleBars(PhotogrammetryManager* p, bool pCoded)
    {
        List<ScaleBarToDraw> l = new List<ScaleBarToDraw>();
        foreach (IntPtr i in S(p).ScaleBars)
        {
            cpe.entity_t* e = (cpe.entity_t*)i;
            cpe.entity_t* a = S(p).FindEntity(e->first_id);
            cpe.entity_t* b = S(p).FindEntity(e->second_id);
            if (e->is_coded == pCoded && a != null && b != null)
                l.Add(new ScaleBarToDraw { id = e->id, status = e->status, is_selected = e->is_selected, first = a->position, second = b->position, length = e->length });
        }
        return l;
    }

    public static CodedScaleBarVector* GetCodedScaleBars(PhotogrammetryManager* p) { return (CodedScaleBarVector*)NewVector(ScaleBars(p, true)); }
    public static UncodedScaleBarVector* GetUncodedScaleBars(PhotogrammetryManager* p) { return (UncodedScaleBarVector*)NewVector(ScaleBars(p, false)); }

    /// <summary>The frames of the project; the one the configuration selects is active.</summary>
    public static ReferenceFrameVector* GetReferenceFrames(PhotogrammetryManager* p)
    {
        PhotogrammetrySessionState s = S(p);
        cpe.configuration* c = &s.Glue->config;
        // Index 0 of the frame choice is the project's own frame; index k is reference_frame_id[k - 1].
        int lActiveId = (c->reference_frame_selected > 0 && c->reference_frame_selected <= c->reference_frame_count) ? c->reference_frame_id[c->reference_frame_selected - 1] : -1;
        List<ReferenceFrameToDraw> l = new List<ReferenceFrameToDraw>();
        foreach (ReferenceFrameState f in s.ReferenceFrames)
        {
            ReferenceFrameToDraw d = new ReferenceFrameToDraw { id = f.Id, is_active = (f.Id == lActiveId), origin = new tvmet.f(f.Origin[0], f.Origin[1], f.Origin[2]) };
            for (int k = 0; k < 9; k++) d.axes[k] = f.Axes[k];
            l.Add(d);
        }
        return (ReferenceFrameVector*)NewVector(l);
    }

    /// <summary>Centres of the photos that see an entity.</summary>
    public static PositionVector* GetPosesObservingEntity(PhotogrammetryManager* p, int pEntityId)
    {
        List<tvmet.f> l = new List<tvmet.f>();
        foreach (ObservationState o in S(p).Observations)
        {
            cpe.pose_t* lPose = S(p).FindPose(o.PoseId);
            if (o.EntityId == pEntityId && lPose != null) l.Add(lPose->center);
        }
        return (PositionVector*)NewVector(l);
    }

    /// <summary>Positions of the entities a photo sees.</summary>
    public static PositionVector* GetEntitiesObservedByPose(PhotogrammetryManager* p, int pPoseId)
    {
        List<tvmet.f> l = new List<tvmet.f>();
        foreach (ObservationState o in S(p).Observations)
        {
            cpe.entity_t* e = S(p).FindEntity(o.EntityId);
            if (o.PoseId == pPoseId && e != null) l.Add(e->position);
        }
        return (PositionVector*)NewVector(l);
    }

    public static void DestroyCameraPoseVector(CameraPoseVector* v) { FreeVector(v); }
    public static void DestroyCodedTargetVector(CodedTargetVector* v) { FreeVector(v); }
    public static void DestroyUncodedTargetVector(UncodedTargetVector* v) { FreeVector(v); }
    public static void DestroyCodedScaleBarVector(CodedScaleBarVector* v) { FreeVector(v); }
    public static void DestroyUncodedScaleBarVector(UncodedScaleBarVector* v) { FreeVector(v); }
    public static void DestroyReferenceFrameVector(ReferenceFrameVector* v) { FreeVector(v); }
    public static void DestroyPositionVector(PositionVector* v) { FreeVector(v); }

    /// <summary>C++ delete of what the functions above allocated.</summary>
    public static void delete(void* p) { Marshal.FreeHGlobal((IntPtr)p); }
}
