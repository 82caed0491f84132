/*
 * Holds an attachment's profile choice, dimensions, placement and an outline of PointF
 * coordinates, which Rotate and Translate replace through the Points helpers. The copy constructor
 * gives the new instance its own coordinate list and its own SelectedProfile object, so the copy
 * and the source share no list or profile object.
 */
using DALRONO.TORMEREX.BusinessLogic.Utility;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects
{
    public class AttachmentDTO
    {
        /// <summary>
        /// Starts empty rather than null, because the copy constructor's Select throws
        /// ArgumentNullException when the source's list is null.
        /// </summary>
        public System.Collections.Generic.List<PointF> Coordinates { get; set; } = new System.Collections.Generic.List<PointF>();

        public AttachmentDTO()
        {

        }

        public AttachmentDTO(AttachmentDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            ProfileType = source.ProfileType;
            ProfileTypeName = source.ProfileTypeName;
            // SelectedProfile is built through ProfileTypeDTO's copy constructor so the two
            // instances do not hold the same profile object; a null profile stays null.
            SelectedProfile = source.SelectedProfile == null ? null : new ProfileTypeDTO(source.SelectedProfile);
            Member = source.Member;
            Rotation = source.Rotation;
            LocationX = source.LocationX;
            LocationY = source.LocationY;
            IsTrilinearInteractionUI = source.IsTrilinearInteractionUI;
            ThicknessFlange = source.ThicknessFlange;
            ThicknessWeb = source.ThicknessWeb;
            Width = source.Width;
            Length = source.Length;
            Height = source.Height;
            Y = source.Y;
            Thickness = source.Thickness;
            FEAProfileName = source.FEAProfileName;
            Diameter = source.Diameter;
            Centroid = new PointF(source.Centroid.X, source.Centroid.Y);
            this.Coordinates = new List<PointF>(source.Coordinates.Select(p => new PointF(p.X, p.Y)));
        }

        public int? ProfileType { get; set; }
        public string ProfileTypeName { get; set; }
        public ProfileTypeDTO SelectedProfile { get; set; }
        public string Member { get; set; }
        public PointF Centroid { get; set; }
        public double Rotation { get; set; }
        public double LocationX { get; set; }
        public double LocationY { get; set; }
        public bool IsTrilinearInteractionUI { get; set; }
        public double ThicknessFlange { get; set; }
        public double ThicknessWeb { get; set; }
        public double Width { get; set; }
        public double Length { get; set; }
        public double Height { get; set; }
        public double Y { get; set; }
        public double Thickness { get; set; }
        public string FEAProfileName { get; set; }
        public double Diameter { get; set; }
        public void Update()
        {

        }
        public void Rotate (double Rads)
        {
            // Passes the stored Rotation plus Rads as the angle, so with Rotation 0.5 and Rads
            // 0.25 the list is handed over with 0.75. Rotation itself is left unchanged, and
            // Coordinates is replaced by the returned list rather than edited in place.
            this.Coordinates = Points.Rotate(this.Coordinates, this.Rotation + Rads);
        }

        public void Translate(double Eccx, double Eccy)
        {
            this.Coordinates = Points.Translate(this.Coordinates, Eccx, Eccy);
        }
    }
}
