/*
 * Maps DataTable rows onto new objects of a caller-chosen type by matching column names to public
 * property names, converting numbers between imperial and metric units when a property carries a
 * quantity attribute. For each row, ToObservableCollection reads the design unit and design method
 * from Globals.Default to choose between converting and copying. It gets the quantity and target
 * unit from GetPropertyAttributes and passes them to GetMetricValue or GetImperialValue, which
 * convert through UnitsNet by unit name. GetPropertyType lets nullable properties match their
 * underlying type. An enum-to-int helper and a WPF dispatcher helper complete the class.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows;
using System.Reflection;
using DALRONO.TORMEREX.Shared.CustomAttributes;
using UnitsNet;
using static BusinessObjects.QuantityAttribute;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared.Enums;

namespace DALRONO.TORMEREX.Shared
{
    public static class ExtensionMethods
    {
        #region Private Members

        /// <summary>
        /// Resolved once, when the class is first initialised, and shared by both converters, which
        /// log conversion failures through it instead of throwing.
        /// </summary>
        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        #endregion Private Members

        #region Public Extension Methods

        /// <summary>
        /// To the observable colection.
        /// </summary>
        /// <typeparam name="T">T parameter value.</typeparam>
        /// <param name="dt">values.</param>
        /// <returns>Observable Colloection.</returns>
        public static ObservableCollection<T> ToObservableCollection<T>(this DataTable dt)
        {
            try
            {
                // Column names are upper-cased once per table so the later Contains check matches
                // a property to a column regardless of letter case; for example a column named
                // 'embedment' matches the property Embedment.
                var columnNames = dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName.ToUpper()).ToList();
                // All public properties of T are read once and reused for every row; a property
                // with no matching column is left at its constructed default.
                var properties = typeof(T).GetProperties();
                // Each row becomes one new T, and ToList runs the projection eagerly, so an
                // exception from any row escapes before the collection is built and no partial
                // collection is returned.
                return new ObservableCollection<T>(dt.AsEnumerable().Select(row =>
                    {
                        // Needs T to be creatable without arguments; every property the loops
                        // below do not set keeps the value it has after construction.
                        // Globals.Default is read inside this lambda, so the path is chosen again
                        // for each row.
                        var objT = Activator.CreateInstance<T>();
                        // Branch rule: design unit 2 combined with any method other than TORMEREX or
                        // LTA40FrpRecommendations converts stored values to metric; design unit 2
                        // with those two methods copies raw values; any other design unit reverses
                        // this, converting to imperial only for TORMEREX and LTA40FrpRecommendations.
                        if (Globals.Default.ToCurrentDesignUnit == 2)
                        {
                            // As in the other branch, a null SelectedDesignMethod is handled like
                            // TORMEREX; here that is the raw-copy path below.
                            if (Globals.Default.SelectedDesignMethod != null && Globals.Default.SelectedDesignMethod.Value != (int)DesignMethod.TORMEREX &&
                                Globals.Default.SelectedDesignMethod.Value != (int)DesignMethod.LTA40FrpRecommendations)
                            {
                                // Metric-conversion path: every property of T is tried against the
                                // current row.
                                foreach (var pro in properties)
                                {
                                    try
                                    {
                                        // A property is filled only when its upper-cased name is
                                        // among the columns and the cell is neither DBNull nor
                                        // text that prints as empty; otherwise it keeps its
                                        // default, so an empty-string cell never overwrites it.
                                        if (columnNames.Contains(pro.Name.ToUpper()) &&
                                                row[pro.Name] != null && row[pro.Name] != DBNull.Value && Convert.ToString(row[pro.Name]) != string.Empty)
                                        {
                                            // Booleans are handled first, from either side: a bool
                                            // property takes Convert.ToBoolean of the cell, so an
                                            // integer cell of 0 gives false and any other number
                                            // gives true; a bool cell takes this path whatever the
                                            // property type.
                                            if (pro.PropertyType == Type.GetType("System.Boolean") ||
                                                row[pro.Name].GetType() == Type.GetType("System.Boolean"))
                                            {
                                                pro.SetValue(objT, Convert.ToBoolean(row[pro.Name]), null);
                                            }
                                            else if (row[pro.Name].GetType() == Type.GetType("System.Int64") ||
                                                    row[pro.Name].GetType() == Type.GetType("System.Int32") ||
                                                    row[pro.Name].GetType() == typeof(double))
                                            {
                                                // Only Int64, Int32 and Double cells reach this
                                                // point; the attribute lookup decides whether the
                                                // number is a quantity with a unit.
                                                var attributesList = GetPropertyAttributes(pro);

                                                // An empty dictionary means the property has no
                                                // usable quantity attribute, so the number is copied
                                                // without conversion.
                                                if (attributesList.Count > 0)
                                                {
                                                    // Converts from the imperial to the metric unit of
                                                    // the quantity; for example a Length of 2 inches
                                                    // gives 50.8 mm. A failed conversion returns the
                                                    // value unchanged.
                                                    double val = GetMetricValue(objT, pro, row[pro.Name], attributesList);
                                                    double val1 = val;

                                                    // GetPropertyType unwraps Nullable, so both double
                                                    // and double? properties take the converted value,
                                                    // unrounded.
                                                    if (GetPropertyType(pro) == "Double")
                                                    {
                                                        pro.SetValue(objT, Convert.ToDouble(val), null);
                                                    }
                                                    else if (pro.Name == "Embedment" && GetPropertyType(pro) == "String")
                                                    {
                                                        // Embedment may be stored as text; the round-trip
                                                        // 'R' format keeps every digit of the converted
                                                        // double, so 50.8 is written as '50.8'.
                                                        pro.SetValue(objT, val.ToString("R"));
                                                    }
                                                    else
                                                    {
                                                        // Any other property, such as an int, gets the value
                                                        // through Convert.ToInt32, which rounds halves to
                                                        // even: 50.8 becomes 51 and 12.5 becomes 12.
                                                        pro.SetValue(objT, Convert.ToInt32(val1), null);
                                                    }
                                                }
                                                else
                                                {
                                                    // Without an attribute, the cell's own type picks
                                                    // the conversion: Double cells are set as double,
                                                    // and Int32 and Int64 cells go through
                                                    // Convert.ToInt32, which throws OverflowException
                                                    // for Int64 values outside the Int32 range.
                                                    if (row[pro.Name].GetType() == typeof(double))
                                                        pro.SetValue(objT, Convert.ToDouble(row[pro.Name]), null);
                                                    else
                                                        pro.SetValue(objT, Convert.ToInt32(row[pro.Name]), null);
                                                }
                                            }
                                            else
                                            {
                                                // Cells of any other type, such as strings or dates,
                                                // are assigned as they are, so their type has to fit
                                                // the property.
                                                pro.SetValue(objT, row[pro.Name], null);
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        throw;
                                    }
                                }
                            }
                            else
                            {
                                // Raw-copy path for design unit 2: values keep their stored unit
                                // and are only adapted to the property's type.
                                foreach (var pro in properties)
                                {
                                    // Uses the same column, DBNull and empty-text filter as the
                                    // conversion path.
                                    if ((columnNames != null && columnNames.Contains(pro.Name.ToUpper())) &&
                                                    row[pro.Name] != null && row[pro.Name] != DBNull.Value && Convert.ToString(row[pro.Name]) != string.Empty)
                                    {
                                        try
                                        {
                                            if (pro.PropertyType == Type.GetType("System.Boolean") ||
                                                  row[pro.Name].GetType() == Type.GetType("System.Boolean"))
                                            {
                                                pro.SetValue(objT, Convert.ToBoolean(row[pro.Name]), null);
                                            }
                                            else if (row[pro.Name].GetType() == Type.GetType("System.Int64"))
                                            {
                                                // An Int64 cell can feed a string property, which
                                                // gets its decimal text, or a numeric one, which
                                                // gets an Int32 through Convert.ToInt32; for example
                                                // 42L becomes '42' or 42.
                                                if (pro.PropertyType == Type.GetType("System.String"))
                                                {
                                                    pro.SetValue(objT, Convert.ToString(row[pro.Name]), null);
                                                }
                                                else
                                                {
                                                    pro.SetValue(objT, Convert.ToInt32(row[pro.Name]), null);
                                                }
                                            }
                                            else if (row[pro.Name].GetType() == Type.GetType("System.Double"))
                                            {
                                                // Double cells likewise become text for string
                                                // properties, formatted with the current culture, or
                                                // are set as double otherwise.
                                                if (pro.PropertyType == Type.GetType("System.String"))
                                                {
                                                    pro.SetValue(objT, Convert.ToString(row[pro.Name]), null);
                                                }
                                                else
                                                {
                                                    pro.SetValue(objT, Convert.ToDouble(row[pro.Name]), null);
                                                }
                                            }
                                            else
                                            {
                                                // Int32 cells, strings and every other type are
                                                // assigned directly, so an Int32 cell is not turned
                                                // into text for a string property the way Int64 and
                                                // Double cells are.
                                                pro.SetValue(objT, row[pro.Name], null);
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            throw;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For any design unit other than 2, a selected method other than the
                            // two named ones gives the raw copy, built the same way as the raw
                            // path above.
                            if (Globals.Default.SelectedDesignMethod != null && Globals.Default.SelectedDesignMethod.Value != (int)DesignMethod.TORMEREX &&
                                Globals.Default.SelectedDesignMethod.Value != (int)DesignMethod.LTA40FrpRecommendations)
                            {
                                foreach (var pro in properties)
                                {
                                    if (columnNames != null && columnNames.Contains(pro.Name.ToUpper()) &&
                                                row[pro.Name] != null && row[pro.Name] != DBNull.Value && Convert.ToString(row[pro.Name]) != string.Empty)
                                    {
                                        try
                                        {
                                            if (pro.PropertyType == Type.GetType("System.Boolean") ||
                                                       row[pro.Name].GetType() == Type.GetType("System.Boolean"))
                                            {
                                                pro.SetValue(objT, Convert.ToBoolean(row[pro.Name]), null);
                                            }
                                            else if (row[pro.Name].GetType() == Type.GetType("System.Int64"))
                                            {
                                                if (pro.PropertyType == Type.GetType("System.String"))
                                                {
                                                    pro.SetValue(objT, Convert.ToString(row[pro.Name]), null);
                                                }
                                                else
                                                {
                                                    pro.SetValue(objT, Convert.ToInt32(row[pro.Name]), null);
                                                }
                                            }
                                            else if (row[pro.Name].GetType() == Type.GetType("System.Double"))
                                            {
                                                if (pro.PropertyType == Type.GetType("System.String"))
                                                {
                                                    pro.SetValue(objT, Convert.ToString(row[pro.Name]), null);
                                                }
                                                else
                                                {
                                                    pro.SetValue(objT, Convert.ToDouble(row[pro.Name]), null);
                                                }
                                            }
                                            else
                                            {
                                                pro.SetValue(objT, row[pro.Name], null);
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            throw;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Imperial-conversion path: it follows the metric path but
                                // converts from metric to imperial and rounds the results.
                                foreach (var pro in properties)
                                {
                                    try
                                    {
                                        if (columnNames != null && columnNames.Contains(pro.Name.ToUpper()) &&
                                                 row[pro.Name] != null && row[pro.Name] != DBNull.Value && Convert.ToString(row[pro.Name]) != string.Empty)
                                        {
                                            if (pro.PropertyType == Type.GetType("System.Boolean") ||
                                                    row[pro.Name].GetType() == Type.GetType("System.Boolean"))
                                            {
                                                pro.SetValue(objT, Convert.ToBoolean(row[pro.Name]), null);
                                            }
                                            else if (row[pro.Name].GetType() == Type.GetType("System.Int64") ||
                                                    row[pro.Name].GetType() == Type.GetType("System.Int32") ||
                                                    row[pro.Name].GetType() == typeof(double))
                                            {
                                                var attributesList = GetPropertyAttributes(pro);

                                                if (attributesList.Count > 0)
                                                {
                                                    // In this path StrengthMinimum and StrengthMaximum
                                                    // are not converted even when they carry a quantity
                                                    // attribute; they are set as double directly from
                                                    // the cell.
                                                    if (pro.Name != "StrengthMinimum" && pro.Name != "StrengthMaximum")
                                                    {
                                                        // Converts from the metric to the imperial unit; for
                                                        // example a Length of 100 mm gives about 3.937
                                                        // inches.
                                                        double val = GetImperialValue(objT, pro, row[pro.Name], attributesList);
                                                        // Whole-number properties are rounded with
                                                        // Math.Round, which rounds halves to even, so 3.937
                                                        // gives 4 and 2.5 gives 2.
                                                        double val1 = Math.Round(val);

                                                        if (GetPropertyType(pro) == "Double")
                                                        {
                                                            // Double properties keep two decimals, so 3.937
                                                            // inches is stored as 3.94.
                                                            pro.SetValue(objT, Math.Round(Convert.ToDouble(val), 2), null);
                                                        }
                                                        else if (pro.Name == "Embedment" && GetPropertyType(pro) == "String")
                                                        {
                                                            // Text Embedment values are rounded to two decimals
                                                            // before the round-trip format is applied, giving
                                                            // '3.94' for 3.937.
                                                            pro.SetValue(objT, Math.Round(val, 2).ToString("R"));
                                                        }
                                                        else
                                                        {
                                                            // val1 is already a whole number, so Convert.ToInt32
                                                            // only changes its type.
                                                            pro.SetValue(objT, Convert.ToInt32(val1), null);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        pro.SetValue(objT, Convert.ToDouble(row[pro.Name]), null);
                                                    }
                                                }
                                                else
                                                {
                                                    if (row[pro.Name].GetType() == typeof(double))
                                                        pro.SetValue(objT, Convert.ToDouble(row[pro.Name]), null);
                                                    else
                                                        pro.SetValue(objT, Convert.ToInt32(row[pro.Name]), null);
                                                }
                                            }
                                            else
                                            {
                                                pro.SetValue(objT, row[pro.Name], null);
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        throw;
                                    }
                                }
                            }
                        }
                        // The object is returned even when no property matched, so a table with no
                        // shared column names yields objects in their default state; a table with
                        // no rows yields an empty collection.
                        return objT;
                    }
                ).ToList<T>());
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The number an enum member stands for, to compare with lookup values.
        /// </summary>
        public static int GetEnumValue(this Enum value) => Convert.ToInt32(value);

        #endregion Public Extension Methods

        #region Private Extension Methods

        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        private static string GetPropertyType(PropertyInfo type)
        {
            string propertyType = string.Empty;

            // Nullable<T> is unwrapped, so an int? property reports 'Int32' and a double? property
            // reports 'Double'; callers compare these short type names, not full names.
            if (type.PropertyType.IsGenericType &&
                type.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                propertyType = Nullable.GetUnderlyingType(type.PropertyType).Name;
            }
            else
            {
                // Other types report their simple name, for example 'String' for string.
                propertyType = type.PropertyType.Name;
            }

            return propertyType;
        }

        /// <summary>
        /// Gets the metric value.
        /// </summary>
        /// <typeparam name="T">T parameter value.</typeparam>
        /// <param name="objT">objT parameter value.</param>
        /// <param name="pro">property value.</param>
        /// <param name="val">value.</param>
        /// <returns>Return property ,Metric.</returns>
        private static double GetMetricValue<T>(T objT, PropertyInfo pro, object val, Dictionary<string, object> propAttributes)
        {
            double doubleValue = 0;
            double retVal = 0;
            // The cell is read as a double and also kept as the fallback result, so an unhandled
            // quantity or a failed conversion returns the input as it was.
            retVal = doubleValue = Convert.ToDouble(val);

            try
            {
                // Exactly two entries are needed, the quantity and the 'To' unit written by
                // GetPropertyAttributes; any other count leaves the value unconverted.
                if (propAttributes.Count == 2)
                {
                    // Entries are read by position, which depends on GetPropertyAttributes
                    // inserting the quantity before 'To'.
                    QuantityType quantityType = (QuantityType)propAttributes.Values.ElementAt(0);
                    // 'To' holds an enum member's number; -1 means no specific target unit is
                    // given, and only the pressure case checks it.
                    int fromType = (int)propAttributes.Values.ElementAt(1);
                    // QuantityType members without a case here leave the value unconverted.
                    switch (quantityType)
                    {
                        case QuantityType.Length:
                            // Length is converted from inches to millimetres, so 1 gives 25.4.
                            retVal = Convert.ToDouble(UnitConverter.ConvertByName(doubleValue, QuantityType.Length.ToString(), Enum.GetName(typeof(UnitsNet.Units.LengthUnit), UnitsNet.Units.LengthUnit.Inch), Enum.GetName(typeof(UnitsNet.Units.LengthUnit), UnitsNet.Units.LengthUnit.Millimeter)));
                            break;

                        case QuantityType.Area:
                            // Area is converted from square inches to square millimetres, so 1
                            // gives 645.16.
                            retVal = Convert.ToDouble(UnitConverter.ConvertByName(doubleValue, QuantityType.Area.ToString(), Enum.GetName(typeof(UnitsNet.Units.AreaUnit), UnitsNet.Units.AreaUnit.SquareInch), Enum.GetName(typeof(UnitsNet.Units.AreaUnit), UnitsNet.Units.AreaUnit.SquareMillimeter)));
                            break;

                        case QuantityType.Pressure:
                            // When a target unit is given, psi is converted into that
                            // PressureUnit, and the number in 'To' is taken as a PressureUnit
                            // member.
                            if (fromType != -1)
                            {
                                var type = (UnitsNet.Units.PressureUnit)Enum.ToObject(typeof(UnitsNet.Units.PressureUnit), fromType);
                                retVal = Convert.ToDouble(UnitConverter.ConvertByName(doubleValue, QuantityType.Pressure.ToString(), UnitsNet.Units.PressureUnit.PoundForcePerSquareInch.ToString(), type.ToString()));
                            }
                            else
                            {
                                // The default pressure target is N/mm², so 1000 psi gives about
                                // 6.895.
                                retVal = Convert.ToDouble(UnitConverter.ConvertByName(doubleValue, QuantityType.Pressure.ToString(), Enum.GetName(typeof(UnitsNet.Units.PressureUnit), UnitsNet.Units.PressureUnit.PoundForcePerSquareInch), Enum.GetName(typeof(UnitsNet.Units.PressureUnit), UnitsNet.Units.PressureUnit.NewtonPerSquareMillimeter)));
                            }
                            break;

                        case QuantityType.Force:
                            // Force is converted from pound-force to kilonewtons, so 1000 lbf
                            // gives about 4.448.
                            retVal = Convert.ToDouble(UnitConverter.ConvertByName(doubleValue, QuantityType.Force.ToString(), Enum.GetName(typeof(UnitsNet.Units.ForceUnit), UnitsNet.Units.ForceUnit.PoundForce), Enum.GetName(typeof(UnitsNet.Units.ForceUnit), UnitsNet.Units.ForceUnit.Kilonewton)));
                            break;

                        case QuantityType.Temperature:
                            // Temperature is cut to a whole degree by Convert.ToInt32, so 100 °F
                            // (37.78 °C) gives 38.
                            retVal = Convert.ToInt32(UnitConverter.ConvertByName(doubleValue, QuantityType.Temperature.ToString(), Enum.GetName(typeof(UnitsNet.Units.TemperatureUnit), UnitsNet.Units.TemperatureUnit.DegreeFahrenheit), Enum.GetName(typeof(UnitsNet.Units.TemperatureUnit), UnitsNet.Units.TemperatureUnit.DegreeCelsius)));
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure, such as a unit name UnitConverter does not know, is logged without
                // awaiting, and the unconverted value is returned instead of throwing.
                applicationLogger.ErrorAsync("Error in converting Imperial to Metric", ex);
            }

            return retVal;
        }

        /// <summary>
        /// Get Imperial value
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objT"></param>
        /// <param name="pro"></param>
        /// <param name="val"></param>
        /// <param name="propAttributes"></param>
        /// <returns></returns>
        private static double GetImperialValue<T>(T objT, PropertyInfo pro, object val, Dictionary<string, object> propAttributes)
        {
            double doubleValue = 0;
            double retVal = 0;
            // This converter works like GetMetricValue with source and target swapped, and uses
            // the same fallback and two-entry rule.
            retVal = doubleValue = Convert.ToDouble(val);

            try
            {
                if (propAttributes.Count == 2)
                {
                    QuantityType quantityType = (QuantityType)propAttributes.Values.ElementAt(0);
                    int fromType = (int)propAttributes.Values.ElementAt(1);
                    switch (quantityType)
                    {
                        case QuantityType.Length:
                            // Length is converted from millimetres to inches, so 25.4 gives 1.
                            retVal = Convert.ToDouble(UnitConverter.ConvertByName(doubleValue, QuantityType.Length.ToString(), Enum.GetName(typeof(UnitsNet.Units.LengthUnit), UnitsNet.Units.LengthUnit.Millimeter), Enum.GetName(typeof(UnitsNet.Units.LengthUnit), UnitsNet.Units.LengthUnit.Inch)));
                            break;

                        case QuantityType.Area:
                            // Area is converted from square millimetres to square inches, so
                            // 645.16 gives 1.
                            retVal = Convert.ToDouble(UnitConverter.ConvertByName(doubleValue, QuantityType.Area.ToString(), Enum.GetName(typeof(UnitsNet.Units.AreaUnit), UnitsNet.Units.AreaUnit.SquareMillimeter), Enum.GetName(typeof(UnitsNet.Units.AreaUnit), UnitsNet.Units.AreaUnit.SquareInch)));
                            break;

                        case QuantityType.Pressure:
                            if (fromType != -1)
                            {
                                var type = (UnitsNet.Units.PressureUnit)Enum.ToObject(typeof(UnitsNet.Units.PressureUnit), fromType);
                                // Pressure in the unit named by 'To' is converted back to psi, the
                                // inverse of the metric case.
                                retVal = Convert.ToDouble(UnitConverter.ConvertByName(doubleValue, QuantityType.Pressure.ToString(), type.ToString(), UnitsNet.Units.PressureUnit.PoundForcePerSquareInch.ToString()));
                            }
                            else
                            {
                                // Converts N/mm² to psi, so 1 gives about 145.04.
                                retVal = Convert.ToDouble(UnitConverter.ConvertByName(doubleValue, QuantityType.Pressure.ToString(), Enum.GetName(typeof(UnitsNet.Units.PressureUnit), UnitsNet.Units.PressureUnit.NewtonPerSquareMillimeter), Enum.GetName(typeof(UnitsNet.Units.PressureUnit), UnitsNet.Units.PressureUnit.PoundForcePerSquareInch)));
                            }
                            break;

                        case QuantityType.Force:
                            // Converts kilonewtons to pound-force, so 1 gives about 224.81.
                            retVal = Convert.ToDouble(UnitConverter.ConvertByName(doubleValue, QuantityType.Force.ToString(), Enum.GetName(typeof(UnitsNet.Units.ForceUnit), UnitsNet.Units.ForceUnit.Kilonewton), Enum.GetName(typeof(UnitsNet.Units.ForceUnit), UnitsNet.Units.ForceUnit.PoundForce)));
                            break;

                        case QuantityType.Temperature:
                            // Celsius is converted to whole Fahrenheit degrees, so 38 °C (100.4
                            // °F) gives 100.
                            retVal = Convert.ToInt32(UnitConverter.ConvertByName(doubleValue, QuantityType.Temperature.ToString(), Enum.GetName(typeof(UnitsNet.Units.TemperatureUnit), UnitsNet.Units.TemperatureUnit.DegreeCelsius), Enum.GetName(typeof(UnitsNet.Units.TemperatureUnit), UnitsNet.Units.TemperatureUnit.DegreeFahrenheit)));
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged without awaiting, and the caller gets the unconverted value.
                applicationLogger.ErrorAsync("Error in converting Metric to Imperial", ex);
            }

            return retVal;
        }

        /// <summary>
        /// Gets the property attributes.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns></returns>
        public static Dictionary<string, object> GetPropertyAttributes(PropertyInfo property)
        {
            Dictionary<string, object> attributeList = new Dictionary<string, object>();

            // Reads attribute metadata rather than attribute instances, so the constructor
            // arguments are available without constructing the attribute.
            foreach (var data in property.GetCustomAttributesData())
            {
                // Either of the two QuantityAttribute types referenced here qualifies.
                if (data.AttributeType == (typeof(QuantityAttribute)) ||
                    data.AttributeType == (typeof(BusinessObjects.QuantityAttribute)))
                {
                    // Attributes built with fewer than two constructor arguments are ignored, so a
                    // property with a quantity but no target unit gets no conversion.
                    if (data.ConstructorArguments.Count > 1)
                    {
                        // The key is the attribute class name with its 9-letter 'Attribute' suffix
                        // removed, so both accepted types give the key 'Quantity'.
                        var key = data.Constructor.DeclaringType.Name;
                        if (key.EndsWith("Attribute"))
                        {
                            key = key.Substring(0, key.Length - 9);
                        }
                        var val = data.ConstructorArguments[0].Value;

                        // Assigning through the indexer lets a second matching attribute overwrite
                        // the first instead of throwing, which keeps the dictionary at the two
                        // entries the converters require.
                        attributeList[key] = val;
                        attributeList["To"] = data.ConstructorArguments[1].Value;
                    }
                }
            }

            // The dictionary is empty when no matching attribute exists, and
            // ToObservableCollection then copies the number unconverted.
            return attributeList;
        }

        #endregion Private Extension Methods

        /// <summary>
        /// Runs the action synchronously either way. From another thread, Dispatcher.Invoke queues
        /// it at the given priority, Background by default, and blocks until it finishes; on the
        /// object's own thread it runs at once and the priority is ignored.
        /// </summary>
        public static void InvokeOnUIThreadIfRequired(this DispatcherObject control, Action methodCall, DispatcherPriority priority = DispatcherPriority.Background)
        {
            if (control.Dispatcher.Thread != System.Threading.Thread.CurrentThread)
            {
                control.Dispatcher.Invoke(methodCall, priority);
            }
            else
            {
                methodCall.Invoke();
            }
        }
    }
}
