/*
 * Converts numbers bound in WPF views between imperial and metric units with UnitsNet, plus one
 * converter that maps an enum value to a checked state. Each unit converter reads a quantity name
 * from BindableConverterParameter and picks source and target unit names from the shared
 * Globals.Default design-unit codes (1 imperial, any other code metric). It then converts the
 * number and returns the UnitsNet quantity's text with commas removed. Convert stores the quantity
 * type and source unit in instance fields, and ConvertBack reuses the source unit left there to
 * turn an edited number back, so ConvertBack depends on an earlier Convert on the same instance.
 * DynamicUnitsConverter gets its unit names from GetMeasuringUnits and converts only while
 * MainUnitSwitched is true; the other two build names from fixed unit pairs.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using DevExpress.Xpo;
using RestSharp;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.CustomAttributes;
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using UnitsNet.Units;
using UnitsNet;
using DALRONO.TORMEREX.Services;
using System.Windows.Media.Converters;
using System.Dynamic;
using DALRONO.TORMEREX.UIPresentation.Utility;

namespace DALRONO.TORMEREX.UIPresentation.Converters
{
    #region BME UNITS
    /// <summary>
    /// Handles length, pressure, speed and force between ft/psf/mph/lbf and m/Pa/m/s/kgf.
    /// Temperature is handled only for string input and is shown as Fahrenheit, and every other
    /// quantity produces an empty string; deriving from DependencyObject is what allows the
    /// parameter to be a dependency property.
    /// </summary>
    public class DynamicUnitConverterBME : DependencyObject, IValueConverter
    {
        /// <summary>
        /// Target unit name; both unit helpers write it, and GetToUnitValue runs last in Convert,
        /// so after Convert it holds the target unit.
        /// </summary>
        string toUnitValue = string.Empty;
        /// <summary>
        /// Source unit name, set only by Convert; ConvertBack converts back into it, so before any
        /// Convert on this instance it is still an empty string.
        /// </summary>
        string fromUnitValue = string.Empty;

        /// <summary>
        /// Registered as a dependency property so the quantity name can come from a binding;
        /// Convert and ConvertBack read this property and ignore their parameter argument.
        /// </summary>
        public static readonly DependencyProperty BindableConverterParameterProperty = DependencyProperty.Register(
         "BindableConverterParameter", // Name of the dependency property.
         typeof(String), // Type of value that is stored in dependency property.
         typeof(DynamicUnitConverterBME)); // Type of the objects that will contain this dependency property.

        private const double V = 0d;
        /// <summary>
        /// Input after null and blank text have been turned into 0; Convert reads it again when it
        /// calls ConvertByName.
        /// </summary>
        private object theValue;
        /// <summary>
        /// Quantity parsed from BindableConverterParameter by the latest Convert or ConvertBack
        /// call on this instance.
        /// </summary>
        QuantityAttribute.QuantityType quantityType;
        /// <summary>
        /// Expects a QuantityType name such as Length or Pressure; Convert trims surrounding
        /// whitespace, but ConvertBack passes the value untrimmed.
        /// </summary>
        public string BindableConverterParameter
        {
            get
            {
                return (string)GetValue(BindableConverterParameterProperty);
            }
            set
            {
                SetValue(BindableConverterParameterProperty, value);
            }
        }

        /// <summary>
        /// Imperial gives ft, psf, mph or lbf. Metric gives m, Pa, m/s or kgf. Any other quantity
        /// keeps "Inch" for both units, so Convert leaves that quantity unconverted.
        /// </summary>
        string GetToUnitValue(QuantityAttribute.QuantityType quantityType)
        {
            string unit = LengthUnit.Inch.ToString();
            if (quantityType == QuantityAttribute.QuantityType.Length)
            {
                // Code 1 means imperial; any other value, including 0 before GetFromUnitValue has
                // seeded it, selects the metric unit.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    unit = LengthUnit.Foot.ToString();
                }
                else
                {
                    unit = LengthUnit.Meter.ToString();
                }
            }
            if (quantityType == QuantityAttribute.QuantityType.Pressure)
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    unit = PressureUnit.PoundForcePerSquareFoot.ToString();
                }
                else
                {
                    unit = PressureUnit.Pascal.ToString();
                }
            }
            if (quantityType == QuantityAttribute.QuantityType.Speed)
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    unit = SpeedUnit.MilePerHour.ToString();
                }
                else
                {
                    unit = SpeedUnit.MeterPerSecond.ToString();
                }
            }
            if (quantityType == QuantityAttribute.QuantityType.Force)
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    unit = ForceUnit.PoundForce.ToString();
                }
                else
                {
                    unit = ForceUnit.KilogramForce.ToString();
                }
            }
            // Storing the result here means that calling this method alone, as ConvertBack does,
            // also refreshes the target unit field.
            toUnitValue = unit;
            return unit;
        }
        /// <summary>
        /// Mirrors GetToUnitValue but reads FromCurrentDesignUnit, giving the unit in which the
        /// bound number is stored. Convert calls it before GetToUnitValue because on first use it
        /// also seeds ToCurrentDesignUnit, which GetToUnitValue reads.
        /// </summary>
        string GetFromUnitValue(QuantityAttribute.QuantityType quantityType)
        {

            if (Globals.Default.FromCurrentDesignUnit == 0)
            {
                // 1 equals Imperial, 2 equals Metric
                Globals.Default.FromCurrentDesignUnit = Globals.Default.CurrentDesignUnit == 1 ? 1 : 2;
                // Making To equal From means the first display shows the stored unit unchanged;
                // for example, CurrentDesignUnit 3 gives From = To = 2, metric, and no conversion
                // happens until ToCurrentDesignUnit changes.
                Globals.Default.ToCurrentDesignUnit = Globals.Default.FromCurrentDesignUnit;
            }
            string unit = LengthUnit.Inch.ToString();
            if (quantityType == QuantityAttribute.QuantityType.Length)
            {
                if (Globals.Default.FromCurrentDesignUnit == 1)
                {
                    unit = LengthUnit.Foot.ToString();
                }
                else
                {
                    unit = LengthUnit.Meter.ToString();
                }
            }
            if (quantityType == QuantityAttribute.QuantityType.Pressure)
            {
                if (Globals.Default.FromCurrentDesignUnit == 1)
                {
                    unit = PressureUnit.PoundForcePerSquareFoot.ToString();
                }
                else
                {
                    unit = PressureUnit.Pascal.ToString();
                }
            }
            if (quantityType == QuantityAttribute.QuantityType.Speed)
            {
                if (Globals.Default.FromCurrentDesignUnit == 1)
                {
                    unit = SpeedUnit.MilePerHour.ToString();
                }
                else
                {
                    unit = SpeedUnit.MeterPerSecond.ToString();
                }
            }
            if (quantityType == QuantityAttribute.QuantityType.Force)
            {
                if (Globals.Default.FromCurrentDesignUnit == 1)
                {
                    unit = ForceUnit.PoundForce.ToString();
                }
                else
                {
                    unit = ForceUnit.KilogramForce.ToString();
                }
            }
            // This writes the toUnitValue field rather than fromUnitValue; Convert assigns the
            // return value to fromUnitValue and then overwrites toUnitValue by calling
            // GetToUnitValue.
            toUnitValue = unit;
            return unit;
        }
        /// <summary>
        /// String switches compare ordinally, so null, a differently cased name or an unknown name
        /// all fall back to Length; Moment and Area are recognised here but get no display branch
        /// in Convert.
        /// </summary>
        QuantityAttribute.QuantityType GetQuantityTypeValue(string unitType)
        {
            QuantityAttribute.QuantityType theQuantityType = QuantityAttribute.QuantityType.Length;
            switch (unitType)
            {
                case nameof(QuantityAttribute.QuantityType.Length):
                    theQuantityType = QuantityAttribute.QuantityType.Length;
                    break;
                case nameof(QuantityAttribute.QuantityType.Pressure):
                    theQuantityType = QuantityAttribute.QuantityType.Pressure;
                    break;
                case nameof(QuantityAttribute.QuantityType.Temperature):
                    theQuantityType = QuantityAttribute.QuantityType.Temperature;
                    break;
                case nameof(QuantityAttribute.QuantityType.Force):
                    theQuantityType = QuantityAttribute.QuantityType.Force;
                    break;
                case nameof(QuantityAttribute.QuantityType.Moment):
                    theQuantityType = QuantityAttribute.QuantityType.Moment;
                    break;
                case nameof(QuantityAttribute.QuantityType.Area):
                    theQuantityType = QuantityAttribute.QuantityType.Area;
                    break;
                case nameof(QuantityAttribute.QuantityType.Speed):
                    theQuantityType = QuantityAttribute.QuantityType.Speed;
                    break;
            }
            return theQuantityType;
        }
        /// <summary>
        /// Returns the converted quantity's text for double input of Length, Pressure, Speed or
        /// Force, and for string input of Temperature or Length; every other combination returns an
        /// empty string.
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {


            if (value == null)
            {
                value = " ";
            }
            // The conditional has type object, so null or blank input becomes a boxed int 0, not a
            // double; when a parameter is set, that value matches neither branch below and yields
            // an empty string.
            this.theValue = value = (string.IsNullOrWhiteSpace(value.ToString()) ? 0 : value);

            // Without a quantity name the normalized value is returned, so a null input comes back
            // as int 0.
            if (string.IsNullOrEmpty(BindableConverterParameter)) { return value; }
            else
            {
                quantityType = GetQuantityTypeValue(this.BindableConverterParameter.Trim());  
                // Order matters: GetFromUnitValue seeds ToCurrentDesignUnit on first use, and
                // GetToUnitValue reads that code.
                fromUnitValue = GetFromUnitValue(quantityType);
                toUnitValue = GetToUnitValue(quantityType);

                // Only a boxed double enters this branch; an int, float or decimal value skips
                // straight to the empty-string return.
                if (value is double)
                {
                    double value2 = (double)value;
                    // When the units differ, the cast above is replaced by a number from theValue. For
                    // example, 10 ft to m gives 3.048, and 1 mph to m/s gives 0.44704.
                    if (fromUnitValue != toUnitValue)
                        value2 = UnitsNet.UnitConverter.ConvertByName(System.Convert.ToDouble(theValue), quantityType.ToString(), fromUnitValue, toUnitValue);
                    // The number is wrapped in the target unit so that ToString shows that unit's
                    // abbreviation; the Inch start value never survives, because Length always
                    // targets Foot or Meter here.
                    if (quantityType == QuantityAttribute.QuantityType.Length)
                    {
                        // This local hides the theValue field only inside this block; the
                        // ConvertByName call above has already read the field.
                        var theValue = Length.FromInches(value2);
                        switch (toUnitValue)
                        {
                            case nameof(LengthUnit.Foot):
                                theValue = Length.FromFeet(value2);
                                break;
                            case nameof(LengthUnit.Meter):
                                theValue = Length.FromMeters(value2);
                                break;
                        }
                        return theValue.ToString().Replace(",", string.Empty);
                    }
                    if (quantityType == QuantityAttribute.QuantityType.Pressure)
                    {
                        // The start value is already in pounds-force per square foot, and of the
                        // cases below only Pascal changes it, so an imperial target keeps psf.
                        var theValue = Pressure.FromPoundsForcePerSquareFoot(value2);
                        switch (toUnitValue)
                        {
                            case "PoundsForcePerSquareFoot":
                                theValue = Pressure.FromPoundsForcePerSquareFoot(value2);
                                break;
                            case nameof(PressureUnit.Pascal):
                                theValue = Pressure.FromPascals(value2);
                                break;
                        }
                        return theValue.ToString().Replace(",", string.Empty);
                    }
                    if (quantityType == QuantityAttribute.QuantityType.Speed)
                    {
                        // For example, 10 mph with a metric target was converted above to 4.4704
                        // and is wrapped here as metres per second.
                        var theValue = Speed.FromMilesPerHour(value2);
                        switch (toUnitValue)
                        {
                            case nameof(SpeedUnit.MilePerHour):
                                theValue = Speed.FromMilesPerHour(value2);
                                break;
                            case nameof(SpeedUnit.MeterPerSecond):
                                theValue = Speed.FromMetersPerSecond(value2);
                                break;
                        }
                        return theValue.ToString().Replace(",", string.Empty);
                    }
                    if (quantityType == QuantityAttribute.QuantityType.Force)
                    {
                        // For example, 1 lbf with a metric target was converted above to about
                        // 0.4536 and is wrapped here as kilograms-force.
                        var theValue = Force.FromPoundsForce(value2);
                        switch (toUnitValue)
                        {
                            case nameof(ForceUnit.PoundForce):
                                theValue = Force.FromPoundsForce(value2);
                                break;
                            case nameof(ForceUnit.KilogramForce):
                                theValue = Force.FromKilogramsForce(value2);
                                break;
                        }
                        // Unlike the other quantities, force drops its lbf or kgf abbreviation,
                        // leaving the number and any space that preceded the unit.
                        return theValue.ToString().Replace(",", string.Empty).Replace("lbf", String.Empty).Replace("kgf", String.Empty);
                    }
                }
                if (value is string text)
                {
                    double convertedValue = System.Convert.ToDouble(text);
                    if (fromUnitValue != toUnitValue)
                        convertedValue = UnitsNet.UnitConverter.ConvertByName(convertedValue, quantityType.ToString(), fromUnitValue, toUnitValue);
                    // Both unit helpers return Inch for Temperature, so no conversion runs and
                    // Inch matches no case below; for example, "20" is shown as 20 degrees
                    // Fahrenheit.
                    if (quantityType == QuantityAttribute.QuantityType.Temperature)
                    {
                        var temperatureValue = Temperature.FromDegreesFahrenheit(convertedValue);
                        switch (toUnitValue)
                        {
                            case nameof(TemperatureUnit.DegreeFahrenheit):
                                temperatureValue = Temperature.FromDegreesFahrenheit(convertedValue);
                                break;
                            case nameof(TemperatureUnit.DegreeCelsius):
                                temperatureValue = Temperature.FromDegreesCelsius(convertedValue);
                                break;
                        }
                        return temperatureValue.ToString().Replace(",", string.Empty);
                    }
                    // Same targets as the double Length path; for example, "10" going from ft to m
                    // converts to 3.048 and is wrapped in metres.
                    if (quantityType == QuantityAttribute.QuantityType.Length)
                    {
                        var lengthValue = Length.FromInches(convertedValue);
                        switch (toUnitValue)
                        {
                            case nameof(LengthUnit.Foot):
                                lengthValue = Length.FromFeet(convertedValue);
                                break;
                            case nameof(LengthUnit.Meter):
                                lengthValue = Length.FromMeters(convertedValue);
                                break;
                        }
                        return lengthValue.ToString().Replace(",", string.Empty);
                    }
                }
            }
            // Reached for input types or quantities for which no branch above returned a value.
            return string.Empty;
        }
        public object ConvertBack(System.Object value, System.Type targetType, System.Object parameter, System.Globalization.CultureInfo culture)
        {
            quantityType = GetQuantityTypeValue(this.BindableConverterParameter);
            toUnitValue = GetToUnitValue(quantityType);

            return UnitsNet.UnitConverter.ConvertByName(System.Convert.ToDouble(value), quantityType.ToString(), toUnitValue, fromUnitValue);
        }
    }
    /// <summary>
    /// Takes unit names from GetMeasuringUnits and converts only while
    /// Globals.Default.MainUnitSwitched is true; otherwise values pass through untouched. Its cases
    /// expect imperial names such as Inch, PoundForcePerSquareInch and PoundForceInch, and metric
    /// names such as Millimeter, Megapascal, Kilonewton and KilonewtonMeter.
    /// </summary>
    public class DynamicUnitsConverter : DependencyObject, IValueConverter
    {
        string toUnitValue = string.Empty;
        string fromUnitValue = string.Empty;
        /// <summary>
        /// Supplies the unit names for both directions; its lookups are keyed by quantity name plus
        /// design-unit code, for example "Length1".
        /// </summary>
        GetMeasuringUnits gmu = new GetMeasuringUnits();
        /// <summary>
        /// Registered separately for each owner type, so this class has its own
        /// BindableConverterParameter property.
        /// </summary>
        public static readonly DependencyProperty BindableConverterParameterProperty = DependencyProperty.Register(
         "BindableConverterParameter", // Name of the dependency property.
         typeof(String), // Type of value that is stored in dependency property.
         typeof(DynamicUnitsConverter)); // Type of the objects that will contain this dependency property.

        private const double V = 0d;
        private object theValue;
        /// <summary>
        /// Uses the BusinessObjects QuantityAttribute enum, unlike the two sibling converters,
        /// which use the enum from the Shared namespace.
        /// </summary>
        BusinessObjects.QuantityAttribute.QuantityType quantityType;
        public string BindableConverterParameter
        {
            get
            {
                return (string)GetValue(BindableConverterParameterProperty);
            }
            set
            {
                SetValue(BindableConverterParameterProperty, value);
            }
        }
        /// <summary>
        /// There is no explicit Length case; "Length", null and any unknown name all reach the
        /// Length default.
        /// </summary>
        BusinessObjects.QuantityAttribute.QuantityType GetQuantityTypeValue(string unitType)
        {
            BusinessObjects.QuantityAttribute.QuantityType theQuantityType = BusinessObjects.QuantityAttribute.QuantityType.Length;
            switch (unitType)
            {
                case nameof(BusinessObjects.QuantityAttribute.QuantityType.Pressure):
                    theQuantityType = BusinessObjects.QuantityAttribute.QuantityType.Pressure;
                    break;
                case nameof(BusinessObjects.QuantityAttribute.QuantityType.Temperature):
                    theQuantityType = BusinessObjects.QuantityAttribute.QuantityType.Temperature;
                    break;
                case nameof(BusinessObjects.QuantityAttribute.QuantityType.Force):
                    theQuantityType = BusinessObjects.QuantityAttribute.QuantityType.Force;
                    break;
                case nameof(BusinessObjects.QuantityAttribute.QuantityType.Speed):
                    theQuantityType = BusinessObjects.QuantityAttribute.QuantityType.Speed;
                    break;
                case nameof(BusinessObjects.QuantityAttribute.QuantityType.Moment):
                    theQuantityType = BusinessObjects.QuantityAttribute.QuantityType.Moment;
                    break;
                case nameof(BusinessObjects.QuantityAttribute.QuantityType.Area):
                    theQuantityType = BusinessObjects.QuantityAttribute.QuantityType.Area;
                    break;
            }
            return theQuantityType;
        }

        /// <summary>
        /// Normalizes the input, looks up both unit names, converts and returns the quantity's
        /// text, with special text for infinite values; anything that is not handled is returned as
        /// the value itself.
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only the From code is seeded here; ToCurrentDesignUnit is read exactly as it stands.
            if (Globals.Default.FromCurrentDesignUnit == 0)
            {
                Globals.Default.FromCurrentDesignUnit = Globals.Default.CurrentDesignUnit == 1 ? 1 : 2;
            }
            // When the main unit has not been switched, the value, even a null, is returned as
            // given and skips the normalization below.
            if (Globals.Default.MainUnitSwitched == true)
            {
                if (value == null)
                {
                    value = " ";
                }
                // Null or blank input becomes a boxed int 0, which matches neither the double nor
                // the string branch and is returned as 0 at the end.
                this.theValue = value = (string.IsNullOrWhiteSpace(value.ToString()) ? 0 : value);
                if (string.IsNullOrEmpty(BindableConverterParameter)) { return value; }
                else
                {
                    quantityType = GetQuantityTypeValue(this.BindableConverterParameter.Trim());
                    // The keys combine the name and the code; for example, Pressure with From 1
                    // and To 2 looks up "Pressure1" and "Pressure2".
                    fromUnitValue = gmu.GetLengthMeasuringUnit(quantityType.ToString() + Globals.Default.FromCurrentDesignUnit.ToString());
                    toUnitValue = gmu.GetLengthMeasuringUnit(quantityType.ToString() + Globals.Default.ToCurrentDesignUnit.ToString());
                    if (value is double)
                    {
                        double value2 = (double)value;
                        // An infinite double skips conversion and shows as the infinity sign with
                        // "in" for an Inch target and "mm" for any other target, whatever the
                        // quantity.
                        if (Double.IsPositiveInfinity(value2)|| Double.IsNegativeInfinity(value2))
                        {
                            if (toUnitValue == nameof(LengthUnit.Inch))
                            {
                                return "∞ in";
                            }
                            else
                            {
                                return "∞ mm";
                            }
                        }
                        // Converts theValue, which holds the same number as value2, even when both
                        // unit names are equal; for example, 2 in to Millimeter gives 50.8.
                        value2 = UnitsNet.UnitConverter.ConvertByName(System.Convert.ToDouble(theValue), quantityType.ToString(), fromUnitValue, toUnitValue);
                        // For example, 1 psi converted to Megapascal is about 0.00689476 before it
                        // is wrapped here.
                        if (quantityType == BusinessObjects.QuantityAttribute.QuantityType.Pressure)
                        {
                            var theValue = Pressure.FromPoundsForcePerSquareInch(value2);
                            switch (toUnitValue)
                            {
                                case nameof(PressureUnit.PoundForcePerSquareInch):
                                    theValue = Pressure.FromPoundsForcePerSquareInch(value2);
                                    break;
                                case nameof(PressureUnit.Megapascal):
                                    theValue = Pressure.FromMegapascals(value2);
                                    break;
                            }
                            return theValue.ToString().Replace(",", string.Empty);
                        }
                        if (quantityType == BusinessObjects.QuantityAttribute.QuantityType.Length)
                        {
                            var theValue = Length.FromInches(value2);
                            switch (toUnitValue)
                            {
                                case nameof(LengthUnit.Inch):
                                    theValue = Length.FromInches(value2);
                                    break;
                                case nameof(LengthUnit.Millimeter):
                                    theValue = Length.FromMillimeters(value2);
                                    break;
                            }
                            return theValue.ToString().Replace(",", string.Empty);
                        }
                        if (quantityType == BusinessObjects.QuantityAttribute.QuantityType.Force)
                        {
                            var theValue = Force.FromPoundsForce(value2);
                            switch (toUnitValue)
                            {
                                case nameof(ForceUnit.PoundForce):
                                    theValue = Force.FromPoundsForce(value2);
                                    break;
                                case nameof(ForceUnit.Kilonewton):
                                    theValue = Force.FromKilonewtons(value2);
                                    break;
                            }
                            return theValue.ToString().Replace(",", string.Empty);
                        }
                        // Moment is displayed as a UnitsNet Torque, either in pound-force inches
                        // or in kilonewton metres.
                        if (quantityType == BusinessObjects.QuantityAttribute.QuantityType.Moment)
                        {
                            var theValue = Torque.FromPoundForceInches(value2);
                            switch (toUnitValue)
                            {
                                case nameof(TorqueUnit.PoundForceInch):
                                    theValue = Torque.FromPoundForceInches(value2);
                                    break;
                                case nameof(TorqueUnit.KilonewtonMeter):
                                    theValue = Torque.FromKilonewtonMeters(value2);
                                    break;
                            }
                            return theValue.ToString().Replace(",", string.Empty);
                        }
                        if (quantityType == BusinessObjects.QuantityAttribute.QuantityType.Speed)
                        {
                            var theValue = Speed.FromMilesPerHour(value2);
                            switch (toUnitValue)
                            {
                                case nameof(SpeedUnit.MilePerHour):
                                    theValue = Speed.FromMilesPerHour(value2);
                                    break;
                                case nameof(SpeedUnit.MeterPerSecond):
                                    theValue = Speed.FromMetersPerSecond(value2);
                                    break;
                            }
                            return theValue.ToString().Replace(",", string.Empty);
                        }
                        // For example, 1 square inch converted to SquareMillimeter is 645.16.
                        if (quantityType == BusinessObjects.QuantityAttribute.QuantityType.Area)
                        {
                            var theValue = Area.FromSquareInches(value2);
                            switch (toUnitValue)
                            {
                                case nameof(AreaUnit.SquareInch):
                                    theValue = Area.FromSquareInches(value2);
                                    break;
                                case nameof(AreaUnit.SquareMillimeter):
                                    theValue = Area.FromSquareMillimeters(value2);
                                    break;
                            }
                            return theValue.ToString().Replace(",", string.Empty);
                        }                        
                    }

                    // Only Temperature and Length are handled for string input; other quantities
                    // fall through, and the text is returned unchanged at the end.
                    if (value is string text)
                    {
                        // Flags text that parses to an infinite number so that the Length path can
                        // skip conversion; text that is not a number throws here first.
                        bool setDouble = double.IsInfinity(System.Convert.ToDouble(text)) ? true : false;
                        double convertedValue;
                        if (quantityType == BusinessObjects.QuantityAttribute.QuantityType.Temperature)
                        {
                            convertedValue = System.Convert.ToDouble(text);                            
                            // This replaces the parsed text with a conversion of theValue, which
                            // holds the same text; the result is shown as Fahrenheit unless the
                            // target name is DegreeCelsius.
                            convertedValue = UnitsNet.UnitConverter.ConvertByName(System.Convert.ToDouble(theValue), quantityType.ToString(), fromUnitValue, toUnitValue);

                            var temperatureValue = Temperature.FromDegreesFahrenheit(convertedValue);
                            switch (toUnitValue)
                            {
                                case nameof(TemperatureUnit.DegreeFahrenheit):
                                    temperatureValue = Temperature.FromDegreesFahrenheit(convertedValue);
                                    break;
                                case nameof(TemperatureUnit.DegreeCelsius):
                                    temperatureValue = Temperature.FromDegreesCelsius(convertedValue);
                                    break;
                            }
                            return temperatureValue.ToString().Replace(",", string.Empty);
                        }

                        if (quantityType == BusinessObjects.QuantityAttribute.QuantityType.Length)
                        {
                            double convertedLength = 0;
                            // Conversion is skipped for an infinite length, which returns the
                            // infinity text below instead of a number.
                            if (!setDouble)
                            {
                                convertedLength = UnitsNet.UnitConverter.ConvertByName(System.Convert.ToDouble(theValue), quantityType.ToString(), fromUnitValue, toUnitValue);
                            }
                            var lengthValue = Length.FromInches(convertedLength);
                            switch (toUnitValue)
                            {
                                case nameof(LengthUnit.Inch):
                                    lengthValue = Length.FromInches(convertedLength);
                                    break;
                                case nameof(LengthUnit.Millimeter):
                                    lengthValue = Length.FromMillimeters(convertedLength);
                                    break;
                            }
                            if (setDouble)
                            {
                                if (toUnitValue == nameof(LengthUnit.Inch))
                                {
                                    return "∞ in";
                                }
                                else
                                {
                                    return "∞ mm";
                                }
                            }
                            if (!setDouble)
                            {
                                return lengthValue.ToString().Replace(",", string.Empty);
                            }
                        }
                    }
                }
            }                      
            // Reached when the main unit has not been switched or when no branch above applied.
            return value;
        }

        /// <summary>
        /// Turns edited display text into a number in the source unit.
        /// </summary>
        public object ConvertBack(System.Object value, System.Type targetType, System.Object parameter, System.Globalization.CultureInfo culture)
        {
            // Only the empty string becomes 0, which is also stored in theValue; any other input
            // keeps just digits and dots, so "50.8 mm" becomes "50.8" and "-5 in" becomes "5".
            if (value == string.Empty)
            {
                this.theValue = value = (string.IsNullOrWhiteSpace(value.ToString()) ? 0 : value);
            }
            else
            {
                value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[^0-9.]", string.Empty);
            }

            // The parameter is not trimmed here; a null or unmatched name gives Length.
            quantityType = GetQuantityTypeValue(this.BindableConverterParameter);
            // Only the target name is recomputed; fromUnitValue stays as the last Convert set it.
            toUnitValue = gmu.GetLengthMeasuringUnit(quantityType.ToString()+Globals.Default.ToCurrentDesignUnit.ToString());
            if (string.IsNullOrEmpty(fromUnitValue)) { fromUnitValue = toUnitValue; }
            // Converts from the display unit back to fromUnitValue as left by the last Convert,
            // or to the display unit itself when no Convert has set it.
            return UnitsNet.UnitConverter.ConvertByName(System.Convert.ToDouble(value), quantityType.ToString(), toUnitValue, fromUnitValue);
        }

    }
    /// <summary>
    /// Converts only pressure (psi or N/mm²) and force (lbf or kN) for double input; any other
    /// parameter name is treated as Pressure, and string or null input yields an empty string once
    /// a parameter is set.
    /// </summary>
    public class DynamicUnitsConverter2 : DependencyObject, IValueConverter
    {
        string toUnitValue = string.Empty;
        string fromUnitValue = string.Empty;
        public static readonly DependencyProperty BindableConverterParameterProperty = DependencyProperty.Register(
         "BindableConverterParameter", // Name of the dependency property.
         typeof(String), // Type of value that is stored in dependency property.
         typeof(DynamicUnitsConverter2)); // Type of the objects that will contain this dependency property.

        private const double V = 0d;
        private object theValue;
        QuantityAttribute.QuantityType quantityType;
        public string BindableConverterParameter
        {
            get
            {
                return (string)GetValue(BindableConverterParameterProperty);
            }
            set
            {
                SetValue(BindableConverterParameterProperty, value);
            }
        }

        /// <summary>
        /// Code 1 gives psi or lbf, and any other code gives N/mm² or kN; the Inch start value is
        /// kept only for quantity types other than Pressure and Force, which GetQuantityTypeValue
        /// here never returns.
        /// </summary>
        string GetToUnitValue(QuantityAttribute.QuantityType quantityType)
        {
            string unit = LengthUnit.Inch.ToString();

            if (quantityType == QuantityAttribute.QuantityType.Pressure)
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    unit = PressureUnit.PoundForcePerSquareInch.ToString();
                }
                else
                {
                    unit = PressureUnit.NewtonPerSquareMillimeter.ToString();
                }
            }
            if (quantityType == QuantityAttribute.QuantityType.Force)
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    unit = ForceUnit.PoundForce.ToString();
                }
                else
                {
                    unit = ForceUnit.Kilonewton.ToString();
                }
            }
            toUnitValue = unit;
            return unit;
        }
        /// <summary>
        /// Same role and seeding as in DynamicUnitConverterBME: the first call makes the From and
        /// To codes equal, and Convert calls this method before GetToUnitValue for that reason.
        /// </summary>
        string GetFromUnitValue(QuantityAttribute.QuantityType quantityType)
        {

            if (Globals.Default.FromCurrentDesignUnit == 0)
            {
                // 1 equals Imperial, 2 equals Metric
                Globals.Default.FromCurrentDesignUnit = Globals.Default.CurrentDesignUnit == 1 ? 1 : 2;
                Globals.Default.ToCurrentDesignUnit = Globals.Default.FromCurrentDesignUnit;
            }

            string unit = LengthUnit.Inch.ToString();

            if (quantityType == QuantityAttribute.QuantityType.Pressure)
            {
                if (Globals.Default.FromCurrentDesignUnit == 1)
                {
                    unit = PressureUnit.PoundForcePerSquareInch.ToString();
                }
                else
                {
                    unit = PressureUnit.NewtonPerSquareMillimeter.ToString();
                }
            }

            if (quantityType == QuantityAttribute.QuantityType.Force)
            {
                if (Globals.Default.FromCurrentDesignUnit == 1)
                {
                    unit = ForceUnit.PoundForce.ToString();
                }
                else
                {
                    unit = ForceUnit.Kilonewton.ToString();
                }
            }
            toUnitValue = unit;
            return unit;
        }
        /// <summary>
        /// Unknown, null or differently cased names default to Pressure rather than Length.
        /// </summary>
        QuantityAttribute.QuantityType GetQuantityTypeValue(string unitType)
        {
            QuantityAttribute.QuantityType theQuantityType = QuantityAttribute.QuantityType.Pressure;
            switch (unitType)
            {                
                case nameof(QuantityAttribute.QuantityType.Pressure):
                    theQuantityType = QuantityAttribute.QuantityType.Pressure;
                    break;                
                case nameof(QuantityAttribute.QuantityType.Force):
                    theQuantityType = QuantityAttribute.QuantityType.Force;
                    break;
            }
            return theQuantityType;
        }
        /// <summary>
        /// Returns the converted pressure or force text for double input, and an empty string for
        /// every other input once a parameter is set.
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                value = " ";
            }
            // Null or blank input becomes a boxed int 0, which the double branch does not accept.
            this.theValue = value = (string.IsNullOrWhiteSpace(value.ToString()) ? 0 : value);

            if (string.IsNullOrEmpty(BindableConverterParameter)) { return value; }
            else
            {
                quantityType = GetQuantityTypeValue(this.BindableConverterParameter.Trim());
                fromUnitValue = GetFromUnitValue(quantityType);
                toUnitValue = GetToUnitValue(quantityType);

                if (value is double)
                {
                    double value2 = (double)value;
                    // Converts even when both unit names are equal; for example, 1000 psi with a
                    // metric target gives about 6.895 N/mm².
                    value2 = UnitsNet.UnitConverter.ConvertByName(System.Convert.ToDouble(theValue), quantityType.ToString(), fromUnitValue, toUnitValue);
                    if (quantityType == QuantityAttribute.QuantityType.Pressure)
                    {
                        var theValue = Pressure.FromPoundsForcePerSquareInch(value2);
                        switch (toUnitValue)
                        {
                            case nameof(PressureUnit.PoundForcePerSquareInch):
                                theValue = Pressure.FromPoundsForcePerSquareInch(value2);
                                break;
                            case nameof(PressureUnit.NewtonPerSquareMillimeter):
                                theValue = Pressure.FromNewtonsPerSquareMillimeter(value2);
                                break;
                        }
                        return theValue.ToString().Replace(",", string.Empty);
                    }                    
                    if (quantityType == QuantityAttribute.QuantityType.Force)
                    {
                        var theValue = Force.FromPoundsForce(value2);
                        switch (toUnitValue)
                        {
                            case nameof(ForceUnit.PoundForce):
                                theValue = Force.FromPoundsForce(value2);
                                break;
                            case nameof(ForceUnit.Kilonewton):
                                theValue = Force.FromKilonewtons(value2);
                                break;
                        }
                        // Force drops its lbf or kN abbreviation, while pressure keeps its unit.
                        return theValue.ToString().Replace(",", string.Empty).Replace("lbf", String.Empty).Replace("kN", String.Empty);
                    }
                }
                
            }
            // Reached for input that is not a double, including the int 0 that null and blank
            // values become.
            return string.Empty;
                       
        }
        /// <summary>
        /// Converts from the current target unit back into the fromUnitValue left by the last
        /// Convert; for example, 6.895 N/mm² back to psi gives about 1000.
        /// </summary>
        public object ConvertBack(System.Object value, System.Type targetType, System.Object parameter, System.Globalization.CultureInfo culture)
        {
            quantityType = GetQuantityTypeValue(this.BindableConverterParameter);
            toUnitValue = GetToUnitValue(quantityType);

            return UnitsNet.UnitConverter.ConvertByName(System.Convert.ToDouble(value), quantityType.ToString(), toUnitValue, fromUnitValue);
        }
    }
    /// <summary>
    /// Lets each of several controls stand for the one enum value given as its converter parameter,
    /// so that checking a control selects that value.
    /// </summary>
    public class FeaHeatmapTypeEnumConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns true when the bound value equals the parameter and null when the value is
            // null; Enum.Equals compares types too, so a string parameter never equals an enum
            // value.
            return value?.Equals(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a true, checked state writes the parameter back; false returns
            // Binding.DoNothing, so unchecking one control does not overwrite the value that the
            // newly checked control set.
            return value?.Equals(true) == true ? parameter : Binding.DoNothing;
        }
    }
    #endregion
}
