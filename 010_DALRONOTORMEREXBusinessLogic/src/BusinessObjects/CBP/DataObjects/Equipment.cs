using System;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects
{
    /// <summary>
    /// This denotes all the properties of the Equipment selected by the user.
    /// </summary>
    [Serializable]
    public class Equipment
    {
        public Equipment()
        {
        }

        /// <summary>
        /// Copies every field. All members are value types or strings, so the copy is independent
        /// of the source.
        /// </summary>
        public Equipment(Equipment source)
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

        /// <summary>
        /// The roof-top values below are plain stored inputs; this class does not check that they
        /// agree with each other.
        /// </summary>
        public bool IsRoofTop { get; set; }

        public double BuildingLength { get; set; }

        public double BuildingWidth { get; set; }

        public double RoofHeight { get; set; }

        public double Height { get; set; }

        public double Weight { get; set; }

        public double Length { get; set; }

        public double Width { get; set; }

        public double Diameter { get; set; }

        /// <summary>
        /// It is static.
        /// Shapes are 1.Circle(3).2.Rectangular(4)
        /// </summary>
        public int ShapeId { get; set; }

        /// <summary>
        /// Name of the selected shape(Circle or rectangular)
        /// </summary>
        public string ShapeName { get; set; }

        /// <summary>
        /// Stored as given, with no unit conversion in this class.
        /// </summary>
        public double Elevation { get; set; }

        /// <summary>
        ///Denotes x coordinate of Center of the gravity of the equipment 
        /// </summary>
        public double CGx { get; set; }

        /// <summary>
        /// denotes y coordinate of Center of the gravity of the equipment
        /// </summary>
        public double CGy { get; set; }

        /// <summary>
        /// denotes z-coordinate of the equipment
        /// </summary>
        public double CGz { get; set; }
    }
}
