/*
 * Keeps one process-wide set of current display units for length, volume, angle, temperature and
 * pressure, and turns values and labels into and out of those units. A lazily created singleton
 * holds the current unit for each quantity. Nearly every static member first creates that
 * singleton if it is absent, then switches on the stored unit to pick a label, a numeric format
 * string, a decimal count or a conversion factor. Each such member has an overload that takes the
 * unit explicitly and never touches the singleton. Conversions go between the chosen unit and one
 * fixed base per quantity: millimeters, square millimeters, cubic meters, degrees or radians,
 * Celsius, and MPa. The length, angle, temperature and pressure setters raise UnitsChanged only
 * when the value really changes; volume has no setter and follows the length unit.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Resources;
namespace UtilitiesGui
{
	/// <summary>
	/// The constructor is private, so the only instance is the one held in spInstance, created by
	/// Instance or by the first static call that needs it; callers mostly use the static members
	/// and rarely touch the object directly.
	/// </summary>
	public class UnitsManager : IDisposable
	{
		/// <summary>
		/// Values start at 0 and follow declaration order. Count is not a unit but the number of
		/// real units, 5. Every lookup below sends Count to its Invalid label, a factor of 1.0, or
		/// the input value unchanged.
		/// </summary>
		public enum LengthUnit : int
		{
			Millimeter = 0,
			Centimeter,
			Meter,
			Inch,
			Foot,
			Count
		}

		/// <summary>
		/// Has no Count member and no setter of its own: SetLengthUnit derives it, picking Foot for
		/// Inch and Foot lengths and Meter otherwise. Meter here stands for a cubic unit, as the m³
		/// symbol field shows.
		/// </summary>
		public enum VolumeUnit : int
		{
			Meter = 0,
			Foot
		}

		/// <summary>
		/// One Clock unit is 30 degrees (sClockToDegree), so a full turn is 12 of them. Count
		/// equals 3 and maps to the fallbacks in every switch.
		/// </summary>
		public enum AngleUnit : int
		{
			Rad = 0,
			Degree,
			Clock,
			Count
		}

		/// <summary>
		/// Count equals 2; label lookups return the Invalid text for it and conversions return the
		/// input temperature unchanged.
		/// </summary>
		public enum TemperatureUnit : int
		{
			Celcius = 0,
			Fahrenheit,
			Count
		}

		/// <summary>
		/// Count equals 2; it falls through every switch to the Invalid label, a factor of 1.0 or
		/// the unchanged pressure.
		/// </summary>
		public enum PressionUnit : int
		{
			MPa = 0,
			Psi,
			Count
		}

		/// <summary>
		/// Handlers take no arguments, so a listener must call back into the getters, such as
		/// GetLengthUnit or LengthUnitSymbol, to learn what changed.
		/// </summary>
		public delegate void UnitsChangedDelegate();
		/// <summary>
		/// Subscribers are stored on the singleton, so they attach through Instance.UnitsChanged.
		/// The static setters invoke the list synchronously after the new unit is stored, which
		/// lets handlers read the new value straight away.
		/// </summary>
		public event UnitsChangedDelegate UnitsChanged;

		/// <summary>
		/// Copies the delegate into a local before the null test, so a handler removed between the
		/// test and the call cannot turn the call into a null dereference.
		/// </summary>
		protected void raise_UnitsChanged()
		{
			UnitsChangedDelegate evt = UnitsChanged;
			if (evt != null)
				evt();
		}

		/// <summary>
		/// Creates the singleton on first read with the same null check that every parameterless
		/// static accessor repeats, so Instance and those accessors all share one object.
		/// </summary>
		public static UnitsManager Instance
		{
			get
			{
				if (spInstance == null)
					spInstance = new UnitsManager();
				return spInstance;
			}
		}

		/// <summary>Cleaning up any resources being used.</summary>
		protected virtual void Dispose(bool disposing)
		{
			// Only the disposing path does work, by calling ReleaseResources; a false argument
			// does nothing.
			if (disposing)
			{
				ReleaseResources();
			}
		}

		/// <summary>Cleans up any resources being used.</summary>
		public void Dispose()
		{
			// Dispose leaves spInstance set, so later static calls keep using this same object.
			Dispose(true);
			// Tells the runtime not to run a finalizer for this object, since cleanup has already
			// run.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Returns Millimeter until SetLengthUnit is called, because the constructor starts there.
		/// </summary>
		public static LengthUnit GetLengthUnit()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			return spInstance.mLengthUnit;
		}

		/// <summary>
		/// Setting the value that is already current does nothing: the volume unit is left alone
		/// and no event fires.
		/// </summary>
		public static void SetLengthUnit(LengthUnit pUnit)
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			if (spInstance.mLengthUnit != pUnit)
			{
				spInstance.mLengthUnit = pUnit;
				// Volume follows the length system. Inch or Foot gives cubic feet; any other
				// value, Count included, gives cubic meters.
				switch (pUnit)
				{
					case LengthUnit.Foot:
					case LengthUnit.Inch:
						spInstance.mVolumeUnit = UnitsManager.VolumeUnit.Foot;
						break;
					default:
						spInstance.mVolumeUnit = UnitsManager.VolumeUnit.Meter;
						break;
				}
				// Fires once for both the length change and the derived volume change, after both
				// fields are written, so handlers see a matching pair.
				UnitsChangedDelegate evt = spInstance.UnitsChanged;
				if (evt != null)
					evt();
			}
		}

		/// <summary>
		/// The constructor may have replaced these label fields with resource strings; this
		/// overload makes sure it has run by creating the instance first.
		/// </summary>
		public static string LengthUnitName()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mLengthUnit)
			{
				case LengthUnit.Millimeter:
					return spLengthUnitMillimeterName;
				case LengthUnit.Centimeter:
					return spLengthUnitCentimeterName;
				case LengthUnit.Meter:
					return spLengthUnitMeterName;
				case LengthUnit.Inch:
					return spLengthUnitInchName;
				case LengthUnit.Foot:
					return spLengthUnitFootName;
			}
			// Reached only for Count or an integer cast to LengthUnit that matches no case.
			return spLengthUnitInvalidName;
		}

		/// <summary>
		/// Does not create the singleton. If it runs before any instance exists, it returns the
		/// hard-coded initializer text rather than the resource text.
		/// </summary>
		public static string LengthUnitName(LengthUnit pUnit)
		{
			switch (pUnit)
			{
				case LengthUnit.Millimeter:
					return spLengthUnitMillimeterName;
				case LengthUnit.Centimeter:
					return spLengthUnitCentimeterName;
				case LengthUnit.Meter:
					return spLengthUnitMeterName;
				case LengthUnit.Inch:
					return spLengthUnitInchName;
				case LengthUnit.Foot:
					return spLengthUnitFootName;
			}
			return spLengthUnitInvalidName;
		}

		/// <summary>
		/// The same symbol fields feed AreaUnitSymbol, so changing a length symbol also changes the
		/// area label.
		/// </summary>
		public static string LengthUnitSymbol()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mLengthUnit)
			{
				case LengthUnit.Millimeter:
					return spLengthUnitMillimeterSymbol;
				case LengthUnit.Centimeter:
					return spLengthUnitCentimeterSymbol;
				case LengthUnit.Meter:
					return spLengthUnitMeterSymbol;
				case LengthUnit.Inch:
					return spLengthUnitInchSymbol;
				case LengthUnit.Foot:
					return spLengthUnitFootSymbol;
			}
			return spLengthUnitInvalidSymbol;
		}

		/// <summary>
		/// Explicit-unit form; like the other explicit overloads, its result does not depend on the
		/// current unit.
		/// </summary>
		public static string LengthUnitSymbol(LengthUnit pUnit)
		{
			switch (pUnit)
			{
				case LengthUnit.Millimeter:
					return spLengthUnitMillimeterSymbol;
				case LengthUnit.Centimeter:
					return spLengthUnitCentimeterSymbol;
				case LengthUnit.Meter:
					return spLengthUnitMeterSymbol;
				case LengthUnit.Inch:
					return spLengthUnitInchSymbol;
				case LengthUnit.Foot:
					return spLengthUnitFootSymbol;
			}
			return spLengthUnitInvalidSymbol;
		}

		/// <summary>
		/// The results are .NET custom numeric format strings. Each zero after the point is one
		/// fixed decimal, so "0.0000" renders 1.23456 mm as 1.2346.
		/// </summary>
		public static string LengthUnitMicroFormat()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mLengthUnit)
			{
				case LengthUnit.Millimeter:
					return spLengthUnitMillimeterMicroFormat;
				case LengthUnit.Centimeter:
					return spLengthUnitCentimeterMicroFormat;
				case LengthUnit.Meter:
					return spLengthUnitMeterMicroFormat;
				case LengthUnit.Inch:
					return spLengthUnitInchMicroFormat;
				case LengthUnit.Foot:
					return spLengthUnitFootMicroFormat;
			}
			return spLengthUnitInvalidMicroFormat;
		}

		/// <summary>
		/// Pair this with LengthUnitMicroFormatPrecision(pUnit); its number equals the decimal
		/// count of the string returned here.
		/// </summary>
		public static string LengthUnitMicroFormat(LengthUnit pUnit)
		{
			switch (pUnit)
			{
				case LengthUnit.Millimeter:
					return spLengthUnitMillimeterMicroFormat;
				case LengthUnit.Centimeter:
					return spLengthUnitCentimeterMicroFormat;
				case LengthUnit.Meter:
					return spLengthUnitMeterMicroFormat;
				case LengthUnit.Inch:
					return spLengthUnitInchMicroFormat;
				case LengthUnit.Foot:
					return spLengthUnitFootMicroFormat;
			}
			return spLengthUnitInvalidMicroFormat;
		}

		/// <summary>
		/// The Tiny tier has one decimal fewer than Micro for every length unit, for example
		/// "0.000" for Millimeter against "0.0000".
		/// </summary>
		public static string LengthUnitTinyFormat()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mLengthUnit)
			{
				case LengthUnit.Millimeter:
					return spLengthUnitMillimeterTinyFormat;
				case LengthUnit.Centimeter:
					return spLengthUnitCentimeterTinyFormat;
				case LengthUnit.Meter:
					return spLengthUnitMeterTinyFormat;
				case LengthUnit.Inch:
					return spLengthUnitInchTinyFormat;
				case LengthUnit.Foot:
					return spLengthUnitFootTinyFormat;
			}
			return spLengthUnitInvalidTinyFormat;
		}

		/// <summary>
		/// Explicit-unit form of the Tiny tier; the fallback "0.000" matches the Millimeter string.
		/// </summary>
		public static string LengthUnitTinyFormat(LengthUnit pUnit)
		{
			switch (pUnit)
			{
				case LengthUnit.Millimeter:
					return spLengthUnitMillimeterTinyFormat;
				case LengthUnit.Centimeter:
					return spLengthUnitCentimeterTinyFormat;
				case LengthUnit.Meter:
					return spLengthUnitMeterTinyFormat;
				case LengthUnit.Inch:
					return spLengthUnitInchTinyFormat;
				case LengthUnit.Foot:
					return spLengthUnitFootTinyFormat;
			}
			return spLengthUnitInvalidTinyFormat;
		}


		/// <summary>
		/// The Small tier keeps about a hundredth of a millimeter for metric units: mm "0.00", cm
		/// "0.000" and m "0.00000" all resolve 0.01 mm, while inch "0.000" resolves 0.0254 mm.
		/// </summary>
		public static string LengthUnitSmallFormat()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mLengthUnit)
			{
				case LengthUnit.Millimeter:
					return spLengthUnitMillimeterSmallFormat;
				case LengthUnit.Centimeter:
					return spLengthUnitCentimeterSmallFormat;
				case LengthUnit.Meter:
					return spLengthUnitMeterSmallFormat;
				case LengthUnit.Inch:
					return spLengthUnitInchSmallFormat;
				case LengthUnit.Foot:
					return spLengthUnitFootSmallFormat;
			}
			return spLengthUnitInvalidSmallFormat;
		}

		/// <summary>
		/// Explicit-unit form of the Small tier; the fallback "0.00" matches the Millimeter string.
		/// </summary>
		public static string LengthUnitSmallFormat(LengthUnit pUnit)
		{
			switch (pUnit)
			{
				case LengthUnit.Millimeter:
					return spLengthUnitMillimeterSmallFormat;
				case LengthUnit.Centimeter:
					return spLengthUnitCentimeterSmallFormat;
				case LengthUnit.Meter:
					return spLengthUnitMeterSmallFormat;
				case LengthUnit.Inch:
					return spLengthUnitInchSmallFormat;
				case LengthUnit.Foot:
					return spLengthUnitFootSmallFormat;
			}
			return spLengthUnitInvalidSmallFormat;
		}

		/// <summary>
		/// Medium formats have one decimal for mm, two for cm and inch, and three for m and ft. The
		/// matching counts come from the MediumFormatPrecision methods.
		/// </summary>
		public static string LengthUnitMediumFormat()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mLengthUnit)
			{
				case LengthUnit.Millimeter:
					return spLengthUnitMillimeterMediumFormat;
				case LengthUnit.Centimeter:
					return spLengthUnitCentimeterMediumFormat;
				case LengthUnit.Meter:
					return spLengthUnitMeterMediumFormat;
				case LengthUnit.Inch:
					return spLengthUnitInchMediumFormat;
				case LengthUnit.Foot:
					return spLengthUnitFootMediumFormat;
			}
			return spLengthUnitInvalidMediumFormat;
		}

		/// <summary>
		/// Explicit-unit form of the Medium tier; keep it in step with
		/// LengthUnitMediumFormatPrecision(pUnit).
		/// </summary>
		public static string LengthUnitMediumFormat(LengthUnit pUnit)
		{
			switch (pUnit)
			{
				case LengthUnit.Millimeter:
					return spLengthUnitMillimeterMediumFormat;
				case LengthUnit.Centimeter:
					return spLengthUnitCentimeterMediumFormat;
				case LengthUnit.Meter:
					return spLengthUnitMeterMediumFormat;
				case LengthUnit.Inch:
					return spLengthUnitInchMediumFormat;
				case LengthUnit.Foot:
					return spLengthUnitFootMediumFormat;
			}
			return spLengthUnitInvalidMediumFormat;
		}

		/// <summary>
		/// The Large tier drops to whole millimeters ("0"), so 1234.56 mm shows as 1235, while
		/// meters, inches and feet keep two decimals.
		/// </summary>
		public static string LengthUnitLargeFormat()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mLengthUnit)
			{
				case LengthUnit.Millimeter:
					return spLengthUnitMillimeterLargeFormat;
				case LengthUnit.Centimeter:
					return spLengthUnitCentimeterLargeFormat;
				case LengthUnit.Meter:
					return spLengthUnitMeterLargeFormat;
				case LengthUnit.Inch:
					return spLengthUnitInchLargeFormat;
				case LengthUnit.Foot:
					return spLengthUnitFootLargeFormat;
			}
			return spLengthUnitInvalidLargeFormat;
		}

		/// <summary>
		/// Explicit-unit form of the Large tier; the fallback "0" shows whole numbers.
		/// </summary>
		public static string LengthUnitLargeFormat(LengthUnit pUnit)
		{
			switch (pUnit)
			{
				case LengthUnit.Millimeter:
					return spLengthUnitMillimeterLargeFormat;
				case LengthUnit.Centimeter:
					return spLengthUnitCentimeterLargeFormat;
				case LengthUnit.Meter:
					return spLengthUnitMeterLargeFormat;
				case LengthUnit.Inch:
					return spLengthUnitInchLargeFormat;
				case LengthUnit.Foot:
					return spLengthUnitFootLargeFormat;
			}
			return spLengthUnitInvalidLargeFormat;
		}

		/// <summary>
		/// Returns the decimal count that matches LengthUnitMicroFormat for the same unit, from 4
		/// for Millimeter up to 6 for Meter and Foot. Editing one of the pair without the other
		/// makes them disagree.
		/// </summary>
		public static int LengthUnitMicroFormatPrecision()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mLengthUnit)
			{
				case LengthUnit.Millimeter:
					return sLengthUnitMillimeterMicroFormatPrecision;
				case LengthUnit.Centimeter:
					return sLengthUnitCentimeterMicroFormatPrecision;
				case LengthUnit.Meter:
					return sLengthUnitMeterMicroFormatPrecision;
				case LengthUnit.Inch:
					return sLengthUnitInchMicroFormatPrecision;
				case LengthUnit.Foot:
					return sLengthUnitFootMicroFormatPrecision;
			}
			return sLengthUnitInvalidMicroFormatPrecision;
		}

		/// <summary>
		/// Explicit-unit form; the Count fallback of 4 matches the fallback "0.0000" micro format.
		/// </summary>
		public static int LengthUnitMicroFormatPrecision(LengthUnit pUnit)
		{
			switch (pUnit)
			{
				case LengthUnit.Millimeter:
					return sLengthUnitMillimeterMicroFormatPrecision;
				case LengthUnit.Centimeter:
					return sLengthUnitCentimeterMicroFormatPrecision;
				case LengthUnit.Meter:
					return sLengthUnitMeterMicroFormatPrecision;
				case LengthUnit.Inch:
					return sLengthUnitInchMicroFormatPrecision;
				case LengthUnit.Foot:
					return sLengthUnitFootMicroFormatPrecision;
			}
			return sLengthUnitInvalidMicroFormatPrecision;
		}

		/// <summary>
		/// Same pairing for the Medium tier: 1, 2, 3, 2 and 3 for Millimeter, Centimeter, Meter,
		/// Inch and Foot.
		/// </summary>
		public static int LengthUnitMediumFormatPrecision()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mLengthUnit)
			{
				case LengthUnit.Millimeter:
					return sLengthUnitMillimeterMediumFormatPrecision;
				case LengthUnit.Centimeter:
					return sLengthUnitCentimeterMediumFormatPrecision;
				case LengthUnit.Meter:
					return sLengthUnitMeterMediumFormatPrecision;
				case LengthUnit.Inch:
					return sLengthUnitInchMediumFormatPrecision;
				case LengthUnit.Foot:
					return sLengthUnitFootMediumFormatPrecision;
			}
			return sLengthUnitInvalidMediumFormatPrecision;
		}

		/// <summary>
		/// Explicit-unit form; returns 1 for values that match no case, like the "0.0" fallback
		/// format.
		/// </summary>
		public static int LengthUnitMediumFormatPrecision(LengthUnit pUnit)
		{
			switch (pUnit)
			{
				case LengthUnit.Millimeter:
					return sLengthUnitMillimeterMediumFormatPrecision;
				case LengthUnit.Centimeter:
					return sLengthUnitCentimeterMediumFormatPrecision;
				case LengthUnit.Meter:
					return sLengthUnitMeterMediumFormatPrecision;
				case LengthUnit.Inch:
					return sLengthUnitInchMediumFormatPrecision;
				case LengthUnit.Foot:
					return sLengthUnitFootMediumFormatPrecision;
			}
			return sLengthUnitInvalidMediumFormatPrecision;
		}

		/// <summary>
		/// Multiplying a value in the current unit by this factor gives millimeters. Foot gives
		/// 304.8, so 2 ft becomes 609.6 mm.
		/// </summary>
		public static double LengthUnitToMillimeterFactor()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mLengthUnit)
			{
				case LengthUnit.Millimeter:
					return 1.0;
				case LengthUnit.Centimeter:
					return sCentimeterToMillimeter;
				case LengthUnit.Meter:
					return sMeterToMillimeter;
				case LengthUnit.Inch:
					return sInchToMillimeter;
				case LengthUnit.Foot:
					return sFootToMillimeter;
			}
			// Count or an unmatched value is treated as if it were already in millimeters.
			return 1.0;
		}

		/// <summary>
		/// Explicit-unit form, useful for a value stored with a unit other than the current one.
		/// </summary>
		public static double LengthUnitToMillimeterFactor(LengthUnit pUnit)
		{
			switch (pUnit)
			{
				case LengthUnit.Millimeter:
					return 1.0;
				case LengthUnit.Centimeter:
					return sCentimeterToMillimeter;
				case LengthUnit.Meter:
					return sMeterToMillimeter;
				case LengthUnit.Inch:
					return sInchToMillimeter;
				case LengthUnit.Foot:
					return sFootToMillimeter;
			}
			return 1.0;
		}

		/// <summary>
		/// The inverse of LengthUnitToMillimeterFactor for each unit: 25.4 mm times
		/// sMillimeterToInch (1/25.4) gives 1 inch.
		/// </summary>
		public static double MillimeterToLengthUnitFactor()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mLengthUnit)
			{
				case LengthUnit.Millimeter:
					return 1.0;
				case LengthUnit.Centimeter:
					return sMillimeterToCentimeter;
				case LengthUnit.Meter:
					return sMillimeterToMeter;
				case LengthUnit.Inch:
					return sMillimeterToInch;
				case LengthUnit.Foot:
					return sMillimeterToFoot;
			}
			return 1.0;
		}

		/// <summary>
		/// Explicit-unit form; Millimeter and any unmatched value give 1.0.
		/// </summary>
		public static double MillimeterToLengthUnitFactor(LengthUnit pUnit)
		{
			switch (pUnit)
			{
				case LengthUnit.Millimeter:
					return 1.0;
				case LengthUnit.Centimeter:
					return sMillimeterToCentimeter;
				case LengthUnit.Meter:
					return sMillimeterToMeter;
				case LengthUnit.Inch:
					return sMillimeterToInch;
				case LengthUnit.Foot:
					return sMillimeterToFoot;
			}
			return 1.0;
		}


		/// <summary>
		/// Applies the same factor directly. With Inch selected, 2.0 gives 50.8.
		/// </summary>
		public static double LengthUnitToMillimeter( double pLength)
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mLengthUnit)
			{
				case LengthUnit.Millimeter:
					return pLength;
				case LengthUnit.Centimeter:
					return sCentimeterToMillimeter * pLength;
				case LengthUnit.Meter:
					return sMeterToMillimeter * pLength;
				case LengthUnit.Inch:
					return sInchToMillimeter * pLength;
				case LengthUnit.Foot:
					return sFootToMillimeter * pLength;
			}
			return pLength;
		}

		/// <summary>
		/// Lets a caller convert a value tied to a stored unit that differs from the current one;
		/// unmatched units pass the value through.
		/// </summary>
		public static double LengthUnitToMillimeter(LengthUnit pUnit, double pLength)
		{
			switch (pUnit)
			{
				case LengthUnit.Millimeter:
					return pLength;
				case LengthUnit.Centimeter:
					return sCentimeterToMillimeter * pLength;
				case LengthUnit.Meter:
					return sMeterToMillimeter * pLength;
				case LengthUnit.Inch:
					return sInchToMillimeter * pLength;
				case LengthUnit.Foot:
					return sFootToMillimeter * pLength;
			}
			return pLength;
		}

		/// <summary>
		/// With Centimeter selected, 125 mm becomes 12.5. Converting there and back through
		/// LengthUnitToMillimeter returns the input, up to floating-point rounding.
		/// </summary>
		public static double MillimeterToLengthUnit(double pLength)
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mLengthUnit)
			{
				case LengthUnit.Millimeter:
					return pLength;
				case LengthUnit.Centimeter:
					return sMillimeterToCentimeter * pLength;
				case LengthUnit.Meter:
					return sMillimeterToMeter * pLength;
				case LengthUnit.Inch:
					return sMillimeterToInch * pLength;
				case LengthUnit.Foot:
					return sMillimeterToFoot * pLength;
			}
			return pLength;
		}

		/// <summary>
		/// Explicit-unit form of the millimeter-to-unit conversion; Millimeter and unmatched values
		/// pass through unchanged.
		/// </summary>
		public static double MillimeterToLengthUnit(LengthUnit pUnit, double pLength)
		{
			switch (pUnit)
			{
				case LengthUnit.Millimeter:
					return pLength;
				case LengthUnit.Centimeter:
					return sMillimeterToCentimeter * pLength;
				case LengthUnit.Meter:
					return sMillimeterToMeter * pLength;
				case LengthUnit.Inch:
					return sMillimeterToInch * pLength;
				case LengthUnit.Foot:
					return sMillimeterToFoot * pLength;
			}
			return pLength;
		}

		/// <summary>
		/// There is no separate area unit: the area label is always the current length unit
		/// squared.
		/// </summary>
		public static string AreaUnitSymbol()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			return AreaUnitSymbol(spInstance.mLengthUnit);
		}

		/// <summary>
		/// Builds the label from the length symbol fields, so resource-loaded symbols carry over to
		/// area labels.
		/// </summary>
		public static string AreaUnitSymbol(LengthUnit pUnit)
		{
			string areaUnit;
			switch (pUnit)
			{
				case LengthUnit.Millimeter:
					areaUnit = spLengthUnitMillimeterSymbol; break;
				case LengthUnit.Centimeter:
					areaUnit = spLengthUnitCentimeterSymbol; break;
				case LengthUnit.Meter:
					areaUnit = spLengthUnitMeterSymbol; break;
				case LengthUnit.Inch:
					areaUnit = spLengthUnitInchSymbol; break;
				case LengthUnit.Foot:
					areaUnit = spLengthUnitFootSymbol; break;
				// The default keeps areaUnit assigned on every path, which the compiler requires
				// before the concatenation below.
				default:
					areaUnit = spLengthUnitInvalidSymbol; break;
			}
			// Appends U+00B2, the superscript two, so "mm" becomes mm² and the fallback becomes
			// Invalid².
			return areaUnit + "\u00B2";
		}

		/// <summary>
		/// Uses squared factors rather than linear ones: 645.16 mm² times
		/// sSquareMillimeterToSquareInch gives 1.0 in², whereas the linear factor would give 25.4.
		/// </summary>
		public static double SquareMillimeterToAreaUnit(double pLength)
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mLengthUnit)
			{
				case LengthUnit.Millimeter:
					return pLength;
				case LengthUnit.Centimeter:
					return sSquareMillimeterToSquareCentimeter * pLength;
				case LengthUnit.Meter:
					return sSquareMillimeterToSquareMeter * pLength;
				case LengthUnit.Inch:
					return sSquareMillimeterToSquareInch * pLength;
				case LengthUnit.Foot:
					return sSquareMillimeterToSquareFoot * pLength;
			}
			return pLength;
		}

		/// <summary>
		/// pLength is scaled by the square of the linear factor; for Meter, 2,500,000 mm² becomes
		/// 2.5 m².
		/// </summary>
		public static double SquareMillimeterToAreaUnit(LengthUnit pUnit, double pLength)
		{
			switch (pUnit)
			{
				case LengthUnit.Millimeter:
					return pLength;
				case LengthUnit.Centimeter:
					return sSquareMillimeterToSquareCentimeter * pLength;
				case LengthUnit.Meter:
					return sSquareMillimeterToSquareMeter * pLength;
				case LengthUnit.Inch:
					return sSquareMillimeterToSquareInch * pLength;
				case LengthUnit.Foot:
					return sSquareMillimeterToSquareFoot * pLength;
			}
			return pLength;
		}

		/// <summary>
		/// Returns the unit derived by SetLengthUnit; the constructor starts it at Meter to match
		/// Millimeter.
		/// </summary>
		public static VolumeUnit GetVolumeUnit()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			return spInstance.mVolumeUnit;
		}

		/// <summary>
		/// Meter names a cubic unit here. The default label is "Cubic Meter", which the constructor
		/// replaces from resources.
		/// </summary>
		public static string VolumeUnitName()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mVolumeUnit)
			{
				case VolumeUnit.Meter:
					return spVolumeUnitMeterName;
				case VolumeUnit.Foot:
					return spVolumeUnitFootName;
			}
			return spVolumeUnitInvalidName;
		}

		/// <summary>
		/// Explicit-unit form; it returns the Invalid text for any value other than Meter or Foot.
		/// </summary>
		public static string VolumeUnitName(VolumeUnit pUnit)
		{
			switch (pUnit)
			{
				case VolumeUnit.Meter:
					return spVolumeUnitMeterName;
				case VolumeUnit.Foot:
					return spVolumeUnitFootName;
			}
			return spVolumeUnitInvalidName;
		}


		/// <summary>
		/// The default symbols carry U+00B3, the superscript three, as in m³ and ft³.
		/// </summary>
		public static string VolumeUnitSymbol()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mVolumeUnit)
			{
				case VolumeUnit.Meter:
					return spVolumeUnitMeterSymbol;
				case VolumeUnit.Foot:
					return spVolumeUnitFootSymbol;
			}
			return spVolumeUnitInvalidSymbol;
		}

		/// <summary>
		/// Explicit-unit form of the volume symbol lookup.
		/// </summary>
		public static string VolumeUnitSymbol(VolumeUnit pUnit)
		{
			switch (pUnit)
			{
				case VolumeUnit.Meter:
					return spVolumeUnitMeterSymbol;
				case VolumeUnit.Foot:
					return spVolumeUnitFootSymbol;
			}
			return spVolumeUnitInvalidSymbol;
		}

		/// <summary>
		/// Both volume units use six decimals at the Micro tier; only the fallback uses four.
		/// </summary>
		public static string VolumeUnitMicroFormat()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mVolumeUnit)
			{
				case VolumeUnit.Meter:
					return spVolumeUnitMeterMicroFormat;
				case VolumeUnit.Foot:
					return spVolumeUnitFootMicroFormat;
			}
			return spVolumeUnitInvalidMicroFormat;
		}

		/// <summary>
		/// Explicit-unit form; matches VolumeUnitMicroFormatPrecision(pUnit).
		/// </summary>
		public static string VolumeUnitMicroFormat(VolumeUnit pUnit)
		{
			switch (pUnit)
			{
				case VolumeUnit.Meter:
					return spVolumeUnitMeterMicroFormat;
				case VolumeUnit.Foot:
					return spVolumeUnitFootMicroFormat;
			}
			return spVolumeUnitInvalidMicroFormat;
		}


		/// <summary>
		/// Cubic meters get five decimals at the Small tier and cubic feet four.
		/// </summary>
		public static string VolumeUnitSmallFormat()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mVolumeUnit)
			{
				case VolumeUnit.Meter:
					return spVolumeUnitMeterSmallFormat;
				case VolumeUnit.Foot:
					return spVolumeUnitFootSmallFormat;
			}
			return spVolumeUnitInvalidSmallFormat;
		}

		/// <summary>
		/// Explicit-unit form of the Small volume format.
		/// </summary>
		public static string VolumeUnitSmallFormat(VolumeUnit pUnit)
		{
			switch (pUnit)
			{
				case VolumeUnit.Meter:
					return spVolumeUnitMeterSmallFormat;
				case VolumeUnit.Foot:
					return spVolumeUnitFootSmallFormat;
			}
			return spVolumeUnitInvalidSmallFormat;
		}

		/// <summary>
		/// Three decimals for either unit; VolumeUnitMediumFormatPrecision returns the same 3.
		/// </summary>
		public static string VolumeUnitMediumFormat()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mVolumeUnit)
			{
				case VolumeUnit.Meter:
					return spVolumeUnitMeterMediumFormat;
				case VolumeUnit.Foot:
					return spVolumeUnitFootMediumFormat;
			}
			return spVolumeUnitInvalidMediumFormat;
		}

		/// <summary>
		/// Explicit-unit form of the Medium volume format.
		/// </summary>
		public static string VolumeUnitMediumFormat(VolumeUnit pUnit)
		{
			switch (pUnit)
			{
				case VolumeUnit.Meter:
					return spVolumeUnitMeterMediumFormat;
				case VolumeUnit.Foot:
					return spVolumeUnitFootMediumFormat;
			}
			return spVolumeUnitInvalidMediumFormat;
		}

		/// <summary>
		/// Two decimals for both units; the fallback shows whole numbers.
		/// </summary>
		public static string VolumeUnitLargeFormat()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mVolumeUnit)
			{
				case VolumeUnit.Meter:
					return spVolumeUnitMeterLargeFormat;
				case VolumeUnit.Foot:
					return spVolumeUnitFootLargeFormat;
			}
			return spVolumeUnitInvalidLargeFormat;
		}

		/// <summary>
		/// Explicit-unit form of the Large volume format.
		/// </summary>
		public static string VolumeUnitLargeFormat(VolumeUnit pUnit)
		{
			switch (pUnit)
			{
				case VolumeUnit.Meter:
					return spVolumeUnitMeterLargeFormat;
				case VolumeUnit.Foot:
					return spVolumeUnitFootLargeFormat;
			}
			return spVolumeUnitInvalidLargeFormat;
		}

		/// <summary>
		/// 6 for both units, matching the six zeros of VolumeUnitMicroFormat.
		/// </summary>
		public static int VolumeUnitMicroFormatPrecision()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mVolumeUnit)
			{
				case VolumeUnit.Meter:
					return sVolumeUnitMeterMicroFormatPrecision;
				case VolumeUnit.Foot:
					return sVolumeUnitFootMicroFormatPrecision;
			}
			return sVolumeUnitInvalidMicroFormatPrecision;
		}

		/// <summary>
		/// Explicit-unit form; the fallback of 4 matches the fallback format "0.0000".
		/// </summary>
		public static int VolumeUnitMicroFormatPrecision(VolumeUnit pUnit)
		{
			switch (pUnit)
			{
				case VolumeUnit.Meter:
					return sVolumeUnitMeterMicroFormatPrecision;
				case VolumeUnit.Foot:
					return sVolumeUnitFootMicroFormatPrecision;
			}
			return sVolumeUnitInvalidMicroFormatPrecision;
		}

		/// <summary>
		/// 3 for both units, matching "0.000".
		/// </summary>
		public static int VolumeUnitMediumFormatPrecision()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mVolumeUnit)
			{
				case VolumeUnit.Meter:
					return sVolumeUnitMeterMediumFormatPrecision;
				case VolumeUnit.Foot:
					return sVolumeUnitFootMediumFormatPrecision;
			}
			return sVolumeUnitInvalidMediumFormatPrecision;
		}

		/// <summary>
		/// Explicit-unit form; the fallback of 1 matches "0.0".
		/// </summary>
		public static int VolumeUnitMediumFormatPrecision(VolumeUnit pUnit)
		{
			switch (pUnit)
			{
				case VolumeUnit.Meter:
					return sVolumeUnitMeterMediumFormatPrecision;
				case VolumeUnit.Foot:
					return sVolumeUnitFootMediumFormatPrecision;
			}
			return sVolumeUnitInvalidMediumFormatPrecision;
		}

		/// <summary>
		/// Converts the current volume unit to cubic meters: 1 ft³ is 0.028316846592 m³, which is
		/// exactly 0.3048 cubed.
		/// </summary>
		public static double VolumeUnitToMeterFactor()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mVolumeUnit)
			{
				case VolumeUnit.Meter:
					return 1.0;
				case VolumeUnit.Foot:
					return sCubicFootToCubicMeter;
			}
			return 1.0;
		}

		/// <summary>
		/// Explicit-unit form; Meter and unmatched values give 1.0.
		/// </summary>
		public static double VolumeUnitToMeterFactor(VolumeUnit pUnit)
		{
			switch (pUnit)
			{
				case VolumeUnit.Meter:
					return 1.0;
				case VolumeUnit.Foot:
					return sCubicFootToCubicMeter;
			}
			return 1.0;
		}

		/// <summary>
		/// 35.31466672148859 is the reciprocal of the cubic-foot factor, so the two multiply to 1
		/// within rounding.
		/// </summary>
		public static double MeterToVolumeUnitFactor()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mVolumeUnit)
			{
				case VolumeUnit.Meter:
					return 1.0;
				case VolumeUnit.Foot:
					return sCubicMeterToCubicFoot;
			}
			return 1.0;
		}

		/// <summary>
		/// Explicit-unit form of the cubic-meter-to-unit factor.
		/// </summary>
		public static double MeterToVolumeUnitFactor(VolumeUnit pUnit)
		{
			switch (pUnit)
			{
				case VolumeUnit.Meter:
					return 1.0;
				case VolumeUnit.Foot:
					return sCubicMeterToCubicFoot;
			}
			return 1.0;
		}

		/// <summary>
		/// pLength holds a volume in the current unit; with Foot selected, 10 ft³ gives about
		/// 0.2832 m³.
		/// </summary>
		public static double VolumeUnitToMeter( double pLength)
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mVolumeUnit)
			{
				case VolumeUnit.Meter:
					return pLength;
				case VolumeUnit.Foot:
					return sCubicFootToCubicMeter * pLength;
			}
			return pLength;
		}

		/// <summary>
		/// Explicit-unit form; unmatched units return the value unchanged.
		/// </summary>
		public static double VolumeUnitToMeter(VolumeUnit pUnit, double pLength)
		{
			switch (pUnit)
			{
				case VolumeUnit.Meter:
					return pLength;
				case VolumeUnit.Foot:
					return sCubicFootToCubicMeter * pLength;
			}
			return pLength;
		}

		/// <summary>
		/// With Foot selected, 100 m³ becomes about 3531.47 ft³.
		/// </summary>
		public static double MeterToVolumeUnit(double pLength)
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mVolumeUnit)
			{
				case VolumeUnit.Meter:
					return pLength;
				case VolumeUnit.Foot:
					return sCubicMeterToCubicFoot * pLength;
			}
			return pLength;
		}

		/// <summary>
		/// Explicit-unit form of the cubic-meter-to-unit conversion.
		/// </summary>
		public static double MeterToVolumeUnit(VolumeUnit pUnit, double pLength)
		{
			switch (pUnit)
			{
				case VolumeUnit.Meter:
					return pLength;
				case VolumeUnit.Foot:
					return sCubicMeterToCubicFoot * pLength;
			}
			return pLength;
		}

		/// <summary>
		/// Starts as Degree, as set by the constructor.
		/// </summary>
		public static AngleUnit GetAngleUnit()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			return spInstance.mAngleUnit;
		}

		/// <summary>
		/// Unlike SetLengthUnit, it touches no other field; the event fires only on an actual
		/// change.
		/// </summary>
		public static void SetAngleUnit(AngleUnit pUnit)
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			if (spInstance.mAngleUnit != pUnit)
			{
				spInstance.mAngleUnit = pUnit;
				// Same local-copy pattern as raise_UnitsChanged, so a handler removed at that
				// moment does not cause a null call.
				UnitsChangedDelegate evt = spInstance.UnitsChanged;
				if (evt != null)
					evt();
			}
		}

		/// <summary>
		/// Angle labels are never read from the resource table, so they keep their field
		/// initializer text.
		/// </summary>
		public static string AngleUnitName()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mAngleUnit)
			{
				case AngleUnit.Rad:
					return spAngleUnitRadName;
				case AngleUnit.Degree:
					return spAngleUnitDegreeName;
				case AngleUnit.Clock:
					return spAngleUnitClockName;
			}
			return spAngleUnitInvalidName;
		}

		/// <summary>
		/// Explicit-unit form of the angle name lookup.
		/// </summary>
		public static string AngleUnitName(AngleUnit pUnit)
		{
			switch (pUnit)
			{
				case AngleUnit.Rad:
					return spAngleUnitRadName;
				case AngleUnit.Degree:
					return spAngleUnitDegreeName;
				case AngleUnit.Clock:
					return spAngleUnitClockName;
			}
			return spAngleUnitInvalidName;
		}

		/// <summary>
		/// Degree uses U+00B0 alone, with no letters, while Clock uses h and Rad uses rad.
		/// </summary>
		public static string AngleUnitSymbol()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mAngleUnit)
			{
				case AngleUnit.Rad:
					return spAngleUnitRadSymbol;
				case AngleUnit.Degree:
					return spAngleUnitDegreeSymbol;
				case AngleUnit.Clock:
					return spAngleUnitClockSymbol;
			}
			return spAngleUnitInvalidSymbol;
		}

		/// <summary>
		/// Explicit-unit form of the angle symbol lookup.
		/// </summary>
		public static string AngleUnitSymbol(AngleUnit pUnit)
		{
			switch (pUnit)
			{
				case AngleUnit.Rad:
					return spAngleUnitRadSymbol;
				case AngleUnit.Degree:
					return spAngleUnitDegreeSymbol;
				case AngleUnit.Clock:
					return spAngleUnitClockSymbol;
			}
			return spAngleUnitInvalidSymbol;
		}

		/// <summary>
		/// All angle units share "0.00" today, so the switch only matters if one of those fields is
		/// changed.
		/// </summary>
		public static string AngleUnitSmallFormat()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mAngleUnit)
			{
				case AngleUnit.Rad:
					return spAngleUnitRadSmallFormat;
				case AngleUnit.Degree:
					return spAngleUnitDegreeSmallFormat;
				case AngleUnit.Clock:
					return spAngleUnitClockSmallFormat;
			}
			return spAngleUnitInvalidSmallFormat;
		}

		/// <summary>
		/// Explicit-unit form of the angle format lookup.
		/// </summary>
		public static string AngleUnitSmallFormat(AngleUnit pUnit)
		{
			switch (pUnit)
			{
				case AngleUnit.Rad:
					return spAngleUnitRadSmallFormat;
				case AngleUnit.Degree:
					return spAngleUnitDegreeSmallFormat;
				case AngleUnit.Clock:
					return spAngleUnitClockSmallFormat;
			}
			return spAngleUnitInvalidSmallFormat;
		}

		/// <summary>
		/// The Rad factor is 180/π ≈ 57.2958 and the Clock factor is 30, so 3 h gives 90°.
		/// </summary>
		public static double AngleUnitToDegreeFactor()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mAngleUnit)
			{
				case AngleUnit.Rad:
					return sRadToDegree;
				case AngleUnit.Degree:
					return 1.0;
				case AngleUnit.Clock:
					return sClockToDegree;
			}
			return 1.0;
		}

		/// <summary>
		/// Explicit-unit form; Degree and unmatched values give 1.0.
		/// </summary>
		public static double AngleUnitToDegreeFactor(AngleUnit pUnit)
		{
			switch (pUnit)
			{
				case AngleUnit.Rad:
					return sRadToDegree;
				case AngleUnit.Degree:
					return 1.0;
				case AngleUnit.Clock:
					return sClockToDegree;
			}
			return 1.0;
		}

		/// <summary>
		/// Degree gives π/180, and Clock gives π/6 ≈ 0.5236, one twelfth of a full turn of 2π.
		/// </summary>
		public static double AngleUnitToRadFactor()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mAngleUnit)
			{
				case AngleUnit.Rad:
					return 1.0;
				case AngleUnit.Degree:
					return sDegreeToRad;
				case AngleUnit.Clock:
					return sClockToRad;
			}
			return 1.0;
		}

		/// <summary>
		/// Explicit-unit form; Rad and unmatched values give 1.0.
		/// </summary>
		public static double AngleUnitToRadFactor(AngleUnit pUnit)
		{
			switch (pUnit)
			{
				case AngleUnit.Rad:
					return 1.0;
				case AngleUnit.Degree:
					return sDegreeToRad;
				case AngleUnit.Clock:
					return sClockToRad;
			}
			return 1.0;
		}

		/// <summary>
		/// Clock uses 1/30, so 90° becomes 3 h; for Rad it reuses sDegreeToRad.
		/// </summary>
		public static double DegreeToAngleUnitFactor()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mAngleUnit)
			{
				case AngleUnit.Rad:
					return sDegreeToRad;
				case AngleUnit.Degree:
					return 1.0;
				case AngleUnit.Clock:
					return sDegreeToClock;
			}
			return 1.0;
		}

		/// <summary>
		/// Explicit-unit form of the degree-to-unit factor.
		/// </summary>
		public static double DegreeToAngleUnitFactor(AngleUnit pUnit)
		{
			switch (pUnit)
			{
				case AngleUnit.Rad:
					return sDegreeToRad;
				case AngleUnit.Degree:
					return 1.0;
				case AngleUnit.Clock:
					return sDegreeToClock;
			}
			return 1.0;
		}

		/// <summary>
		/// Clock uses 6/π ≈ 1.9099, so π radians becomes 6 h.
		/// </summary>
		public static double RadToAngleUnitFactor()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mAngleUnit)
			{
				case AngleUnit.Rad:
					return 1.0;
				case AngleUnit.Degree:
					return sRadToDegree;
				case AngleUnit.Clock:
					return sRadToClock;
			}
			return 1.0;
		}

		/// <summary>
		/// Explicit-unit form of the radian-to-unit factor.
		/// </summary>
		public static double RadToAngleUnitFactor(AngleUnit pUnit)
		{
			switch (pUnit)
			{
				case AngleUnit.Rad:
					return 1.0;
				case AngleUnit.Degree:
					return sRadToDegree;
				case AngleUnit.Clock:
					return sRadToClock;
			}
			return 1.0;
		}

		/// <summary>
		/// With Rad selected, π/2 ≈ 1.5708 gives 90.0.
		/// </summary>
		public static double AngleUnitToDegree(double pAngle)
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mAngleUnit)
			{
				case AngleUnit.Rad:
					return sRadToDegree * pAngle;
				case AngleUnit.Degree:
					return pAngle;
				case AngleUnit.Clock:
					return sClockToDegree * pAngle;
			}
			return pAngle;
		}

		/// <summary>
		/// Explicit-unit form; no wrapping into a range is applied, so 4π rad gives 720°.
		/// </summary>
		public static double AngleUnitToDegree(AngleUnit pUnit, double pAngle)
		{
			switch (pUnit)
			{
				case AngleUnit.Rad:
					return sRadToDegree * pAngle;
				case AngleUnit.Degree:
					return pAngle;
				case AngleUnit.Clock:
					return sClockToDegree * pAngle;
			}
			return pAngle;
		}

		/// <summary>
		/// With Clock selected, 6.0 gives π.
		/// </summary>
		public static double AngleUnitToRad(double pAngle)
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mAngleUnit)
			{
				case AngleUnit.Rad:
					return pAngle;
				case AngleUnit.Degree:
					return sDegreeToRad * pAngle;
				case AngleUnit.Clock:
					return sClockToRad * pAngle;
			}
			return pAngle;
		}

		/// <summary>
		/// Explicit-unit form of the unit-to-radian conversion.
		/// </summary>
		public static double AngleUnitToRad(AngleUnit pUnit, double pAngle)
		{
			switch (pUnit)
			{
				case AngleUnit.Rad:
					return pAngle;
				case AngleUnit.Degree:
					return sDegreeToRad * pAngle;
				case AngleUnit.Clock:
					return sClockToRad * pAngle;
			}
			return pAngle;
		}

		/// <summary>
		/// With Rad selected, 180 gives π; negative inputs keep their sign, since each case is a
		/// plain multiplication.
		/// </summary>
		public static double DegreeToAngleUnit(double pAngle)
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mAngleUnit)
			{
				case AngleUnit.Rad:
					return sDegreeToRad * pAngle;
				case AngleUnit.Degree:
					return pAngle;
				case AngleUnit.Clock:
					return sDegreeToClock * pAngle;
			}
			return pAngle;
		}

		/// <summary>
		/// Explicit-unit form of the degree-to-unit conversion.
		/// </summary>
		public static double DegreeToAngleUnit(AngleUnit pUnit, double pAngle)
		{
			switch (pUnit)
			{
				case AngleUnit.Rad:
					return sDegreeToRad * pAngle;
				case AngleUnit.Degree:
					return pAngle;
				case AngleUnit.Clock:
					return sDegreeToClock * pAngle;
			}
			return pAngle;
		}

		/// <summary>
		/// With Degree selected, 1.0 rad gives about 57.2958.
		/// </summary>
		public static double RadToAngleUnit(double pAngle)
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mAngleUnit)
			{
				case AngleUnit.Rad:
					return pAngle;
				case AngleUnit.Degree:
					return sRadToDegree * pAngle;
				case AngleUnit.Clock:
					return sRadToClock * pAngle;
			}
			return pAngle;
		}

		/// <summary>
		/// Explicit-unit form of the radian-to-unit conversion.
		/// </summary>
		public static double RadToAngleUnit(AngleUnit pUnit, double pAngle)
		{
			switch (pUnit)
			{
				case AngleUnit.Rad:
					return pAngle;
				case AngleUnit.Degree:
					return sRadToDegree * pAngle;
				case AngleUnit.Clock:
					return sRadToClock * pAngle;
			}
			return pAngle;
		}

		/// <summary>
		/// Starts as Celcius, as set by the constructor.
		/// </summary>
		public static TemperatureUnit GetTemperatureUnit()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			return spInstance.mTemperatureUnit;
		}

		/// <summary>
		/// Changes only the temperature field, then notifies listeners if the value differed.
		/// </summary>
		public static void SetTemperatureUnit(TemperatureUnit pUnit)
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			if (spInstance.mTemperatureUnit != pUnit)
			{
				spInstance.mTemperatureUnit = pUnit;
				UnitsChangedDelegate evt = spInstance.UnitsChanged;
				if (evt != null)
					evt();
			}
		}

		/// <summary>
		/// Like the angle labels, temperature labels keep their hard-coded text, because the
		/// constructor does not load them.
		/// </summary>
		public static string TemperatureUnitName()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mTemperatureUnit)
			{
				case TemperatureUnit.Celcius:
					return spTemperatureUnitCelciusName;
				case TemperatureUnit.Fahrenheit:
					return spTemperatureUnitFahrenheitName;
			}
			return spTemperatureUnitInvalidName;
		}

		/// <summary>
		/// Explicit-unit form of the temperature name lookup.
		/// </summary>
		public static string TemperatureUnitName(TemperatureUnit pUnit)
		{
			switch (pUnit)
			{
				case TemperatureUnit.Celcius:
					return spTemperatureUnitCelciusName;
				case TemperatureUnit.Fahrenheit:
					return spTemperatureUnitFahrenheitName;
			}
			return spTemperatureUnitInvalidName;
		}

		/// <summary>
		/// Symbols join U+00B0 with a letter, as in °C.
		/// </summary>
		public static string TemperatureUnitSymbol()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mTemperatureUnit)
			{
				case TemperatureUnit.Celcius:
					return spTemperatureUnitCelciusSymbol;
				case TemperatureUnit.Fahrenheit:
					return spTemperatureUnitFahrenheitSymbol;
			}
			return spTemperatureUnitInvalidSymbol;
		}

		/// <summary>
		/// Explicit-unit form of the temperature symbol lookup.
		/// </summary>
		public static string TemperatureUnitSymbol(TemperatureUnit pUnit)
		{
			switch (pUnit)
			{
				case TemperatureUnit.Celcius:
					return spTemperatureUnitCelciusSymbol;
				case TemperatureUnit.Fahrenheit:
					return spTemperatureUnitFahrenheitSymbol;
			}
			return spTemperatureUnitInvalidSymbol;
		}

		/// <summary>
		/// Both temperature units format with two decimals.
		/// </summary>
		public static string TemperatureUnitSmallFormat()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mTemperatureUnit)
			{
				case TemperatureUnit.Celcius:
					return spTemperatureUnitCelciusSmallFormat;
				case TemperatureUnit.Fahrenheit:
					return spTemperatureUnitFahrenheitSmallFormat;
			}
			return spTemperatureUnitInvalidSmallFormat;
		}

		/// <summary>
		/// Explicit-unit form of the temperature format lookup.
		/// </summary>
		public static string TemperatureUnitSmallFormat(TemperatureUnit pUnit)
		{
			switch (pUnit)
			{
				case TemperatureUnit.Celcius:
					return spTemperatureUnitCelciusSmallFormat;
				case TemperatureUnit.Fahrenheit:
					return spTemperatureUnitFahrenheitSmallFormat;
			}
			return spTemperatureUnitInvalidSmallFormat;
		}

		/// <summary>
		/// Fahrenheit needs an offset as well as a scale, so it adds -32 first and then multiplies
		/// by 5/9. Only absolute temperatures come out right: a difference of 50 °F would become 10
		/// instead of about 27.8.
		/// </summary>
		public static double TemperatureUnitToCelcius(double pTemperature)
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mTemperatureUnit)
			{
				case TemperatureUnit.Celcius:
					return pTemperature;
				case TemperatureUnit.Fahrenheit:
					// For 212 °F: 212 − 32 = 180, then 180 × 0.5556 = 100 °C.
					double t_Inc = sFahrenheitToCelciusIncrement + pTemperature;
					return sFahrenheitToCelciusFactor * t_Inc;
			}
			return pTemperature;
		}

		/// <summary>
		/// Explicit-unit form; Celcius and unmatched units pass the value through.
		/// </summary>
		public static double TemperatureUnitToCelcius(TemperatureUnit pUnit, double pTemperature)
		{
			switch (pUnit)
			{
				case TemperatureUnit.Celcius:
					return pTemperature;
				case TemperatureUnit.Fahrenheit:
					double t_Inc = sFahrenheitToCelciusIncrement + pTemperature;
					return sFahrenheitToCelciusFactor * t_Inc;
			}
			return pTemperature;
		}

		/// <summary>
		/// The reverse order of TemperatureUnitToCelcius: scale by 1.8 first, then add 32.
		/// </summary>
		public static double CelciusToTemperatureUnit(double pTemperature)
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mTemperatureUnit)
			{
				case TemperatureUnit.Celcius:
					return pTemperature;
				case TemperatureUnit.Fahrenheit:
					// For 37 °C: 37 × 1.8 = 66.6, plus 32 gives 98.6 °F.
					double t_Mul = sCelciusToFahrenheitFactor * pTemperature;
					return sCelciusToFahrenheitIncrement + t_Mul;
			}
			return pTemperature;
		}

		/// <summary>
		/// Explicit-unit form of the Celsius-to-unit conversion.
		/// </summary>
		public static double CelciusToTemperatureUnit(TemperatureUnit pUnit, double pTemperature)
		{
			switch (pUnit)
			{
				case TemperatureUnit.Celcius:
					return pTemperature;
				case TemperatureUnit.Fahrenheit:
					double t_Mul = sCelciusToFahrenheitFactor * pTemperature;
					return sCelciusToFahrenheitIncrement + t_Mul;
			}
			return pTemperature;
		}

		/// <summary>
		/// Starts as MPa, as set by the constructor.
		/// </summary>
		public static PressionUnit GetPressionUnit()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			return spInstance.mPressionUnit;
		}

		/// <summary>
		/// Changes only the pressure field, then notifies listeners if the value differed.
		/// </summary>
		public static void SetPressionUnit(PressionUnit pUnit)
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			if (spInstance.mPressionUnit != pUnit)
			{
				spInstance.mPressionUnit = pUnit;
				UnitsChangedDelegate evt = spInstance.UnitsChanged;
				if (evt != null)
					evt();
			}
		}

		/// <summary>
		/// Pressure labels are not loaded from resources. The name and symbol for Psi differ only
		/// in case: Psi against psi.
		/// </summary>
		public static string PressionUnitName()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mPressionUnit)
			{
				case PressionUnit.MPa:
					return spPressionUnitMPaName;
				case PressionUnit.Psi:
					return spPressionUnitPsiName;
			}
			return spPressionUnitInvalidName;
		}

		/// <summary>
		/// Explicit-unit form of the pressure name lookup.
		/// </summary>
		public static string PressionUnitName(PressionUnit pUnit)
		{
			switch (pUnit)
			{
				case PressionUnit.MPa:
					return spPressionUnitMPaName;
				case PressionUnit.Psi:
					return spPressionUnitPsiName;
			}
			return spPressionUnitInvalidName;
		}

		/// <summary>
		/// Returns MPa or psi; values that match no case get the Invalid text.
		/// </summary>
		public static string PressionUnitSymbol()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mPressionUnit)
			{
				case PressionUnit.MPa:
					return spPressionUnitMPaSymbol;
				case PressionUnit.Psi:
					return spPressionUnitPsiSymbol;
			}
			return spPressionUnitInvalidSymbol;
		}

		/// <summary>
		/// Explicit-unit form of the pressure symbol lookup.
		/// </summary>
		public static string PressionUnitSymbol(PressionUnit pUnit)
		{
			switch (pUnit)
			{
				case PressionUnit.MPa:
					return spPressionUnitMPaSymbol;
				case PressionUnit.Psi:
					return spPressionUnitPsiSymbol;
			}
			return spPressionUnitInvalidSymbol;
		}

		/// <summary>
		/// Both pressure units use two decimals, so 1 psi shown in MPa reads 0.01.
		/// </summary>
		public static string PressionUnitSmallFormat()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mPressionUnit)
			{
				case PressionUnit.MPa:
					return spPressionUnitMpaSmallFormat;
				case PressionUnit.Psi:
					return spPressionUnitPsiSmallFormat;
			}
			return spPressionUnitInvalidSmallFormat;
		}

		/// <summary>
		/// Explicit-unit form of the pressure format lookup.
		/// </summary>
		public static string PressionUnitSmallFormat(PressionUnit pUnit)
		{
			switch (pUnit)
			{
				case PressionUnit.MPa:
					return spPressionUnitMpaSmallFormat;
				case PressionUnit.Psi:
					return spPressionUnitPsiSmallFormat;
			}
			return spPressionUnitInvalidSmallFormat;
		}

		/// <summary>
		/// Multiplying psi by this factor gives MPa: 1 psi is about 0.0068948 MPa.
		/// </summary>
		public static double PressionUnitToMpaFactor()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mPressionUnit)
			{
				case PressionUnit.MPa:
					return 1.0;
				case PressionUnit.Psi:
					return sPsiToMpa;
			}
			return 1.0;
		}

		/// <summary>
		/// Explicit-unit form; MPa and unmatched values give 1.0.
		/// </summary>
		public static double PressionUnitToMpaFactor(PressionUnit pUnit)
		{
			switch (pUnit)
			{
				case PressionUnit.MPa:
					return 1.0;
				case PressionUnit.Psi:
					return sPsiToMpa;
			}
			return 1.0;
		}

		/// <summary>
		/// sMpaToPsi is computed as 1.0 / sPsiToMpa, about 145.038, so the two factors are
		/// reciprocals within rounding.
		/// </summary>
		public static double MpaToPressionUnitFactor()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mPressionUnit)
			{
				case PressionUnit.MPa:
					return 1.0;
				case PressionUnit.Psi:
					return sMpaToPsi;
			}
			return 1.0;
		}

		/// <summary>
		/// Explicit-unit form of the MPa-to-unit factor.
		/// </summary>
		public static double MpaToPressionUnitFactor(PressionUnit pUnit)
		{
			switch (pUnit)
			{
				case PressionUnit.MPa:
					return 1.0;
				case PressionUnit.Psi:
					return sMpaToPsi;
			}
			return 1.0;
		}

		/// <summary>
		/// With Psi selected, 1000 psi gives about 6.895 MPa.
		/// </summary>
		public static double PressionUnitToMpa(double pPression)
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mPressionUnit)
			{
				case PressionUnit.MPa:
					return pPression;
				case PressionUnit.Psi:
					return sPsiToMpa * pPression;
			}
			return pPression;
		}

		/// <summary>
		/// Explicit-unit form of the unit-to-MPa conversion.
		/// </summary>
		public static double PressionUnitToMpa(PressionUnit pUnit, double pPression)
		{
			switch (pUnit)
			{
				case PressionUnit.MPa:
					return pPression;
				case PressionUnit.Psi:
					return sPsiToMpa * pPression;
			}
			return pPression;
		}

		/// <summary>
		/// With Psi selected, 10 MPa gives about 1450.38 psi.
		/// </summary>
		public static double MpaToPressionUnit(double pPression)
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mPressionUnit)
			{
				case PressionUnit.MPa:
					return pPression;
				case PressionUnit.Psi:
					return sMpaToPsi * pPression;
			}
			return pPression;
		}

		/// <summary>
		/// Explicit-unit form of the MPa-to-unit conversion.
		/// </summary>
		public static double MpaToPressionUnit(PressionUnit pUnit, double pPression)
		{
			switch (pUnit)
			{
				case PressionUnit.MPa:
					return pPression;
				case PressionUnit.Psi:
					return sMpaToPsi * pPression;
			}
			return pPression;
		}

		/// <summary>
		/// The input is in psi, not in the MPa base. When MPa is selected it converts with
		/// sPsiToMpa, and when Psi is selected it passes the value through.
		/// </summary>
		public static double PsiToPressionUnit(double pPression)
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
			switch (spInstance.mPressionUnit)
			{
				case PressionUnit.MPa:
					return sPsiToMpa * pPression;
				case PressionUnit.Psi:
					return pPression;
			}
			return pPression;
		}

		/// <summary>
		/// Explicit-unit form; for MPa, 100 psi gives about 0.689.
		/// </summary>
		public static double PsiToPressionUnit(PressionUnit pUnit, double pPression)
		{
			switch (pUnit)
			{
				case PressionUnit.MPa:
					return sPsiToMpa * pPression;
				case PressionUnit.Psi:
					return pPression;
			}
			return pPression;
		}

		/// <summary>
		/// Sets the defaults of millimeter, cubic meter, degree, Celcius and MPa, then overwrites
		/// the static length and volume label fields with resource strings.
		/// </summary>
		private UnitsManager()
		{
			mLengthUnit = LengthUnit.Millimeter;
			mVolumeUnit = UnitsManager.VolumeUnit.Meter;
			mAngleUnit = AngleUnit.Degree;
			mTemperatureUnit = TemperatureUnit.Celcius;
			mPressionUnit = PressionUnit.MPa;
			
			// Looks up the resource base name UtilitiesGui.StringTable in this assembly; each
			// GetString call uses the current UI culture.
			ResourceManager t_ResManager = new ResourceManager("UtilitiesGui.StringTable", System.Reflection.Assembly.GetExecutingAssembly());
			mpResourceManager = t_ResManager;
			
			// These instance-constructor assignments write static fields, so the loaded text stays
			// for the life of the process. A missing key makes GetString return null, and the
			// accessors would then return that null as the label.
			spLengthUnitMillimeterName = t_ResManager.GetString("LengthUnitMillimeterName");
			spLengthUnitCentimeterName = mpResourceManager.GetString("LengthUnitCentimeterName");
			spLengthUnitMeterName = mpResourceManager.GetString("LengthUnitMeterName");
			spLengthUnitInchName = mpResourceManager.GetString("LengthUnitInchName");
			spLengthUnitFootName = mpResourceManager.GetString("LengthUnitFootName");
			
			// Symbols loaded here also feed AreaUnitSymbol, which appends the superscript two.
			spLengthUnitMillimeterSymbol = mpResourceManager.GetString("LengthUnitMillimeterSymbol");
			spLengthUnitCentimeterSymbol = mpResourceManager.GetString("LengthUnitCentimeterSymbol");
			spLengthUnitMeterSymbol = mpResourceManager.GetString("LengthUnitMeterSymbol");
			spLengthUnitInchSymbol = mpResourceManager.GetString("LengthUnitInchSymbol");
			spLengthUnitFootSymbol = mpResourceManager.GetString("LengthUnitFootSymbol");

			// Only length and volume labels are read from resources; the angle, temperature and
			// pressure texts and all Invalid texts keep their initializers.
			spVolumeUnitMeterName = mpResourceManager.GetString("VolumeUnitMeterName");
			spVolumeUnitFootName = mpResourceManager.GetString("VolumeUnitFootName");

			spVolumeUnitMeterSymbol = mpResourceManager.GetString("VolumeUnitMeterSymbol");
			spVolumeUnitFootSymbol = mpResourceManager.GetString("VolumeUnitFootSymbol");
		}

		private static void CreateInstance()
		{
			if (spInstance == null)
				spInstance = new UnitsManager();
		}

		private void ReleaseResources()
		{
		}

		/// <summary>
		/// Null until the first accessor needs it; every parameterless static reads the current
		/// unit through this field.
		/// </summary>
		private static UnitsManager spInstance = null;

		/// <summary>
		/// Initial values. The constructor replaces the five real length names with resource
		/// strings, while the Invalid text always stays.
		/// </summary>
		private static string spLengthUnitMillimeterName = "Millimeter";
		private static string spLengthUnitCentimeterName = "Centimeter";
		private static string spLengthUnitMeterName = "Meter";
		private static string spLengthUnitInchName = "Inch";
		private static string spLengthUnitFootName = "Foot";
		/// <summary>
		/// Returned for Count and any other value outside the switches.
		/// </summary>
		private static string spLengthUnitInvalidName = "Invalid";

		/// <summary>
		/// Also the base of the area symbols, which add a superscript two.
		/// </summary>
		private static string spLengthUnitMillimeterSymbol = "mm";
		private static string spLengthUnitCentimeterSymbol = "cm";
		private static string spLengthUnitMeterSymbol = "m";
		private static string spLengthUnitInchSymbol = "in";
		private static string spLengthUnitFootSymbol = "ft";
		private static string spLengthUnitInvalidSymbol = "Invalid";

		/// <summary>
		/// Replaced by the constructor from the VolumeUnitMeterName and VolumeUnitFootName
		/// resources.
		/// </summary>
		private static string spVolumeUnitMeterName = "Cubic Meter";
		private static string spVolumeUnitFootName = "Cubic Foot";
		private static string spVolumeUnitInvalidName = "Invalid";

		private static string spVolumeUnitMeterSymbol = "m\u00B3";
		private static string spVolumeUnitFootSymbol = "ft\u00B3";
		private static string spVolumeUnitInvalidSymbol = "Invalid";

		/// <summary>
		/// Not touched by the constructor, so these stay as written.
		/// </summary>
		private static string spAngleUnitDegreeName = "Degree";
		private static string spAngleUnitRadName = "Radian";
		private static string spAngleUnitClockName = "Clock";
		private static string spAngleUnitInvalidName = "Invalid";

		private static string spAngleUnitDegreeSymbol = "\u00B0";
		private static string spAngleUnitRadSymbol = "rad";
		private static string spAngleUnitClockSymbol = "h";
		private static string spAngleUnitInvalidSymbol = "Invalid";

		/// <summary>
		/// Keep the spelling used by the TemperatureUnit enum in these labels.
		/// </summary>
		private static string spTemperatureUnitCelciusName = "Celcius";
		private static string spTemperatureUnitFahrenheitName = "Fahrenheit";
		private static string spTemperatureUnitInvalidName = "Invalid";

		/// <summary>
		/// The degree sign followed by the scale letter.
		/// </summary>
		private static string spTemperatureUnitCelciusSymbol = "\u00B0C";
		private static string spTemperatureUnitFahrenheitSymbol = "\u00B0F";
		private static string spTemperatureUnitInvalidSymbol = "Invalid";

		/// <summary>
		/// Name and symbol strings for pressure come only from these initializers.
		/// </summary>
		private static string spPressionUnitMPaName = "MPa";
		private static string spPressionUnitPsiName = "Psi";
		private static string spPressionUnitInvalidName = "Invalid";

		private static string spPressionUnitMPaSymbol = "MPa";
		private static string spPressionUnitPsiSymbol = "psi";
		private static string spPressionUnitInvalidSymbol = "Invalid";

		/// <summary>
		/// Micro formats. Their decimal counts must equal the sLength...MicroFormatPrecision values
		/// further down, for example 4 zeros for Millimeter.
		/// </summary>
		private static string spLengthUnitMillimeterMicroFormat = "0.0000";
		private static string spLengthUnitCentimeterMicroFormat = "0.00000";
		private static string spLengthUnitMeterMicroFormat = "0.000000";
		private static string spLengthUnitInchMicroFormat = "0.00000";
		private static string spLengthUnitFootMicroFormat = "0.000000";
		private static string spLengthUnitInvalidMicroFormat = "0.0000";

		/// <summary>
		/// Both volume units use six decimals at the Micro tier.
		/// </summary>
		private static string spVolumeUnitMeterMicroFormat = "0.000000";
		private static string spVolumeUnitFootMicroFormat = "0.000000";
		private static string spVolumeUnitInvalidMicroFormat = "0.0000";

		/// <summary>
		/// Tiny formats: one decimal fewer than the Micro string for each length unit.
		/// </summary>
		private static string spLengthUnitMillimeterTinyFormat = "0.000";
		private static string spLengthUnitCentimeterTinyFormat = "0.0000";
		private static string spLengthUnitMeterTinyFormat = "0.00000";
		private static string spLengthUnitInchTinyFormat = "0.0000";
		private static string spLengthUnitFootTinyFormat = "0.00000";
		private static string spLengthUnitInvalidTinyFormat = "0.000";

		private static string spVolumeUnitMeterTinyFormat = "0.00000";
		private static string spVolumeUnitFootTinyFormat = "0.00000";
		private static string spVolumeUnitInvalidTinyFormat = "0.000";

		/// <summary>
		/// Small formats: metric units land on about 0.01 mm, while inch and foot get their own
		/// steps of 0.001 in and 0.0001 ft.
		/// </summary>
		private static string spLengthUnitMillimeterSmallFormat = "0.00";
		private static string spLengthUnitCentimeterSmallFormat = "0.000";
		private static string spLengthUnitMeterSmallFormat = "0.00000";
		private static string spLengthUnitInchSmallFormat = "0.000";
		private static string spLengthUnitFootSmallFormat = "0.0000";
		private static string spLengthUnitInvalidSmallFormat = "0.00";

		/// <summary>
		/// Cubic meters use five decimals at the Small tier, cubic feet four.
		/// </summary>
		private static string spVolumeUnitMeterSmallFormat = "0.00000";
		private static string spVolumeUnitFootSmallFormat = "0.0000";
		private static string spVolumeUnitInvalidSmallFormat = "0.00";

		/// <summary>
		/// All angle units share "0.00".
		/// </summary>
		private static string spAngleUnitDegreeSmallFormat = "0.00";
		private static string spAngleUnitRadSmallFormat = "0.00";
		private static string spAngleUnitClockSmallFormat = "0.00";
		private static string spAngleUnitInvalidSmallFormat = "0.00";

		/// <summary>
		/// Both temperature units share "0.00".
		/// </summary>
		private static string spTemperatureUnitCelciusSmallFormat = "0.00";
		private static string spTemperatureUnitFahrenheitSmallFormat = "0.00";
		private static string spTemperatureUnitInvalidSmallFormat = "0.00";

		/// <summary>
		/// Both pressure units share "0.00".
		/// </summary>
		private static string spPressionUnitMpaSmallFormat = "0.00";
		private static string spPressionUnitPsiSmallFormat = "0.00";
		private static string spPressionUnitInvalidSmallFormat = "0.00";

		/// <summary>
		/// Medium formats; their decimal counts are mirrored in the MediumFormatPrecision fields
		/// below.
		/// </summary>
		private static string spLengthUnitMillimeterMediumFormat = "0.0";
		private static string spLengthUnitCentimeterMediumFormat = "0.00";
		private static string spLengthUnitMeterMediumFormat = "0.000";
		private static string spLengthUnitInchMediumFormat = "0.00";
		private static string spLengthUnitFootMediumFormat = "0.000";
		private static string spLengthUnitInvalidMediumFormat = "0.0";

		/// <summary>
		/// Three decimals for both volume units.
		/// </summary>
		private static string spVolumeUnitMeterMediumFormat = "0.000";
		private static string spVolumeUnitFootMediumFormat = "0.000";
		private static string spVolumeUnitInvalidMediumFormat = "0.0";

		/// <summary>
		/// Large formats, the coarsest tier: whole millimeters, tenths of a centimeter and
		/// hundredths for the rest.
		/// </summary>
		private static string spLengthUnitMillimeterLargeFormat = "0";
		private static string spLengthUnitCentimeterLargeFormat = "0.0";
		private static string spLengthUnitMeterLargeFormat = "0.00";
		private static string spLengthUnitInchLargeFormat = "0.00";
		private static string spLengthUnitFootLargeFormat = "0.00";
		private static string spLengthUnitInvalidLargeFormat = "0";

		/// <summary>
		/// Two decimals for both volume units at the Large tier.
		/// </summary>
		private static string spVolumeUnitMeterLargeFormat = "0.00";
		private static string spVolumeUnitFootLargeFormat = "0.00";
		private static string spVolumeUnitInvalidLargeFormat = "0";

		/// <summary>
		/// Each number counts the zeros after the point in the matching Micro format, for example 4
		/// for "0.0000".
		/// </summary>
		private static int sLengthUnitMillimeterMicroFormatPrecision = 4;
		private static int sLengthUnitCentimeterMicroFormatPrecision = 5;
		private static int sLengthUnitMeterMicroFormatPrecision = 6;
		private static int sLengthUnitInchMicroFormatPrecision = 5;
		private static int sLengthUnitFootMicroFormatPrecision = 6;
		private static int sLengthUnitInvalidMicroFormatPrecision = 4;

		/// <summary>
		/// Match the six-decimal volume Micro formats and the four-decimal fallback.
		/// </summary>
		private static int sVolumeUnitMeterMicroFormatPrecision = 6;
		private static int sVolumeUnitFootMicroFormatPrecision = 6;
		private static int sVolumeUnitInvalidMicroFormatPrecision = 4;

		/// <summary>
		/// Each number counts the decimals in the matching Medium format, for example 1 for "0.0".
		/// </summary>
		private static int sLengthUnitMillimeterMediumFormatPrecision = 1;
		private static int sLengthUnitCentimeterMediumFormatPrecision = 2;
		private static int sLengthUnitMeterMediumFormatPrecision = 3;
		private static int sLengthUnitInchMediumFormatPrecision = 2;
		private static int sLengthUnitFootMediumFormatPrecision = 3;
		private static int sLengthUnitInvalidMediumFormatPrecision = 1;

		/// <summary>
		/// Match the three-decimal volume Medium formats and the one-decimal fallback.
		/// </summary>
		private static int sVolumeUnitMeterMediumFormatPrecision = 3;
		private static int sVolumeUnitFootMediumFormatPrecision = 3;
		private static int sVolumeUnitInvalidMediumFormatPrecision = 1;

		/// <summary>
		/// Multiply by these to go from the named unit to millimeters; 304.8 is 12 × 25.4.
		/// </summary>
		private static double sCentimeterToMillimeter = 10.0;
		private static double sMeterToMillimeter = 1000.0;
		private static double sInchToMillimeter = 25.4;
		private static double sFootToMillimeter = 304.8;

		/// <summary>
		/// Reciprocals of the factors above: 0.1, 0.001, 1/25.4 and 1/304.8 written to double
		/// precision.
		/// </summary>
		private static double sMillimeterToCentimeter = 0.1;
		private static double sMillimeterToMeter = 0.001;
		private static double sMillimeterToInch = 0.03937007874015748;
		private static double sMillimeterToFoot = 0.0032808398950131233;

		/// <summary>
		/// Squares of the linear factors: 0.1² = 0.01, 0.001² = 0.000001, and (1/25.4)² ≈ 0.00155.
		/// </summary>
		private static double sSquareMillimeterToSquareCentimeter = 0.01;
		private static double sSquareMillimeterToSquareMeter = 0.000001;
		private static double sSquareMillimeterToSquareInch = 0.0015500031000062;
		private static double sSquareMillimeterToSquareFoot = 0.000010763910416709723;

		/// <summary>
		/// 0.028316846592 is 0.3048³ and 35.3147 is its reciprocal.
		/// </summary>
		private static double sCubicMeterToCubicFoot = 35.31466672148859;
		private static double sCubicFootToCubicMeter = 0.028316846592;

		/// <summary>
		/// In order: π/180, 1/30, 180/π, 6/π, 30 and π/6, all built on a 30-degree Clock unit.
		/// </summary>
		private static double sDegreeToRad = 0.017453292519943295;
		private static double sDegreeToClock = 0.03333333333333333;
		private static double sRadToDegree = 57.29577951308232;
		private static double sRadToClock = 1.909859317102744;
		private static double sClockToDegree = 30.0;
		private static double sClockToRad = 0.5235987755982988;

		/// <summary>
		/// The Fahrenheit-to-Celcius pair is applied offset first and then factor, the
		/// Celcius-to-Fahrenheit pair factor first and then offset, which is why the two offsets
		/// have opposite signs.
		/// </summary>
		private static double sFahrenheitToCelciusIncrement = -32.0;
		private static double sFahrenheitToCelciusFactor = 0.5555555555555556;
		private static double sCelciusToFahrenheitFactor = 1.8;
		private static double sCelciusToFahrenheitIncrement = 32.0;

		/// <summary>
		/// sMpaToPsi is initialized from sPsiToMpa, which works because static field initializers
		/// run in textual order and sPsiToMpa is declared first.
		/// </summary>
		private static double sPsiToMpa = 0.006894757293168361;
		private static double sMpaToPsi = 1.0 / sPsiToMpa;

		/// <summary>
		/// Set once by the constructor and kept on the instance; only the constructor reads it.
		/// </summary>
		private ResourceManager mpResourceManager = null;

		/// <summary>
		/// The current units. Only the static setters change them, and mVolumeUnit changes only
		/// through SetLengthUnit.
		/// </summary>
		private LengthUnit mLengthUnit;
		private VolumeUnit mVolumeUnit;
		private AngleUnit mAngleUnit;
		private TemperatureUnit mTemperatureUnit;
		private PressionUnit mPressionUnit;

	}
}
