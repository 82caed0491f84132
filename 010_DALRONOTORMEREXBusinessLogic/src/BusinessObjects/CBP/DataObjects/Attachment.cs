using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using Points = DALRONO.TORMEREX.BusinessLogic.Utility.Points;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects
{
    /// <summary>
    /// It stores all the values input by the user in(Inputs->Attachment)
    /// It contains the attributes of the selected profiles
    /// </summary>
    [Serializable]
    public class Attachment
    {
        /// <summary>
        /// Copies another attachment; the profile, centroid and coordinate list are rebuilt so the
        /// copy does not share them with the source. Throws when source is null.
        /// </summary>
        public Attachment(Attachment source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            this.ProfileType = source.ProfileType;
            this.ProfileTypeName = source.ProfileTypeName;
            // A null selected profile stays null in the copy instead of being constructed from
            // null.
            this.SelectedProfile = source.SelectedProfile!=null? new ProfileType(source.SelectedProfile):null;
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
            // PointF is a struct, so this builds a fresh value with the same X and Y.
            this.Centroid = new PointF((float)source.Centroid.X, (float)source.Centroid.Y);
            // A new list is built so later Rotate or Translate calls on the copy leave the
            // source's points unchanged. Throws if source.Coordinates is null.
            this.Coordinates = new List<PointF>(source.Coordinates.Select(p => new PointF((float)p.X, (float)p.Y)));
        }

        public Attachment()
        {
        }

        /// <summary>
        /// Denotes the profile type selected by the user (For Single and Double Profiles the value is 1, for Tube profiles its 2, for Pipe its 3, L-brace its 4, Channel(C) its 5, for remaining profiles its 6.)
        /// </summary>
        public int? ProfileType { get; set; }

        /// <summary>
        /// Gives the profile type name which is selected by the user in Inputs->Attachment.
        /// </summary>
        public string ProfileTypeName { get; set; }

        /// <summary>
        /// Denotes the selected profile in Inputs->Attachment because we can select only one profile in a particular design
        /// </summary>
        public ProfileType SelectedProfile { get; set; }

        /// <summary>
        /// this property will contain the selected profiles rotation angle
        /// </summary>
        public double Rotation { get; set; }

        /// <summary>
        /// Indicates x-location of the profile points while editting the profile points in sketcher tab
        /// </summary>
        public double LocationX { get; set; }

        /// <summary>
        /// indicates y-location of the profile points while editting the profile points in sketcher tab
        /// </summary>
        public double LocationY { get; set; }

        /// <summary>
        /// Denotes whether the selected profile is trilinear UI p or not(The source of truth is save JSON file and this property get initialized at
        /// the time of reading the JSON file for the corresponding design if existing df files were checked out in the sketcher)
        /// </summary>
        public bool IsTrilinearInteractionUI { get; set; }

        public string Member { get; set; }

        /// <summary>
        /// The dimension properties below are excluded from XML serialization, so they come back at
        /// their defaults after an XML round trip and must be set again.
        /// </summary>
        [XmlIgnore]
        public double ThicknessFlange { get; set; }

        [XmlIgnore]
        public double ThicknessWeb { get; set; }

        [XmlIgnore]
        public double Width { get; set; }

        [XmlIgnore]
        public double Length { get; set; }

        [XmlIgnore]
        public double Height { get; set; }

        [XmlIgnore]
        public double Y { get; set; }

        [XmlIgnore]
        public double Thickness { get; set; }

        [XmlIgnore]
        public string FEAProfileName { get; set; }

        [XmlIgnore]
        public double Diameter { get; set; }

        /// <summary>
        /// Starts as an empty list so Rotate, Translate and the copy constructor can use it without
        /// a null check.
        /// </summary>
        public List<PointF> Coordinates { get; set; } = new List<PointF>();

        public PointF Centroid { get; set; }

        public void Update()
        {

        }

        /// <summary>
        /// This function Rotate the Coordinates of profile with respect of input Angle.
        /// </summary>
        /// <param name="Rads"></param>
        public void Rotate(double Rads)
        {
            // The angle applied is the stored Rotation plus Rads, not Rads alone, and Rotation
            // itself is not updated. Calling this twice therefore applies the stored rotation
            // twice.
            Coordinates = Points.Rotate(Coordinates, Rotation + Rads);
        }

        /// <summary>
        /// This function Translate the Coordinates of profile with respect of given Eccentricities.
        /// </summary>
        /// <param name="Eccx"></param>
        /// <param name="Eccy"></param>
        public void Translate(double Eccx, double Eccy)
        {
            // Replaces the list with the result, so any reference held to the old list does not
            // see the shift.
            Coordinates = Points.Translate(Coordinates, Eccx, Eccy);
        }
    }
}
