/*
 * Attribute that tags a member with a physical or program-specific quantity kind, plus an integer
 * To value that defaults to -1. EquipmentShape puts it on its dimension properties with only the
 * kind given, so their To stays -1. No AttributeUsage is declared, so the .NET defaults apply: it
 * can go on any target, once per member, and is inherited. The nested enum numbers its members by
 * position, starting at Undefined = 0.
 */
using System;

namespace BusinessObjects
{
    public class QuantityAttribute : Attribute
    {
        /// <summary>
        /// The kind given to the constructor. Any enum member, including Undefined, is accepted.
        /// </summary>
        public QuantityType QType { get; set; }
        /// <summary>
        /// Backing field for To. The property adds no checks, so any int, negative ones included,
        /// is stored as given.
        /// </summary>
        private int _to;
        public int To
        {
            get => _to;
            set => _to = value;
        }

        /// <summary>
        /// Applying [Quantity(QuantityAttribute.QuantityType.Length)] leaves To at -1; a second
        /// argument such as 5 sets To to 5.
        /// </summary>
        public QuantityAttribute(QuantityType quantityType, int to = -1)
        {
            QType = quantityType;
            To = to;
        }

        /// <summary>
        /// Members carry implicit values in declaration order, so each value depends on where its
        /// name sits in the list.
        /// </summary>
        public enum QuantityType
        {
            /// <summary>
            /// Zero is also the default of an unset QuantityType field, so a value never assigned
            /// reads as Undefined.
            /// </summary>
            Undefined = 0,
            /// <summary>
            /// Counting continues from Undefined: Acceleration is 1, AmountOfSubstance is 2,
            /// AmplitudeRatio is 3, and so on down the list.
            /// </summary>
            Acceleration,
            AmountOfSubstance,
            AmplitudeRatio,
            Angle,
            ApparentEnergy,
            ApparentPower,
            Area,
            AreaDensity,
            AreaMomentOfInertia,
            BitRate,
            BrakeSpecificFuelConsumption,
            Capacitance,
            Density,
            Duration,
            DynamicViscosity,
            ElectricAdmittance,
            ElectricCharge,
            ElectricChargeDensity,
            ElectricConductance,
            ElectricConductivity,
            ElectricCurrent,
            ElectricCurrentDensity,
            ElectricCurrentGradient,
            ElectricField,
            ElectricInductance,
            ElectricPotential,
            ElectricPotentialAc,
            ElectricPotentialDc,
            ElectricResistance,
            ElectricResistivity,
            Energy,
            Entropy,
            Flow,
            Force,
            ForceChangeRate,
            ForcePerLength,
            Frequency,
            HeatFlux,
            HeatTransferCoefficient,
            Illuminance,
            Information,
            Irradiance,
            Irradiation,
            KinematicViscosity,
            LapseRate,
            Length,
            Level,
            LinearDensity,
            LuminousFlux,
            LuminousIntensity,
            MagneticField,
            MagneticFlux,
            Magnetization,
            Mass,
            MassFlow,
            MassFlux,
            MassMomentOfInertia,
            MolarEnergy,
            MolarEntropy,
            Molarity,
            MolarMass,
            Permeability,
            Permittivity,
            Power,
            PowerRatio,
            Pressure,
            PressureChangeRate,
            Ratio,
            ReactiveEnergy,
            ReactivePower,
            RotationalAcceleration,
            RotationalSpeed,
            RotationalStiffness,
            RotationalStiffnessPerLength,
            SolidAngle,
            SpecificEnergy,
            SpecificEntropy,
            SpecificVolume,
            SpecificWeight,
            Speed,
            Temperature,
            TemperatureChangeRate,
            TemperatureDelta,
            ThermalConductivity,
            ThermalResistance,
            Torque,
            VitaminA,
            Volume,
            VolumeFlow,
            /// <summary>
            /// Names the program's own attributes use: further quantities (added at the end, so no
            /// value above moves). No name shares a value: ToString gives the unit conversions their key.
            /// </summary>
            Distance,
            DiameterOrDistance,
            Distance_Anchor_Diameter,
            Dimension,
            Displacement,
            Inch,
            InchLength,
            LengthThin,
            LengthForce,
            LinearLoad,
            ForcePerUnitLength,
            ForceMetric,
            ForceOn1Meters,
            Force_SmallPounds,
            Moment,
            MomentPoundForce,
            Stress,
            Strength,
            BondStrength,
            MaterialMaximumFactoredStrength,
            Stiffness,
            LoadFactor,
            PlateDepth,
            SectionalArea,
            Thickness,
            MetricMarginThickness,
            Steel,
            /// <summary>
            /// Unknown is a separate member from Undefined and has a different value, so code that
            /// checks for one does not match the other.
            /// </summary>
            Unknown,
        }
    }
}
