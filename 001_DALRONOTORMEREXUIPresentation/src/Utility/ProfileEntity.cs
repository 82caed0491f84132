/*
 * Groups the geometry kept for one profile: whole, outer and inner meshes, outer and inner
 * composite curves, a region and two point lists, with no logic of its own.
 */
using devDept.Geometry;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    public class ProfileEntity
    {
        public devDept.Eyeshot.Entities.Mesh? ProfileMesh { get; set; }
        public devDept.Eyeshot.Entities.Mesh? ProfileOuterMesh { get; set; }
        public devDept.Eyeshot.Entities.Mesh? ProfileInnerMesh { get; set; }
        public devDept.Eyeshot.Entities.CompositeCurve? ProfileCompositeCurve { get; set; }
        public devDept.Eyeshot.Entities.CompositeCurve? ProfileInnerCompositeCurve { get; set; }
        public devDept.Eyeshot.Entities.Region? ProfileRegion { get; set; }
        /// <summary>
        /// Both point lists start empty rather than null, though their setters still accept null.
        /// </summary>
        public List<Point3D>? OutLinePoints { get; set; } = new List<Point3D>();
        public List<Point3D>? InLinePoints { get; set; } = new List<Point3D>();
    }
}
