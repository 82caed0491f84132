/*
 * Supplies unit and number-format presets for reports: a metric set, a US customary set, and an
 * empty variant that leaves every setting at the base class values. The metric and customary
 * constructors call SetDefault, so a new instance is ready to use, and calling SetDefault again
 * resets any later edits. The precision strings are .NET standard numeric "N" formats: the digit
 * gives the number of decimal places, and group separators are added.
 */
using UnitsNet.Units;

namespace DALRONO.TORMEREX.Data.Models.Design.Units;

/// <summary>
/// SetDefault does nothing here, so measures and precisions keep whatever the base class
/// initializes.
/// </summary>
public class DesignUnitsNull : TDesignUnits
{
    public override void SetDefault()
    {

    }

    public DesignUnitsNull()
    {
    }
}
public class DesignUnitsSI : TDesignUnits
{
    public DesignUnitsSI()
    {
        SetDefault();
    }

    public override void SetDefault()
    {
        MeasureSystem = UnitSystem.Metric;

        MeasureShortLength = LengthUnit.Millimeter;
        MeasureLongLength = LengthUnit.Meter;
        MeasureAngle = AngleUnit.Degree;
        MeasureArea = AreaUnit.SquareMillimeter;
        MeasureVolume = VolumeUnit.CubicMillimeter;
        // Forces and moments use different scales here: forces are in kilonewtons but moments are
        // in newton-metres.
        MeasureForce = ForceUnit.Kilonewton;
        MeasureLinearForce = ForcePerLengthUnit.KilonewtonPerMeter;
        MeasureMoment = TorqueUnit.NewtonMeter;
        MeasurePressure = PressureUnit.Megapascal;
        MeasureAcceleration = AccelerationUnit.MeterPerSecondSquared;
        MeasureTemperature = TemperatureUnit.DegreeCelsius;
        MeasureMass = MassUnit.Kilogram;
        MeasureDensity = DensityUnit.KilogramPerCubicMeter;
        MeasureLinearDensity = LinearDensityUnit.KilogramPerMeter;
        MeasureInertia = AreaMomentOfInertiaUnit.MillimeterToTheFourth;

        // For example, with N2 for force, 12.345 kN displays as 12.35; with N0 for short length,
        // 609.6 mm displays as 610.
        PrecisionShortLength = "N0";
        PrecisionLongLength = "N1";
        PrecisionSmallArea = "N0";
        PrecisionLargeArea = "N0";
        PrecisionVolume = "N0";
        PrecisionAngle = "N0";
        PrecisionInertia = "N0";
        PrecisionForce = "N2";
        PrecisionLinearForce = "N2";
        PrecisionMoment = "N2";
        PrecisionPressure = "N2";
        PrecisionMass = "N0";
        PrecisionDensity = "N0";
        PrecisionLinearDensity = "N0";
        PrecisionTemperature = "N1";
        PrecisionAcceleration = "N0";
        PrecisionFactor = "N2";
    }
}

public class DesignUnitsUSC : TDesignUnits
{
    public DesignUnitsUSC()
    {
        SetDefault();
    }

    public override void SetDefault()
    {
        MeasureSystem = UnitSystem.Customary;

        MeasureShortLength = LengthUnit.Inch;
        MeasureLongLength = LengthUnit.Foot;
        MeasureAngle = AngleUnit.Degree;
        MeasureArea = AreaUnit.SquareInch;
        MeasureVolume = VolumeUnit.CubicInch;
        MeasureForce = ForceUnit.PoundForce;
        MeasureLinearForce = ForcePerLengthUnit.PoundForcePerFoot;
        MeasureMoment = TorqueUnit.PoundForceInch;
        MeasurePressure = PressureUnit.PoundForcePerSquareInch;
        MeasureAcceleration = AccelerationUnit.FootPerSecondSquared;
        MeasureTemperature = TemperatureUnit.DegreeFahrenheit;
        MeasureMass = MassUnit.Pound;
        MeasureDensity = DensityUnit.PoundPerCubicFoot;
        MeasureLinearDensity = LinearDensityUnit.PoundPerFoot;
        MeasureInertia = AreaMomentOfInertiaUnit.InchToTheFourth;

        // Inch lengths and small inch areas get three decimals, so 0.375 in shows as 0.375 rather
        // than 0; feet and pound-force values are shown as whole numbers.
        PrecisionShortLength = "N3";
        PrecisionLongLength = "N0";
        PrecisionSmallArea = "N3";
        PrecisionLargeArea = "N0";
        PrecisionVolume = "N1";
        PrecisionAngle = "N0";
        PrecisionInertia = "N0";
        PrecisionForce = "N0";
        PrecisionLinearForce = "N0";
        PrecisionMoment = "N0";
        PrecisionPressure = "N0";
        PrecisionMass = "N0";
        PrecisionDensity = "N0";
        PrecisionLinearDensity = "N0";
        PrecisionTemperature = "N1";
        PrecisionAcceleration = "N0";
        PrecisionFactor = "N2";
    }
}
