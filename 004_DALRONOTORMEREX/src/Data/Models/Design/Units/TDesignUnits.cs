namespace DALRONO.TORMEREX.Data.Models.Design.Units
{
    /// <summary>
    /// Encapsulates the Units of measurement for all properties which can be used in the masonry design library.
    /// /// </summary>
    public abstract class TDesignUnits
    {
        /// <summary>
        /// Gets or sets where conversions will be displayed and calculations will be evaluated in Ips or Metric.
        /// </summary>
        public UnitSystem MeasureSystem { get; set; }

        /// <summary>
        /// Gets or sets all units of measurement for a short length, e.g. thickness.
        /// </summary>
        public UnitsNet.Units.LengthUnit MeasureShortLength  { get; set; }

        /// <summary>
        /// Gets or sets all units of measurement for a long length, e.g. distances.
        /// </summary>
        public UnitsNet.Units.LengthUnit MeasureLongLength{ get; set; }

        /// <summary>
        /// Gets or sets all units of measurement for an area.
        /// </summary>
        public UnitsNet.Units.AreaUnit MeasureArea { get; set; }

        /// <summary>
        /// Gets or sets all units of measurement for a volume.
        /// </summary>
        public UnitsNet.Units.VolumeUnit MeasureVolume{ get; set; }

        /// <summary>
        /// Gets or sets all units of measurement for an angle.
        /// </summary>
        public UnitsNet.Units.AngleUnit MeasureAngle { get; set; }

        /// <summary>
        /// Gets or sets all units of measurement for area moment of inertia.
        /// </summary>
        public UnitsNet.Units.AreaMomentOfInertiaUnit MeasureInertia { get; set; }

        /// <summary>
        /// Gets or sets all units of measurement for a point force.
        /// </summary>
        public UnitsNet.Units.ForceUnit MeasureForce { get; set; }

        /// <summary>
        /// Gets or sets all units of measurement for a uniform distributed load, i.e. force per unit length.
        /// </summary>
        public UnitsNet.Units.ForcePerLengthUnit MeasureLinearForce { get; set; }

        /// <summary>
        /// Gets or sets all units of measurement for a moment.
        /// </summary>
        public UnitsNet.Units.TorqueUnit MeasureMoment { get; set; }

        /// <summary>
        /// Gets or sets all units of measurement for a pressure.
        /// </summary>
        public UnitsNet.Units.PressureUnit MeasurePressure { get; set; }


        /// <summary>
        /// Gets or sets all units of measurement for mass.
        /// </summary>
        public UnitsNet.Units.MassUnit MeasureMass { get; set; }

        /// <summary>
        /// Gets or sets all units of measurement for density.
        /// </summary>
        public UnitsNet.Units.DensityUnit MeasureDensity { get; set; }

        /// <summary>
        /// Gets or sets all units of measurement for a linear density.
        /// </summary>
        public UnitsNet.Units.LinearDensityUnit MeasureLinearDensity { get; set; }

        /// <summary>
        /// Gets or sets all units of measurement for temperature.
        /// </summary>
        public UnitsNet.Units.TemperatureUnit MeasureTemperature { get; set; }

        /// <summary>
        /// Gets or sets all units of measurement for acceleration.  e.g. gravitational acceleration.
        /// </summary>
        public UnitsNet.Units.AccelerationUnit MeasureAcceleration { get; set; }

        /// <summary>
        /// Gets all database decimal rounding format for values with exponents.
        /// </summary>
        public static string PrecisionExponent { get; } = "F2";

        /// <summary>
        /// Gets or sets the database decimal rounding format for short length.
        /// </summary>
        public string PrecisionShortLength { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the database decimal rounding format for long length.
        /// </summary>
        public string PrecisionLongLength { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the database decimal rounding format for small area.
        /// </summary>
        public string PrecisionSmallArea { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the database decimal rounding format for large area.
        /// </summary>
        public string PrecisionLargeArea { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the database decimal rounding format for volume.
        /// </summary>
        public string PrecisionVolume { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the database decimal rounding format for angle.
        /// </summary>
        public string PrecisionAngle { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the database decimal rounding format for area moment of inertia.
        /// </summary>
        public string PrecisionInertia { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the database decimal rounding format for point force.
        /// </summary>
        public string PrecisionForce { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the database decimal rounding format for uniform distributed load, i.e. force per length.
        /// </summary>
        public string PrecisionLinearForce { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the database decimal rounding format for moment.
        /// </summary>
        public string PrecisionMoment { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the database decimal rounding format for pressure.
        /// </summary>
        public string PrecisionPressure { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the database decimal rounding format for mass.
        /// </summary>
        public string PrecisionMass { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the database decimal rounding format for density.
        /// </summary>
        public string PrecisionDensity { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the database decimal rounding format for linear density.
        /// </summary>
        public string PrecisionLinearDensity { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the database decimal rounding format for temperature.
        /// </summary>
        public string PrecisionTemperature { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the database decimal rounding format for acceleration, e.g gravitational.
        /// </summary>
        public string PrecisionAcceleration { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the database decimal rounding format for factors.
        /// </summary>
        public string PrecisionFactor { get; set; } = string.Empty;

        /// <summary>
        /// Initializes a new instance of the TDesignUnits class.
        /// This is a protected abstract class.  This facilitates the display of appropriate fields for
        /// the specified unit system and provides for database rounding for engineering units avoiding any
        /// transcription issues between the GUI and database.
        /// </summary>
        protected TDesignUnits()
        {

        }
        /// <summary>
        /// Sets the unit of measurements and rounding for the specific unit system.  The result will result
        /// in appropriate labeling of input fields for units and database precision for storage.
        /// </summary>
        public abstract void SetDefault();
    }
}
