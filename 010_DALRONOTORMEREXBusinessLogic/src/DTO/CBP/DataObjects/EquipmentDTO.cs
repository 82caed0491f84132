/*
 * Holds equipment values: a roof-top flag, building and roof sizes, the equipment's own
 * dimensions, shape, weight, elevation and centre-of-gravity coordinates. The copy constructor
 * copies all fifteen properties, each a number, flag or string, so the copy shares nothing with
 * the source that can be changed in place.
 */
using System;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects
{
    public class EquipmentDTO
    {
        public EquipmentDTO() { }

        /// <summary>
        /// Copy constructor for EquipmentDTO.
        /// </summary>
        /// <param name="source">Source EquipmentDTO instance.</param>
        public EquipmentDTO(EquipmentDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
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

        public bool IsRoofTop { get; set; }
        public double BuildingLength { get; set; }
        public double BuildingWidth { get; set; }
        public double RoofHeight { get; set; }
        public double Height { get; set; }
        public double Weight { get; set; }
        public double Length { get; set; }
        public double Width { get; set; }
        public double Diameter { get; set; }
        public int ShapeId { get; set; }
        public string ShapeName { get; set; }
        public double Elevation { get; set; }
        /// <summary>
        /// CGx, CGy and CGz are plain stored values; nothing in this class derives them from the
        /// dimensions or the shape.
        /// </summary>
        public double CGx { get; set; }
        public double CGy { get; set; }
        public double CGz { get; set; }
    }
}
