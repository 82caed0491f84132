/*
 * Reads Point3D data from JSON arrays in two forms and writes a single point as an object with X,
 * Y and Z. An array whose first element is a string is read as "x,y,z" strings and returns a
 * List<Point3D>. Any other three-element array becomes one Point3D, and a JSON null becomes null.
 * Every other shape raises JsonSerializationException.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using devDept.Geometry;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Converters
{
    public class Point3DArrayConverter : JsonConverter
    {
        /// <summary>
        /// Matches only Point3D, yet ReadJson can hand back a List&lt;Point3D&gt;, so the member
        /// using this converter receives a list when the JSON holds string entries.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Point3D);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.StartArray)
            {
                JArray jsonArray = JArray.Load(reader);

                // Check if it's an array of strings
                if (jsonArray.Count > 0 && jsonArray[0].Type == JTokenType.String)
                {
                    var points = new List<Point3D>();

                    // Only the first element's type picks this branch; later entries are turned
                    // into text with ToString, so a number among them has no commas and fails the
                    // length check.
                    foreach (var item in jsonArray)
                    {
                        // Each entry must split into exactly three parts, so "0,85,0" gives (0,
                        // 85, 0). With the invariant culture the decimal mark is '.', so "1.5,2,3"
                        // parses, while "1,5,2,3" has four parts and throws.
                        var coordinates = item.ToString().Split(',');
                        if (coordinates.Length == 3 &&
                            double.TryParse(coordinates[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double x) &&
                            double.TryParse(coordinates[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double y) &&
                            double.TryParse(coordinates[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double z))
                        {
                            points.Add(new Point3D(x, y, z));
                        }
                        else
                        {
                            // One bad entry stops the whole read; no partial list is returned.
                            throw new JsonSerializationException($"Invalid coordinate format: {item}");
                        }
                    }

                    return points;
                }
                // Check if it's a single array with 3 elements
                else if (jsonArray.Count == 3)
                {
                    // X, Y, Z order
                    double x = jsonArray[0]?.ToObject<double>() ?? 0;
                    double y = jsonArray[1]?.ToObject<double>() ?? 0;
                    double z = jsonArray[2]?.ToObject<double>() ?? 0;

                    return new Point3D(x, y, z);
                }
                else
                {
                    // Empty arrays, and arrays of a length other than three whose first item is
                    // not a string, end here.
                    throw new JsonSerializationException("Invalid array format for Point3D.");
                }
            }

            if (reader.TokenType == JsonToken.Null)
            {
                return null; // Handle null values
            }

            throw new JsonSerializationException("Unsupported JSON format for Point3D.");
        }

        /// <summary>
        /// Writes the JSON representation of a Point3D.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            Point3D point = (Point3D)value;
            writer.WriteStartObject();
            writer.WritePropertyName("X");
            writer.WriteValue(point.X);
            writer.WritePropertyName("Y");
            writer.WriteValue(point.Y);
            writer.WritePropertyName("Z");
            writer.WriteValue(point.Z);
            writer.WriteEndObject();
        }
    }
}
