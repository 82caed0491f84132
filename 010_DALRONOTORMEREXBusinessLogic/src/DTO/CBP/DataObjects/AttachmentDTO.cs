/*
 * Holds one attachment's shape: its profile selection, size values, placement and a list of
 * outline points that can be rotated and shifted. The copy constructor gives the new object its
 * own Coordinates list and a separately built SelectedProfile, while strings and numbers are
 * copied by value. Rotate and Translate each replace Coordinates with the list returned by
 * Utility.Points, so anyone holding the old list reference keeps the old points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects
{
    public class AttachmentDTO
    {
        /// <summary>
        /// Starts as an empty list, so Coordinates is not null on a new instance when Rotate or
        /// Translate runs.
        /// </summary>
        public List<PointF> Coordinates
        {
            get; set;
        } = new List<PointF>();

        public AttachmentDTO() { }

        /// <summary>
        /// Copy constructor for AttachmentDTO.
        /// </summary>
        /// <param name="source">Source AttachmentDTO instance.</param>
        public AttachmentDTO(AttachmentDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            this.ProfileType = source.ProfileType;
            this.ProfileTypeName = source.ProfileTypeName;
            // A null SelectedProfile stays null; otherwise the copy gets its own ProfileTypeDTO
            // built from the source's.
            this.SelectedProfile = source.SelectedProfile != null ? new ProfileTypeDTO(source.SelectedProfile) : null;
            this.Member = source.Member;
            this.Rotation = source.Rotation;
            this.LocationX = source.LocationX;
            this.LocationY = source.LocationY;
            this.IsTrilinearInteractionUI = source.IsTrilinearInteractionUI;
            this.ThicknessFlange = source.ThicknessFlange;
            this.ThicknessWeb = source.ThicknessWeb;
            this.Width = source.Width;
            this.Length = source.Length;
            this.Height = source.Height;
            this.Y = source.Y;
            this.Thickness = source.Thickness;
            this.FEAProfileName = source.FEAProfileName;
            this.Diameter = source.Diameter;
            this.Centroid = new PointF(source.Centroid.X, source.Centroid.Y);
            // Builds a new list of new PointF values, so adding, removing or replacing points in
            // either list does not show in the other.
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

        public void Rotate(double Rads)
        {
            // The angle passed on is the stored Rotation plus Rads, e.g. Rotation 0.5 and Rads
            // 0.25 give 0.75; Rotation itself is left unchanged by this call.
            Coordinates = Utility.Points.Rotate(Coordinates, Rotation + Rads);
        }

        public void Translate(double Eccx, double Eccy)
        {
            // Passes both offsets to Utility.Points.Translate and keeps the list it returns in
            // place of the old one.
            Coordinates = Utility.Points.Translate(Coordinates, Eccx, Eccy);
        }
    }
}
