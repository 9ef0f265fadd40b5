/*
 * Helpers that turn entities of a scan section and integer type codes into text for the UI.
 * Index-based overloads get the entity pointer from the primary section with
 * NativeEntities.GetEntity and pass it to the pointer-based overloads of the same name. The
 * *ToString methods map codes to localized strings through one lazily created ResourceManager over
 * the ProcessGui.StringTable resources. Codes that a switch does not list give an empty string.
 * Point and residual values are converted from millimetres into the current length unit before
 * formatting, while axis vectors are printed as raw components.
 */
using System;
using System.Text;
using Vx.clEntity2; // was: using Utilities; the engine's entity types (Point, EntityBase) stand in Vx.clEntity2
using UtilitiesGui;
using tvmet;
using System.Resources;
using System.Reflection;

public unsafe partial class EntityUtilities
{
    /// <summary>
    /// Nested holder for the shared resource manager that every label lookup in this class goes
    /// through.
    /// </summary>
    public class StringTable
    {
        /// <summary>
        /// Creates the manager on the first call and returns the same instance on later calls. The
        /// base name is resolved against resources embedded in the executing assembly.
        /// </summary>
        public static ResourceManager GetResourceManager()
        {
            if (mpResourceManager == null)
            {
                mpResourceManager = new ResourceManager("ProcessGui.StringTable", System.Reflection.Assembly.GetExecutingAssembly());
            }
            return mpResourceManager;
        }

        private static ResourceManager mpResourceManager = null;
    }

    /// <summary>
    /// Resolves the index to an entity pointer in the primary section and reuses the pointer
    /// overload, so both paths name an entity the same way.
    /// </summary>
    public static string GetEntityName(uint pIndex, void* ppPrimarySection)
    {
        return EntityUtilities.GetEntityName(NativeEntities.GetEntity((ScanSection*)ppPrimarySection, pIndex), ppPrimarySection);
    }

    public static string GetEntityName(void* ppEntity, void* ppPrimarySection)
    {
        // Passes true as the third argument; a caller that needs false has to call the
        // three-argument overload directly.
        return EntityUtilities.GetEntityName(ppEntity, ppPrimarySection, true);
    }
    /// <summary>
    /// Same index-to-pointer resolution as GetEntityName, handed to the pointer overload.
    /// </summary>
    public static string GetNewEntityName(uint pIndex, void* ppPrimarySection)
    {
        return EntityUtilities.GetNewEntityName(NativeEntities.GetEntity((ScanSection*)ppPrimarySection, pIndex), ppPrimarySection);
    }

    public static void RenameEntity(uint pIndex, string ppNewName, void* ppPrimarySection)
    {
        // Resolves the index to an entity in the primary section; the pointer overload then does
        // the renaming.
        EntityUtilities.RenameEntity(NativeEntities.GetEntity((ScanSection*)ppPrimarySection, pIndex), ppNewName, ppPrimarySection);
    }

    /// <summary>
    /// Renames only the first selected primitive met while walking the section. Later selected
    /// entities keep their names, and nothing happens when the section has no primitive or none is
    /// selected.
    /// </summary>
    public static void RenameSelectedEntity(string ppNewName, void* ppPrimarySection)
    {
        // GetNextEntity takes only the section, so the position of the walk is kept outside this
        // method between calls. GetFirstEntity therefore has to start the walk before the loop.
        EntityBase* lpEntity = NativeEntities.GetFirstEntity((ScanSection*)ppPrimarySection, EntityType.Type.Primitive);
        if (lpEntity != null)
        {
            while (lpEntity != null)
            {
                // *** check the selected states
                if (NativeEntities.IsSelected(lpEntity))
                {
                    EntityUtilities.RenameEntity(lpEntity, ppNewName, ppPrimarySection);
                    // Stops at the first match so the new name is given to one entity only.
                    break;
                }

                // Returns null after the last primitive, which ends the loop.
                lpEntity = NativeEntities.GetNextEntity((ScanSection*)ppPrimarySection); // *** go to next valid entity 
            }
        }
    }





    /// <summary>
    /// Maps a property code to its localized label. Code 2 and any code outside 0 to 8 fall through
    /// to the empty string.
    /// </summary>
    public static string PropertyTypeToString(System.Int32 pType)
    {
        switch (pType)
        {
            case 0: // *** PropertyType.Diameter
                return StringTable.GetResourceManager().GetString("EntityPropertyTypeDiameter");
            case 1: // *** PropertyType.Reference
                return StringTable.GetResourceManager().GetString("EntityPropertyTypeReferenceType");
            case 2: // *** PropertyType.Angle
                // Angle has no label here, so it ends in the empty string after the switch.
                break;
            case 3: // *** PropertyType.Length
				return StringTable.GetResourceManager().GetString("EntityPropertyTypeLength");
            case 4: // *** PropertyType.LengthX
				return StringTable.GetResourceManager().GetString("EntityPropertyTypeLengthX");
            case 5: // *** PropertyType.LengthY
				return StringTable.GetResourceManager().GetString("EntityPropertyTypeLengthY");
            case 6: // *** PropertyType.LengthZ
				return StringTable.GetResourceManager().GetString("EntityPropertyTypeLengthZ");
            case 7: // *** PropertyType.PointCount
				return StringTable.GetResourceManager().GetString("EntityPropertyTypePointCount");
            case 8: // *** PropertyType.Close
				return StringTable.GetResourceManager().GetString("EntityPropertyTypeClose");
			default:
				break;
        }

        // Unknown codes give an empty label instead of an exception.
        return ""; // *** should not be reached
    }

    /// <summary>
    /// Only origin (0) and center (1) have labels. The center text uses the general EntityCenter
    /// key, not a point-type key.
    /// </summary>
    public static System.String PointTypeToString(System.Int32 pType)
    {
        switch (pType)
        {
            case 0: // *** PointType.Origin
				return StringTable.GetResourceManager().GetString("EntityPointTypeOrigin");
            case 1: // *** PointType.Center
				return StringTable.GetResourceManager().GetString("EntityCenter");
        }
        return ""; // *** should not be reached
    }

    /// <summary>
    /// Example: a vector of (1, 2, 3) mm is converted component by component with
    /// MillimeterToLengthUnit. Each value is formatted with the micro format of the current unit,
    /// giving "(x; y; z) " followed by the unit symbol.
    /// </summary>
    public static System.String PointToString(void* ppPoint)
    {
        // Reads three consecutive floats from the vector returned for the point, so that vector
        // must hold at least three components.
        float* lpVector = (float*)NativeEntities.GetPointVector((Point*)ppPoint);

        System.Double x = UtilitiesGui.UnitsManager.MillimeterToLengthUnit(lpVector[0]);
        System.Double y = UtilitiesGui.UnitsManager.MillimeterToLengthUnit(lpVector[1]);
        System.Double z = UtilitiesGui.UnitsManager.MillimeterToLengthUnit(lpVector[2]);

        return "(" + x.ToString(UtilitiesGui.UnitsManager.LengthUnitMicroFormat()) + "; "
                    + y.ToString(UtilitiesGui.UnitsManager.LengthUnitMicroFormat()) + "; "
                    + z.ToString(UtilitiesGui.UnitsManager.LengthUnitMicroFormat()) + ") "
                    + UtilitiesGui.UnitsManager.LengthUnitSymbol();

    }

    /// <summary>
    /// Axis codes 0 to 4 are mapped; any other code gives the empty string.
    /// </summary>
    public static String AxisTypeToString(Int32 pType)
    {
        switch (pType)
        {
            case 0: // *** AxeType.Direction
				return StringTable.GetResourceManager().GetString("EntityAxeTypeDirection");
            case 1: // *** AxeType.Normal
				return StringTable.GetResourceManager().GetString("EntityAxeTypeNormal");
            case 2: // *** AxeType.X
				return StringTable.GetResourceManager().GetString("EntityAxeTypeX");
            case 3: // *** AxeType.Y
				return StringTable.GetResourceManager().GetString("EntityAxeTypeY");
            case 4: // *** AxeType.Z
				return StringTable.GetResourceManager().GetString("EntityAxeTypeZ");
        }
        return ""; // *** should not be reached
    }

    public static System.String AxisToString(void* ppAxe)
    {
        // Unlike PointToString, no unit conversion is done. The components are shown as they are
        // with four decimals and the current culture's separator, for example "(0.0000; 0.0000;
        // 1.0000)" for the vector 0, 0, 1.
        float* lpVector = (float*)NativeEntities.GetAxisVector((Axis*)ppAxe);

        return "(" + lpVector[0].ToString("0.0000") + "; "
                    + lpVector[1].ToString("0.0000") + "; "
                    + lpVector[2].ToString("0.0000") + ")";
    }

    /// <summary>
    /// Plane codes start at 1, so 0 and anything above 5 give the empty string.
    /// </summary>
    public static System.String PlaneTypeToString(System.Int32 pType)
    {
        switch (pType)
        {
            case 1: // *** PlaneType.XY
				return StringTable.GetResourceManager().GetString("EntityPlaneTypeXY");
            case 2: // *** PlaneType.XZ
				return StringTable.GetResourceManager().GetString("EntityPlaneTypeXZ");
            case 3: // *** PlaneType.YZ
				return StringTable.GetResourceManager().GetString("EntityPlaneTypeYZ");
            case 4: // *** PlaneType.NormalPlane
				return StringTable.GetResourceManager().GetString("EntityPlaneTypeNormalPlane");
            case 5: // *** PlaneType.PointNormal
				return StringTable.GetResourceManager().GetString("EntityPlaneTypePointNormal");
        }
        return ""; // *** should not be reached
    }


    /// <summary>
    /// Returns the empty string for any code, as DistanceTypeToString, LineTypeToString and
    /// ReferenceTypeToString also do.
    /// </summary>
    public static System.String SphereTypeToString(System.Int32 pType)
    {
        return "";
    }


    /// <summary>
    /// Only codes 1 and 2 are mapped, and their resource keys use the EntityPlaneType prefix.
    /// </summary>
    public static System.String CircleTypeToString(System.Int32 pType)
    {
        switch (pType)
        {
            case 1: // *** CircleType.End1
				return StringTable.GetResourceManager().GetString("EntityPlaneTypeEnd1");
            case 2: // *** CircleType.End2
				return StringTable.GetResourceManager().GetString("EntityPlaneTypeEnd2");
        }

        return ""; // *** should not be reached
    }


    public static System.String DistanceTypeToString(System.Int32 pType)
    {
        return "";
    }

    public static System.String LineTypeToString(System.Int32 pType)
    {
        return "";
    }

    public static System.String ReferenceTypeToString(System.Int32 pType)
    {
        return "";
    }

    /// <summary>
    /// Residual codes 0 to 6 are mapped; anything else gives the empty string.
    /// </summary>
    public static System.String ResidualTypeToString(System.Int32 pType)
    {
        switch (pType)
        {
            case 0: // *** ResidualType.StandardDeviation
				return StringTable.GetResourceManager().GetString("EntityResidualTypeStandardDeviationError");
            case 1: // *** ResidualType.Circularity
				return StringTable.GetResourceManager().GetString("EntityResidualTypeCircularityError");
            case 2:	// *** ResidualType.Planarity
				return StringTable.GetResourceManager().GetString("EntityResidualTypePlanarityError");
            case 3: // *** ResidualType.Sphericity
				return StringTable.GetResourceManager().GetString("EntityResidualTypeSphericityError");
            case 4: // *** ResidualType.Cylindricity
				return StringTable.GetResourceManager().GetString("EntityResidualTypeCylindricityError");
            case 5: // *** ResidualType.Linearity
				return StringTable.GetResourceManager().GetString("EntityResidualTypeLinearityError");
            case 6: // *** ResidualType.Maximal
				return StringTable.GetResourceManager().GetString("EntityResidualTypeMaximalError");
        }

        return ""; // *** should not be reached
    }

    /// <summary>
    /// The residual in millimetres is converted to the current length unit, formatted with that
    /// unit's micro format, and followed by a space and the unit symbol.
    /// </summary>
    public static String ResidualToString(System.Single pResidual)
    {
        System.Double lResidual = UtilitiesGui.UnitsManager.MillimeterToLengthUnit(pResidual);

        return lResidual.ToString(UtilitiesGui.UnitsManager.LengthUnitMicroFormat()) + " " + UtilitiesGui.UnitsManager.LengthUnitSymbol();
    }

    /// <summary>
    /// Message codes are sparse: 1 to 3, then groups that start at 1001, 2001, 3001, 4001, 5001,
    /// 6001, 7001 and 9001. Any code not listed, such as 0 or 8001, gives the empty string.
    /// </summary>
    public static string MessageToString(System.Int32 pMessage)
    {
        switch (pMessage)
        {
            case 1: // *** Message.GeneralFilterAllPoints
                return StringTable.GetResourceManager().GetString("EntityMessageGeneralFilterAllPoints");

            case 2: // *** Message.GeneralFilterTooRestrictive
                return StringTable.GetResourceManager().GetString("EntityMessageGeneralFilterTooRestrictive");

            case 3: // *** Message.ProbingAmbiguousProbingDirection
                // The lookup uses the key ProbeDirection, not the ProbingDirection spelling in the
                // case comment.
                return StringTable.GetResourceManager().GetString("EntityMessageProbingAmbiguousProbeDirection");

            case 1001: // *** Message.ReferenceLinePerpendicularToPlaneWarning
                return StringTable.GetResourceManager().GetString("EntityMessageReferenceLinePerpendicularToPlaneWarning");

            case 1002: // *** Message.ReferenceLinePerpendicularToPlaneError
                return StringTable.GetResourceManager().GetString("EntityMessageReferenceLinePerpendicularToPlaneError");

            case 2001: // *** Message.PlaneSelectionIsNotPlanar
                return StringTable.GetResourceManager().GetString("EntityMessagePlaneSelectionIsNotPlanar");

            case 2002: // *** Message.PlaneFilteredTooMuchPoints
                return StringTable.GetResourceManager().GetString("EntityMessagePlaneFilteredTooMuchPoints");

            case 3001: // *** Message.LineSelectionIsNotLinear
                return StringTable.GetResourceManager().GetString("EntityMessageLineSelectionIsNotLinear");

            case 3002: // *** Message.LineFilteredTooMuchPoints
                return StringTable.GetResourceManager().GetString("EntityMessageLineFilteredTooMuchPoints");

            case 3003: // *** Message.LinePlaneParallelWarning
                return StringTable.GetResourceManager().GetString("EntityMessageLinePlaneParallelWarning");

            case 3004: // *** Message.LinePlaneParallelError
                return StringTable.GetResourceManager().GetString("EntityMessageLinePlaneParallelError");

            case 3005: // *** Message.LineLinePerpendicularToPlaneWarning
                return StringTable.GetResourceManager().GetString("EntityMessageLineLinePerpendicularToPlaneWarning");

            case 3006: // *** Message.LineLinePerpendicularToPlaneError
                return StringTable.GetResourceManager().GetString("EntityMessageLineLinePerpendicularToPlaneError");

            case 4001: // *** Message.PointPlaneParallelWarning
                return StringTable.GetResourceManager().GetString("EntityMessagePointPlaneParallelWarning");

            case 4002: // *** Message.PointPlaneParallelError
                return StringTable.GetResourceManager().GetString("EntityMessagePointPlaneParallelError");

            case 4003: // *** Message.PointLineParallelWarning
                return StringTable.GetResourceManager().GetString("EntityMessagePointLineParallelWarning");

            case 4004: // *** Message.PointLineParallelError
                return StringTable.GetResourceManager().GetString("EntityMessagePointLineParallelError");

            case 4005: // *** Message.PointLineParallelToPlaneWarning
                return StringTable.GetResourceManager().GetString("EntityMessagePointLineParallelToPlaneWarning");

            case 4006: // *** Message.PointLineParallelToPlaneError
                return StringTable.GetResourceManager().GetString("EntityMessagePointLineParallelToPlaneError");

            case 5001: // *** Message.SphereSelectionIsNotSpherical
                return StringTable.GetResourceManager().GetString("EntityMessageSphereSelectionIsNotSpherical");

            case 5002: // *** Message.SphereFilteredTooMuchPoints
                return StringTable.GetResourceManager().GetString("EntityMessageSphereFilteredTooMuchPoints");

            case 6001: // *** Message.CylinderSelectionIsNotCylindrical
                return StringTable.GetResourceManager().GetString("EntityMessageCylinderSelectionIsNotCylindrical");

            case 6002: // *** Message.CylinderFilteredTooMuchPoints
                return StringTable.GetResourceManager().GetString("EntityMessageCylinderFilteredTooMuchPoints");

            case 7001: // *** Message.CircleSelectionIsNotCircular
                return StringTable.GetResourceManager().GetString("EntityMessageCircleSelectionIsNotCircular");

            case 7002: // *** Message.CircleFilteredTooMuchPoints
                return StringTable.GetResourceManager().GetString("EntityMessageCircleFilteredTooMuchPoints");

            case 7003: // *** Message.CircleFacetsSelectionWithoutEdge
                return StringTable.GetResourceManager().GetString("EntityMessageCircleFacetsSelectionWithoutEdge");

            case 9001: // *** Message.VxPolylineFacetsSelectionWithoutEdge
                return StringTable.GetResourceManager().GetString("EntityMessageVxPolylineFacetsSelectionWithoutEdge");
        }

        return ""; // *** should not be reached
    }

}
