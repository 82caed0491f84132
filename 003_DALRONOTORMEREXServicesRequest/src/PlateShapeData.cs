/*
 * Request model for a plate shape's name, value, image, default size, length, width, radius and
 * original shape text. It is copied from PlateShape by a Json.NET round trip that matches
 * properties by name.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class PlateShapeData
    {
        public string Name { get; set; }
        public int Value { get; set; }
        public byte[] Image { get; set; }
        public double DefaultSize { get; set; }
        public double Length { get; set; }
        public double Width { get; set; }
        public double Radius { get; set; }
        public string OriginalPlateShape { get; set; }
        public static explicit operator PlateShapeData(PlateShape v)
        {
            return JsonConvert.DeserializeObject<PlateShapeData>(JsonConvert.SerializeObject(v));
        }
    }
}
