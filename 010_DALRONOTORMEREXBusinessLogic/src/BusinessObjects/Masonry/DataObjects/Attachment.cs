/*
 * Describes one attached profile as a polygon: Coordinates holds its outline points, Centroid,
 * Rotation and LocationX/LocationY hold its placement, and the XML-ignored parameters hold section
 * dimensions. The copy constructor builds an independent copy, giving SelectedProfile and the
 * point list their own instances. Rotate and Translate reshape the outline by replacing
 * Coordinates with the list returned from the Points utility.
 */
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects
{
    [Serializable]
    public class Attachment
    {
        public Attachment()
        {
        }
        public Attachment(Attachment source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));

            ProfileType = source.ProfileType;
            ProfileTypeName = source.ProfileTypeName;
            // A null SelectedProfile stays null; otherwise the ProfileType copy constructor makes
            // a separate object, so edits to the copy's profile do not reach the source.
            SelectedProfile = source.SelectedProfile != null ? new ProfileType(source.SelectedProfile) : null;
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
            _ = source.Centroid;
            Centroid = new PointF(source.Centroid.X, source.Centroid.Y);
            // Select throws ArgumentNullException if the source list is null; PointF is a value
            // type, so the new list shares nothing with the source.
            Coordinates = new List<PointF>(source.Coordinates.Select(p => new PointF(p.X, p.Y)));        
        }
        public int? ProfileType { get; set; }      //profile type Id
        public string ProfileTypeName { get; set; }
        public ProfileType SelectedProfile { get; set; }
        public List<PointF> Coordinates { get; set; } = new List<PointF>();
        public string Member { get; set; }
        public PointF Centroid { get; set; }
        public double Rotation { get; set; }
        public double LocationX { get; set; }
        public double LocationY { get; set; }
        public bool IsTrilinearInteractionUI { get; set; }
        # region Parameters
        /// <summary>
        /// XmlSerializer skips this and the other parameters down to Diameter, so after an XML
        /// round trip they come back as 0, or null for FEAProfileName, until set again.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double ThicknessFlange { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public double ThicknessWeb { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public double Width { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public double Length { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public double Height { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public double Y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public double Thickness { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string FEAProfileName { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public double Diameter { get; set; }
        # endregion
        public void Update()
        {
        }
    /// <summary>
    /// Rotate all point coordinates by Rads
    /// </summary>
    /// <param name="Rads"></param>
    public void Rotate(double Rads)
        {
        // The angle passed on is Rads alone; Rotation itself is
        // not changed here.
        Coordinates = Points.Rotate(Coordinates, Rads);
        }
        /// <summary>
        /// Translate all point coordinates by Eccx and Eccy
        /// </summary>
        /// <param name="Eccx"></param>
        /// <param name="Eccy"></param>
        public void Translate(double Eccx, double Eccy)
        {
            // Only Coordinates is replaced; Centroid, LocationX and LocationY keep their old
            // values, so callers that need those moved must update them too.
            Coordinates = Utility.Points.Translate(Coordinates, Eccx, Eccy);
        }       
    }
}
