/*
 * Extension methods that fill a variable's DisplayValue from its Value, using the unit and
 * precision chosen in a TDesignUnits preset. Each overload converts the quantity to the preset's
 * unit for its kind and formats it with the matching precision string, and a null variable is left
 * alone. Length and area pick their format by size.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using UnitsNet;

public static class VariableExtensions
{

    /// <summary>
    /// The units argument is not read; integers always use F0, so 7 shows as 7.
    /// </summary>
    public static void SetDisplayValue(this Variable<int> v, TDesignUnits u)
    {
        if (v is not null) v.DisplayValue = v.Value.ToString("F0"); 
    }
    public static void SetDisplayValue(this Variable<double> v, TDesignUnits u)
    {
        // Plain doubles such as factors use PrecisionFactor; with N2, 0.8567 shows as 0.86.
        if (v is not null) v.DisplayValue = v.Value.ToString(u.PrecisionFactor);
    }

    public static void SetDisplayValue(this Variable<Force> v, TDesignUnits u)
    {
        if (v is not null) v.DisplayValue = v.Value.ToUnit(u.MeasureForce).ToString(u.PrecisionForce);
    }
    public static void SetDisplayValue(this Variable<Length> v, TDesignUnits u)
    {
        // Lengths strictly above 4 ft use the long-length unit and precision, and all others use
        // the short ones; in the metric preset, 5 ft becomes 1.524 m formatted with N1, and 2 ft
        // becomes 609.6 mm formatted with N0.
        if (v is not null) v.DisplayValue = v.Value > Length.FromFeet(4)
                ? v.Value.ToUnit(u.MeasureLongLength).ToString(u.PrecisionLongLength)
                : v.Value.ToUnit(u.MeasureShortLength).ToString(u.PrecisionShortLength);
    }
    public static void SetDisplayValue(this Variable<Area> v, TDesignUnits u)
    {
        // Both branches convert to MeasureArea, and only the precision changes at the 4 in²
        // threshold; in the customary preset, 3 in² uses N3 and 6 in² uses N0.
        if (v is not null) v.DisplayValue = v.Value > Area.FromSquareInches(4)
                ? v.Value.ToUnit(u.MeasureArea).ToString(u.PrecisionLargeArea)
                : v.Value.ToUnit(u.MeasureArea).ToString(u.PrecisionSmallArea);
    }
    public static void SetDisplayValue(this Variable<Volume> v, TDesignUnits u)
    {
        if (v is not null) v.DisplayValue = v.Value.ToUnit(u.MeasureVolume).ToString(u.PrecisionVolume);
    }
    public static void SetDisplayValue(this Variable<Angle> v, TDesignUnits u)
    {
        if (v is not null) v.DisplayValue = v.Value.ToUnit(u.MeasureAngle).ToString(u.PrecisionAngle);
    }
    public static void SetDisplayValue(this Variable<AreaMomentOfInertia> v, TDesignUnits u)
    {
        if (v is not null) v.DisplayValue = v.Value.ToUnit(u.MeasureInertia).ToString(u.PrecisionInertia);
    }
    public static void SetDisplayValue(this Variable<ForcePerLength> v, TDesignUnits u)
    {
        if (v is not null) v.DisplayValue = v.Value.ToUnit(u.MeasureLinearForce).ToString(u.PrecisionLinearForce);
    }
    public static void SetDisplayValue(this Variable<Torque> v, TDesignUnits u)
    {
        if (v is not null) v.DisplayValue = v.Value.ToUnit(u.MeasureMoment).ToString(u.PrecisionMoment);
    }
    public static void SetDisplayValue(this Variable<Pressure> v, TDesignUnits u)
    {
        if (v is not null) v.DisplayValue = v.Value.ToUnit(u.MeasurePressure).ToString(u.PrecisionPressure);
    }
    public static void SetDisplayValue(this Variable<Mass> v, TDesignUnits u)
    {
        if (v is not null) v.DisplayValue = v.Value.ToUnit(u.MeasureMass).ToString(u.PrecisionMass);
    }
    public static void SetDisplayValue(this Variable<Density> v, TDesignUnits u)
    {
        if (v is not null) v.DisplayValue = v.Value.ToUnit(u.MeasureDensity).ToString(u.PrecisionDensity);
    }
    public static void SetDisplayValue(this Variable<Temperature> v, TDesignUnits u)
    {
        if (v is not null) v.DisplayValue = v.Value.ToUnit(u.MeasureTemperature).ToString(u.PrecisionTemperature);
    }
}
