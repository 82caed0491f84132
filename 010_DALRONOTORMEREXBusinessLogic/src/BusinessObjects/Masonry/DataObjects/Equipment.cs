/*
 * Holds the dimensions, weight, shape id and name, elevation and CGx/CGy/CGz values of an item of
 * equipment, plus building length, width, roof height and an IsRoofTop flag; the copy constructor
 * copies every one of its fifteen properties.
 */
using System;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects
{
    [Serializable]
    public class Equipment
    {
        public Equipment()
        {
        }

        public Equipment(Equipment source)
        {
            // Every property is a number, bool or string, so the copy shares no mutable state with
            // the source.
            if (source == null) throw new ArgumentNullException(nameof(source));

            BuildingLength = source.BuildingLength;
            BuildingWidth = source.BuildingWidth;
            CGx = source.CGx;
            CGy = source.CGy;
            CGz = source.CGz;
            Diameter = source.Diameter;
            Elevation = source.Elevation;
            Height = source.Height;
            IsRoofTop = source.IsRoofTop;
            Length = source.Length;
            RoofHeight = source.RoofHeight;
            ShapeId = source.ShapeId;
            ShapeName = source.ShapeName;
            Weight = source.Weight;
            Width = source.Width;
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
        public double CGx { get; set; }
        public double CGy { get; set; }
        public double CGz { get; set; }
    }
}
