using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using devDept.Geometry;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Converters
{
    public class AnchorPointDTOConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Only AnchorPointDTO is claimed, so this converter never runs for other types, lists
            // included.
            return objectType == typeof(AnchorPointDTO);
        }

        /// <summary>
        /// Accepts three JSON shapes: an object, a single "X,Y,Z" string, or an array of such
        /// strings. The array shape returns a List&lt;AnchorPointDTO&gt;, not one point.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            //Load the object
            if (reader.TokenType == JsonToken.StartObject)
            {
                // Loading the whole object moves the reader past it, which the serializer expects
                // once ReadJson returns.
                JObject jObject = JObject.Load(reader);

                // Extract X, Y, and Z values from the object
                double x = jObject["X"]?.ToObject<double>() ?? 0;
                // A missing coordinate becomes 0 rather than an error, so {"X":5} reads as (5, 0,
                // 0).
                double y = jObject["Y"]?.ToObject<double>() ?? 0;
                double z = jObject["Z"]?.ToObject<double>() ?? 0;

                // The slot flags are read by their field-style names, the same names WriteJson
                // writes, so a written point reads back with its flags.
                bool isSlottAlongY = jObject["m_bIsSlottAlongY"]?.ToObject<bool>() ?? false;
                bool isSlottAlongX = jObject["m_bIsSlottAlongX"]?.ToObject<bool>() ?? false;

                // Create and return the AnchorPointDTO
                return new AnchorPointDTO
                {
                    X = x,
                    Y = y,
                    Z = z,
                    m_bIsSlottAlongY = isSlottAlongY,
                    m_bIsSlottAlongX = isSlottAlongX
                };
            }
            else if (reader.TokenType == JsonToken.String)
            {
                // Handle case where Location is a string like "X,Y,Z"
                string locationString = reader.Value.ToString();
                // Splits on commas, so the number parts must not use a comma as the decimal mark.
                // double.TryParse uses the invariant culture, so the decimal mark is a period.
                string[] parts = locationString.Split(',');

                // The string must have exactly three parts that all parse. "1,2" or "1,2,a"
                // throws, while "1,2,3" gives (1, 2, 3) with both slot flags false.
                if (parts.Length == 3 &&
                    double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double x) &&
                    double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double y) &&
                    double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out double z))
                {
                    // Return an AnchorPointDTO instance for a string format
                    return new AnchorPointDTO(x, y, z, false, false);
                }
                throw new JsonSerializationException($"Invalid coordinate format: {locationString}");
            }
            else if (reader.TokenType == JsonToken.StartArray)
            {
                // If the JSON is an array, convert it to a List<AnchorPointDTO>
                var locations = new List<AnchorPointDTO>();
                // Items are turned back into text with ToString, so each one is expected to be a
                // string token in "X,Y,Z" form.
                JArray jArray = JArray.Load(reader);

                foreach (var item in jArray)
                {
                    // Each item in the array is expected to be a string like "0,85,0"
                    string[] parts = item.ToString().Split(',');
                    // Unlike the single-string case, an item that does not parse is skipped
                    // without an error. ["0,85,0", "bad"] gives one point.
                    if (parts.Length == 3 &&
                        double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double x) &&
                        double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double y) &&
                        double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out double z))
                    {
                        // Points read from an array always have both slot flags left false.
                        locations.Add(new AnchorPointDTO { X = x, Y = y, Z = z });
                    }
                }
                // An empty JSON array gives an empty list.
                return locations;
            }
            else
            {
                // Numbers, booleans and null all land here and throw.
                throw new JsonSerializationException("Invalid JSON format for AnchorPointDTO.");
            }
        }

        /// <summary>
        /// Writes the JSON for an AnchorPointDTO.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Serialize the AnchorPointDTO as an object with X, Y, Z properties
            var point = (AnchorPointDTO)value;
            // Always writes the object form, including both slot flags, so output reads back
            // through the StartObject branch.
            writer.WriteStartObject();
            writer.WritePropertyName("X");
            writer.WriteValue(point.X);
            writer.WritePropertyName("Y");
            writer.WriteValue(point.Y);
            writer.WritePropertyName("Z");
            writer.WriteValue(point.Z);
            writer.WritePropertyName("m_bIsSlottAlongY");
            writer.WriteValue(point.m_bIsSlottAlongY);
            writer.WritePropertyName("m_bIsSlottAlongX");
            writer.WriteValue(point.m_bIsSlottAlongX);
            writer.WriteEndObject();
        }
    }
}
