/*
 * Converts devDept Point3D values to and from JSON for Newtonsoft serializers. Writing always
 * emits an object with X, Y and Z. Reading accepts that object form, a single comma-separated
 * string, a three-number array, or null, and throws JsonSerializationException for anything else.
 * An array whose first element is a string is read as a list of points instead of one point.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using devDept.Geometry;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class Point3DConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // The type must equal Point3D exactly; a derived type does not match.
            return objectType == typeof(Point3D);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.StartObject)
            {
                // Deserialize from an object format
                JObject jObject = JObject.Load(reader);
                // Keys are matched by exact name, and a missing key gives 0. So {"X":1.5,"Z":2}
                // reads as (1.5, 0, 2), and {"x":1} as (0, 0, 0).
                double x = jObject["X"]?.ToObject<double>() ?? 0;
                double y = jObject["Y"]?.ToObject<double>() ?? 0;
                double z = jObject["Z"]?.ToObject<double>() ?? 0;
                return new Point3D(x, y, z);
            }
            else if (reader.TokenType == JsonToken.String)
            {
                // Handle a string format (e.g., "-808.78,338.65,297.18")
                string coordinates = reader.Value.ToString();
                // double.TryParse uses the invariant culture here, so "1,5" style decimals are not
                // supported. A comma is always read as the coordinate separator.
                string[] parts = coordinates.Split(',');

                // All three parts must parse. "1,2", "1,2,3,4" and "1,a,3" each throw.
                // NumberStyles.Float allows surrounding spaces, so "1, 2, 3" reads as (1, 2, 3).
                if (parts.Length == 3 &&
                    double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double x) &&
                    double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double y) &&
                    double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out double z))
                {
                    return new Point3D(x, y, z);
                }
                else
                {
                    throw new JsonSerializationException($"Invalid coordinate format: {coordinates}");
                }
            }
            else if (reader.TokenType == JsonToken.StartArray)
            {
                // Handle arrays of coordinates
                JArray jArray = JArray.Load(reader);

                // Only the first element's token type picks this branch. ["1,2,3", 4] enters it
                // and then fails on 4, whose text splits into one part.
                if (jArray.Count > 0 && jArray[0].Type == JTokenType.String)
                {
                    // Handle array of strings like ["-1500,-2000,0", "-1500,2000,0"]
                    var points = new List<Point3D>();
                    foreach (var coord in jArray)
                    {
                        string[] parts = coord.ToString().Split(',');
                        if (parts.Length == 3 &&
                            double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double x) &&
                            double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double y) &&
                            double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out double z))
                        {
                            points.Add(new Point3D(x, y, z));
                        }
                        else
                        {
                            throw new JsonSerializationException($"Invalid coordinate format: {coord}");
                        }
                    }
                    // This branch returns a List<Point3D>. For example, ["0,0,0","1,2,3"] yields
                    // two points.
                    return points;
                }
                else if (jArray.Count == 3) // Handle single point as an array
                {
                    // Reached when the first element is not a string and there are exactly three
                    // elements, so [1,2,3] gives (1, 2, 3). An empty array, or one with two or
                    // four numbers, falls through to the throw below.
                    double x = jArray[0]?.ToObject<double>() ?? 0;
                    double y = jArray[1]?.ToObject<double>() ?? 0;
                    double z = jArray[2]?.ToObject<double>() ?? 0;
                    return new Point3D(x, y, z);
                }
                else
                {
                    throw new JsonSerializationException("Invalid array format for Point3D.");
                }
            }
            else if (reader.TokenType == JsonToken.Null)
            {
                // A JSON null yields a null reference, not a point at the origin.
                return null;
            }

            throw new JsonSerializationException("Unsupported JSON format for Point3D.");
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var point = (Point3D)value;
            // The object form written here is the one the first ReadJson branch reads, so a
            // written point reads back with the same coordinates.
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
