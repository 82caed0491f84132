/*
 * Holds equipment size, weight, shape, elevation and CGx, CGy and CGz values, together with
 * building dimensions, roof height and a rooftop flag. The copy constructor copies all fifteen
 * properties one at a time; each is a number, flag or string, so the copy holds no mutable object
 * in common with its source.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects
{
    public class EquipmentDTO
    {
        public EquipmentDTO()
        {

        }

        public EquipmentDTO(EquipmentDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            this.BuildingLength = source.BuildingLength;
            this.BuildingWidth = source.BuildingWidth;
            this.CGx = source.CGx;
            this.CGy = source.CGy;
            this.CGz = source.CGz;
            this.Diameter = source.Diameter;
            this.Elevation = source.Elevation;
            this.Height = source.Height;
            this.IsRoofTop = source.IsRoofTop;
            this.Length = source.Length;
            this.RoofHeight = source.RoofHeight;
            this.ShapeId = source.ShapeId;
            this.ShapeName = source.ShapeName;
            this.Weight = source.Weight;
            this.Width = source.Width;
        }

        public Boolean IsRoofTop { get; set; }

        public Double BuildingLength { get; set; }

        public Double BuildingWidth { get; set; }

        public Double RoofHeight { get; set; }

        public Double Height { get; set; }

        public Double Weight { get; set; }

        public Double Length { get; set; }

        public Double Width { get; set; }

        public Double Diameter { get; set; }

        /// <summary>
        /// ShapeId and ShapeName are separate properties; nothing here keeps them matching, and the
        /// copy carries over whatever pair the source holds.
        /// </summary>
        public int ShapeId { get; set; }

        public String ShapeName { get; set; }

        public Double Elevation { get; set; }

        public Double CGx { get; set; }

        public Double CGy { get; set; }

        public Double CGz { get; set; }
    }
}
